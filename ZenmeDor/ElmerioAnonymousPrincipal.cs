/*
 * Principal that belongs to no role and returns an anonymous identity.
 */
using System.Security.Principal;

namespace ZenmeDor
{
	public class ElmerioAnonymousPrincipal : IPrincipal
	{
		public bool IsInRole(string role)
		{
			return false;
		}

		public IIdentity Identity
		{
			get { return new ElmerioAnonymousIdentity(); }
		}
	}
}

/*
 * Fixed identity for principals with no usable identity, reporting no authentication type.
 */
using System.Security.Principal;

namespace ZenmeDor
{
	public class ElmerioAnonymousIdentity : IIdentity
	{
		public string Name
		{
			get { return "(none)"; }
		}

		public string AuthenticationType
		{
			get { return "None"; }
		}

		public bool IsAuthenticated
		{
			get { return true; }
		}
	}
}

/*
 * Grants its configured decision to every non-null principal; a null principal throws instead of
 * matching.
 */
using System;
using System.Security.Principal;

namespace ZenmeDor
{
	public class AnonymousAuthorizationAction : AuthorizationActionBase
	{
		public AnonymousAuthorizationAction(AuthorizeActionType authorizeAction) : base(authorizeAction)
		{
		}

		public override bool PrincipalMatches(IPrincipal principal)
		{
			if (principal == null)
				throw new ArgumentNullException("principal");

			return true;
		}
	}
}

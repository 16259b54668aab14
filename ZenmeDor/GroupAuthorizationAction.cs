/*
 * Matches principals whose own IsInRole accepts the configured group name.
 */
using System;
using System.Security.Principal;

namespace ZenmeDor
{
	public class GroupAuthorizationAction : AuthorizationActionBase
	{
		public GroupAuthorizationAction(AuthorizeActionType authorizeAction, string roleName) : base(authorizeAction)
		{
			if (roleName == null)
				throw new ArgumentNullException("roleName");

			_RoleName = roleName;
		}

		public override bool PrincipalMatches(IPrincipal principal)
		{
			// The principal here is the normalized one, such as a WindowsPrincipal checking
			// Windows groups.
			return principal.IsInRole(_RoleName);
		}

		private readonly string _RoleName;
	}
}

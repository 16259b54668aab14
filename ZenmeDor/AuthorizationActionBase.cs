/*
 * Holds the decision (such as Allow or Unknown) that an action returns when it matches. Subclasses
 * only decide whether a given principal matches.
 */
using System.Security.Principal;

namespace ZenmeDor
{
	public abstract class AuthorizationActionBase : IAuthorizationAction
	{
		public AuthorizationActionBase(AuthorizeActionType authorizeAction)
		{
			_AuthorizeAction = authorizeAction;
		}

		public AuthorizeActionType AuthorizeAction
		{
			get { return _AuthorizeAction; }
		}

		public abstract bool PrincipalMatches(IPrincipal principal);
		private readonly AuthorizeActionType _AuthorizeAction;
	}
}

/*
 * Ordered list of actions where the first matching action with a known decision wins. An empty
 * list, or one with no match, yields Unknown.
 */
using System;
using System.Collections.Generic;
using System.Security.Principal;

namespace ZenmeDor
{
	public class AuthorizationActionList : List<IAuthorizationAction>, IAuthorizationActionList
	{
		public AuthorizeActionType AuthorizePrincipal(IPrincipal principal)
		{
			if (principal == null)
				throw new ArgumentNullException("principal");

			var action = AuthorizeActionType.Unknown;
			
			foreach (var i in this)
			{
				if (i.PrincipalMatches(principal))
				{
					action = i.AuthorizeAction;

					// A matching action whose decision is Unknown does not stop the scan, so later
					// entries are still checked.
					if (action != AuthorizeActionType.Unknown)
						break;
				}
			}

			return action;
		}
	}
}

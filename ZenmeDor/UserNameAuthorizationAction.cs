/*
 * Matches a principal by exact identity name. The comparison ignores case only for identity types
 * in a fixed set, which here holds just WindowsIdentity.
 */
using System;
using System.Collections.Generic;
using System.Security.Principal;

namespace ZenmeDor
{
	public class UserNameAuthorizationAction : AuthorizationActionBase
	{
		/// <summary>
		/// Used as a set keyed by identity type and filled once in the static constructor.
		/// </summary>
		private static readonly IDictionary<Type, bool> _CaseInsensitiveIdentityTypes;
		private static readonly Type[] _CaseInsensitiveIdentityTypesSource = new[] { typeof(WindowsIdentity) };
		private readonly string _UserName;
		
		static UserNameAuthorizationAction()
		{
			_CaseInsensitiveIdentityTypes = new Dictionary<Type, bool>();
			foreach (var t in _CaseInsensitiveIdentityTypesSource)
				_CaseInsensitiveIdentityTypes[t] = true;
		}
		
		public UserNameAuthorizationAction(AuthorizeActionType authorizeAction, string userName) : base(authorizeAction)
		{
			if (userName == null)
				throw new ArgumentNullException("userName");

			_UserName = userName;
		}

		public override bool PrincipalMatches(IPrincipal principal)
		{
			string principalName;
			string matchName;

			var principalIdentity = principal.Identity;

			var principalIdentityType = principal.Identity.GetType();

			// The lookup uses the exact runtime type, so a subclass of WindowsIdentity compares
			// case-sensitively. For a WindowsIdentity, "Alice" and "alice" both lower-case to
			// "alice" and match.
			if (_CaseInsensitiveIdentityTypes.ContainsKey(principalIdentityType))
			{
				principalName = principalIdentity.Name.ToLower();
				matchName = _UserName.ToLower();
			}
			else
			{
				principalName = principalIdentity.Name;
				matchName = _UserName;
			}

			return principalName == matchName;
		}
	}
}

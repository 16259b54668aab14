/*
 * Wraps a thread principal so that role checks go through the authorization structure instead of
 * the wrapped principal. MarshalByRefObject lets it be used across application domain boundaries
 * through a proxy.
 */
using System;
using System.Security.Principal;

namespace ZenmeDor
{
	public class ElmerioPrincipal : MarshalByRefObject, IPrincipal
	{
		public ElmerioPrincipal(IPrincipal normalPrincipal, IAuthorizationStructure authorizationStructure)
		{
			if (normalPrincipal == null)
				throw new ArgumentNullException("normalPrincipal");

			if (authorizationStructure == null)
				throw new ArgumentNullException("authorizationStructure");

			var identity = normalPrincipal.Identity;

			// A GenericPrincipal is replaced: a WindowsIdentity gets a WindowsPrincipal, so group
			// actions check Windows groups, and anything else becomes an
			// ElmerioAnonymousPrincipal.
			if (normalPrincipal is GenericPrincipal)
			{
				var windowsIdentity = identity as WindowsIdentity;

				if (windowsIdentity != null)
					_NormalPrincipal = new WindowsPrincipal(windowsIdentity);
				else
					_NormalPrincipal = new ElmerioAnonymousPrincipal();
			}
			else
				_NormalPrincipal = normalPrincipal;

			_AuthorizationStructure = authorizationStructure;
		}

		public bool IsInRole(string role)
		{
			// The normalized principal, not this wrapper, is what the action lists test.
			return _AuthorizationStructure.PrincipalInRole(_NormalPrincipal, role);
		}

		public IIdentity Identity
		{
			get { return _NormalPrincipal.Identity; }
		}

		private readonly IAuthorizationStructure _AuthorizationStructure;
		private readonly IPrincipal _NormalPrincipal;
	}
}

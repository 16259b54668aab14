using System;
using System.Threading;
using System.Security.Principal;

namespace ZenmeDor
{
	/// <summary>
	/// Swaps Thread.CurrentPrincipal for a ElmerioPrincipal for the lifetime of the scope; use in a
	/// using block on the same thread.
	/// </summary>
	public class ElmerioPrincipalScope : IDisposable
	{
		public ElmerioPrincipalScope(IAuthorizationStructure authorizationStructure)
		{
			if (authorizationStructure == null)
				throw new ArgumentNullException("authorizationStructure");

			_PreviousPrincipal = Thread.CurrentPrincipal;
			var principal = new ElmerioPrincipal(_PreviousPrincipal, authorizationStructure);
			Thread.CurrentPrincipal = principal;
		}

		public void Dispose()
		{
			// Restores the principal captured at construction, even if others changed it
			// meanwhile.
			Thread.CurrentPrincipal = _PreviousPrincipal;
		}

		private readonly IPrincipal _PreviousPrincipal;
	}
}

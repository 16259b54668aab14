/*
 * Base for decorators over T that keep an authorization structure and can open a scope that
 * installs an ElmerioPrincipal on the current thread.
 */
using System;
using System.Linq.Expressions;
using ZenmeDor;

namespace Elmerio.Connectors
{
	public abstract class PrincipalDecoratorBase<T> : DecoratorBase<T>
	{
		protected PrincipalDecoratorBase(T decorated, IAuthorizationStructure authorizationStructure) : base(decorated)
		{
			if (authorizationStructure == null)
				throw new ArgumentNullException("authorizationStructure");

			_AuthorizationStructure = authorizationStructure;
		}

		/// <summary>
		/// Each call opens a new scope, and the caller must dispose it to restore the previous
		/// principal.
		/// </summary>
		protected ElmerioPrincipalScope CreatePrincipalScope()
		{
			return new ElmerioPrincipalScope(_AuthorizationStructure);
		}

		private readonly IAuthorizationStructure _AuthorizationStructure;
	}
}

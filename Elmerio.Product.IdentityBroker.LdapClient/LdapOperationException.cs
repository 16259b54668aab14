/*
 * Carries an LDAP result as an exception. The exception message is the result's error message, and
 * result code, matched DN, error message and controls are read from the stored result, so callers
 * can also handle it as an ILdapResult.
 */
namespace Elmerio.Product.IdentityBroker
{
	using System;
	using System.Collections.Generic;

	public class LdapOperationException: Exception, ILdapResult
	{
		private readonly ILdapResult _Result;

		// note that LDAP sometimes gives errors with additional information in the MatchedDN field.
		public LdapOperationException(ILdapResult result): base(result.ErrorMessage)
		{
			this._Result = result;
		}

		public LdapOperationException(ILdapResult result, Exception innerException) : base(result.ErrorMessage, innerException)
		{
			this._Result = result;
		}

		public ResultCode ResultCode => this._Result.ResultCode;

		public string MatchedDN => this._Result.MatchedDN;

		public string ErrorMessage => this._Result.ErrorMessage;

		public IList<IControl> Controls => this._Result.Controls;
	}
}

/*
 * Declines every request it receives by building an "unwilling to perform" extended response and
 * throwing it inside a HandlerOperationFailedException. It keeps no handler reports, and maps
 * access failures to an insufficient-access result that carries the exception text.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Elmerio.IdentityBroker.Entity.Interfaces;
using Elmerio.Product.IdentityBroker.RequestHandlers;
using Elmerio.Product.IdentityBroker.Rfc2251;

namespace Elmerio.Product.IdentityBroker
{
	/// <summary>
	/// StartTLSRequestHandler class.
	/// </summary>
	public class StartTLSRequestHandler : LDAPRequestHandler
    {
		#region Constructors

		/// <summary>
		/// StartTLSRequestHandler constructor.
		/// </summary>
		/// <param name="adapterEngine"></param>
		public StartTLSRequestHandler(IAdapterEngine adapterEngine)
			: base(adapterEngine)
        {
        }

		#endregion

		#region Methods

		/// <summary>
		/// HandlerRequest method.
		/// </summary>
		/// <param name="message"></param>
		/// <param name="token"></param>
		/// <returns></returns>
		public override Task<IEnumerable<IRfcLdapMessage>> HandleRequest(IRfcLdapMessage message, CancellationToken token)
		{
			// The result has an empty DN and the resource message, with the fixed OID as the
			// response name and no response value.
			var response = new RfcExtendedResponse(new RfcLdapResult(new RfcLDAPResultCode(LDAPServices.UnwillingToPerform), new RfcLdapDN(string.Empty),
				new RfcLdapString(string.Format(LDAPEngineResources.RequestNotSupportedMessage))), new RfcLdapOID("1.3.6.1.4.1.1466.20037"), null);

			// HandleRequest is not async, so this throws straight to the caller instead of
			// returning a faulted task; the wrapped result reuses the request's MessageId.
			throw new HandlerOperationFailedException(response.GetErrorMessage().StringValue(), response.WrapResult(message.MessageId));
		}

		/// <summary>
		/// TryRetrieveHandlerReport method.
		/// </summary>
		/// <param name="handlerReports"></param>
		/// <returns></returns>
		public override bool TryRetrieveHandlerReport(out IDictionary<IRequestHandlerReportKey, IRequestHandlerReport> handlerReports)
		{
			// The out parameter must be set before returning, and null goes with false.
			handlerReports = null;

			return false;
		}

		/// <summary>
		/// InsufficientAccessResponse method.
		/// </summary>
		/// <param name="exception"></param>
		/// <returns></returns>
		public override RfcLdapResult InsufficientAccessResponse(Exception exception)
        {
            // A plain result with an empty DN and no referral, not wrapped in an extended
            // response.
            return new RfcLdapResult(new RfcLDAPResultCode(LDAPServices.InsufficentAccessRights), new RfcLdapDN(string.Empty), new RfcLdapString(exception.Message), null);
        }

		#endregion
	}
}

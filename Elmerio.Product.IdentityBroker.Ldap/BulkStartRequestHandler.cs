/*
 * Starts a bulk transaction in reply to a bulk start request, using the transaction object its
 * factory supplies. If no transaction is active, it starts one and returns success along with the
 * transaction's maximum operation count. If one is already running, it returns a protocol error
 * and leaves that transaction untouched. It never produces handler reports.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Elmerio.Product.IdentityBroker.Rfc2251;


namespace Elmerio.Product.IdentityBroker
{
	public class BulkStartRequestHandler : LDAPRequestHandler
	{
		#region Fields
		private readonly ILDAPBulkTransaction _BulkTransactionManager;
		#endregion
		#region Constructors

		public BulkStartRequestHandler(IAdapterEngine adapterEngine, ILDAPBulkTransaction bulkTransaction) : base(adapterEngine)
		{
			_BulkTransactionManager = bulkTransaction;
		}
		#endregion

		#region Methods

		public override System.Threading.Tasks.Task<IEnumerable<IRfcLdapMessage>> HandleRequest(IRfcLdapMessage message, CancellationToken token)
		{
			RfcBulkStartResponse bulkStartResponse;

			if (!_BulkTransactionManager.IsActive)
			{
				_BulkTransactionManager.StartTransaction();
				// MaxOperations is read after StartTransaction, so the reply carries the value as
				// it stands once the new transaction has begun.
				bulkStartResponse = new RfcBulkStartResponse(new RfcLdapResult(RfcLDAPResultCode.Success, string.Empty, string.Empty), _BulkTransactionManager.MaxOperations);
			}
			else
			{
				bulkStartResponse = new RfcBulkStartResponse(new RfcLdapResult(RfcLDAPResultCode.ProtocolError, string.Empty, LDAPEngineResources.BulkRequestTransactionAlreadyActive));
			}
			// The response is non-null on both branches, so Package always returns exactly one
			// message built with the request's message ID.
			return System.Threading.Tasks.Task.FromResult(Package(bulkStartResponse, message.MessageId));
		}

		public override bool TryRetrieveHandlerReport(out IDictionary<IRequestHandlerReportKey, IRequestHandlerReport> handlerReports)
		{
			handlerReports = null;
			return false;
		}

		public override RfcLdapResult InsufficientAccessResponse(Exception exception)
		{
			return new RfcLdapResult(Rfc2251.RfcLDAPResultCode.InsufficientAccessRights, string.Empty, exception.Message);
		}
		#endregion
	}
}

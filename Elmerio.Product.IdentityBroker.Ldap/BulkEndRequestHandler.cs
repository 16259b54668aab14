/*
 * Answers a bulk end extended request using the bulk transaction object supplied by its factory.
 * The request is parsed again as a bulk end request and then checked in order. With no active
 * transaction it returns a protocol error. If the sequence check passes, it returns success, keeps
 * the transaction's reports and ends the transaction. If the check fails, it produces no reply
 * message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Elmerio.Product.IdentityBroker.Rfc2251;
using Elmerio.Product.IdentityBroker.Rfc4373;


namespace Elmerio.Product.IdentityBroker
{
	public class BulkEndRequestHandler : LDAPRequestHandler
	{
		#region Fields
		private readonly ILDAPBulkTransaction _BulkTransaction;
		/// <summary>
		/// Set only after a successful end. It stays null otherwise, and TryRetrieveHandlerReport
		/// then returns false.
		/// </summary>
		private IDictionary<IRequestHandlerReportKey, IRequestHandlerReport> _TransactionReports;

		#endregion
		#region Constructors

		public BulkEndRequestHandler(IAdapterEngine adapterEngine, ILDAPBulkTransaction bulkTransactionManager) : base(adapterEngine)
		{
			_BulkTransaction = bulkTransactionManager;
		}
		#endregion

		#region Methods

		public override System.Threading.Tasks.Task<IEnumerable<IRfcLdapMessage>> HandleRequest(IRfcLdapMessage message, CancellationToken token)
		{
			RfcBulkEndResponse bulkEndResponse;

			// The cast assumes the message carries an extended request. Any other request type
			// throws InvalidCastException here.
			RfcBulkEndRequest bulkEndRequest = new RfcBulkEndRequest(((RfcExtendedRequest)message.GetRequest()).ToArray());
			if (!_BulkTransaction.IsActive) bulkEndResponse = new RfcBulkEndResponse(new RfcLdapResult(RfcLDAPResultCode.ProtocolError, string.Empty, LDAPEngineResources.BulkRequestNoTransactionMessage));
			else if (_BulkTransaction.StoreAndCheckSequenceNumber(bulkEndRequest, message.MessageId))
			{
				bulkEndResponse = BulkEndRequestResponse();

				// The reports are copied into the field before EndTransaction is called, so this
				// handler still holds them for TryRetrieveHandlerReport afterwards.
				_TransactionReports = _BulkTransaction.TransactionReports;
				_BulkTransaction.EndTransaction();
			}
			else
			{
				// A null response makes Package return an empty array, so the task yields no
				// messages for this request.
				bulkEndResponse = null;
			}
			return System.Threading.Tasks.Task.FromResult(Package(bulkEndResponse, message.MessageId));
		}

		public override bool TryRetrieveHandlerReport(out IDictionary<IRequestHandlerReportKey, IRequestHandlerReport> handlerReports)
		{
			handlerReports = _TransactionReports;
			return _TransactionReports != null;
		}

		public override RfcLdapResult InsufficientAccessResponse(Exception exception)
		{
			return new RfcLdapResult(Rfc2251.RfcLDAPResultCode.InsufficientAccessRights, string.Empty, exception.Message);
		}

		/// <summary>
		/// Static, so other code can build the same success result, which has an empty matched DN
		/// and an empty diagnostic message.
		/// </summary>
		public static RfcBulkEndResponse BulkEndRequestResponse()
		{
			return new RfcBulkEndResponse(new RfcLdapResult(RfcLDAPResultCode.Success, string.Empty, string.Empty));
		}
		#endregion
	}
}

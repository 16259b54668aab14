/*
 * Answers root DSE search requests with a fixed two-message reply. The first message is the entry
 * that the injected generator builds for the requested attribute descriptions, and the second is a
 * successful search-done. Both carry the request's message id. The work is synchronous, so the
 * returned task is already complete.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Elmerio.Product.IdentityBroker
{
    using System;
    using System.Threading;
	using Rfc2251;

    public class RootDSERequestHandler : LDAPRequestHandler
    {
        private readonly IRootDSEGenerator _RootDSEGenerator;
		
        public RootDSERequestHandler(IRootDSEGenerator dseGenerator, IAdapterEngine adapterEngine)
			: base(adapterEngine)
        {
            _RootDSEGenerator = dseGenerator;
        }

        public override Task<IEnumerable<IRfcLdapMessage>> HandleRequest(IRfcLdapMessage message, CancellationToken token)
        {
            var messageId = message.MessageId;
            // The request must be a search request; any other kind fails this cast with
            // InvalidCastException.
            var searchRequest = (RfcSearchRequest)message.GetRequest();

            var rootResponse = _RootDSEGenerator.BuildRootDseEntry(searchRequest.Attributes.AttributeDescriptions);

            IEnumerable<IRfcLdapMessage> searchResult = new[]
                                                            {
                                                                rootResponse.WrapResult(messageId),
                                                                new RfcSearchResultDone(RfcLDAPResultCode.Success, string.Empty, new RfcLdapString(string.Empty)).WrapResult(messageId)
                                                            };

            return Task.FromResult(searchResult);
        }

		public override bool TryRetrieveHandlerReport(out IDictionary<IRequestHandlerReportKey, IRequestHandlerReport> handlerReports)
		{
	        handlerReports = null;
	        // This handler keeps no reports, so it always returns false with null.
	        return false;
		}
		
		public override RfcLdapResult InsufficientAccessResponse(Exception exception)
		{
			// This reads exception.Message, so the exception must not be null.
			return new RfcSearchResultDone(RfcLDAPResultCode.InsufficientAccessRights, string.Empty, exception.Message, null);
		}
	}
}

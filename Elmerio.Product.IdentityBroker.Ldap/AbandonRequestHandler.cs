/*
 * Handles an LDAP abandon request by passing the message id it carries to the connection's
 * AbandonResponse and sending nothing back to the client. The handler has no report to give.
 * Access failures are mapped to a search-done result with the insufficient-access-rights code.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Security;
using System.Threading;
using System.Threading.Tasks;
using Elmerio.IdentityBroker.LDAP.Engine.Notification;
using Elmerio.Product.IdentityBroker.Rfc2251;

namespace Elmerio.Product.IdentityBroker
{
    public class AbandonRequestHandler : LDAPRequestHandler
	{
		private readonly ILDAPConnection _Connection;

		public AbandonRequestHandler(IAdapterEngine adapterEngine, ILDAPConnection connection)
			: base(adapterEngine)
		{
			_Connection = connection;
		}

		public override Task<IEnumerable<IRfcLdapMessage>> HandleRequest(IRfcLdapMessage message, CancellationToken token)
		{
		    // The cast assumes the message carries an abandon request; any other request type
		    // makes it throw InvalidCastException.
		    var request = (RfcAbandonRequest) message.GetRequest();
            
            //All we gets is the messageID, so we just trust it is for ourselves :). 

            //This spec does not demand any response so don't respond.
            _Connection.AbandonResponse(request.MessageId);
            // An empty sequence means no response message is written for this request.
            return Task.FromResult(Enumerable.Empty<IRfcLdapMessage>());			
		}

        public override Boolean TryRetrieveHandlerReport(out IDictionary<IRequestHandlerReportKey, IRequestHandlerReport> handlerReports)
        {
            // A null report and a false return together tell the caller that this handler keeps no
            // report.
            handlerReports = null;
            return false;
        }

        public override RfcLdapResult InsufficientAccessResponse(Exception exception)
        {
            // The matched DN is left empty and the exception's message becomes the diagnostic
            // text.
            return new RfcSearchResultDone(RfcLDAPResultCode.InsufficientAccessRights, string.Empty, exception.Message);
        }
    }
}

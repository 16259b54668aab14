/*
 * Ends an LDAP session. An unbind request closes the connection the handler was created for, and
 * the handler produces no reply messages, no handler report and no insufficient-access response.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Elmerio.Product.IdentityBroker.Rfc2251;

namespace Elmerio.Product.IdentityBroker
{
    public class UnbindRequestHandler : LDAPRequestHandler
    {
        private readonly ILDAPConnection _Connection;

        public UnbindRequestHandler(IAdapterEngine adapterEngine, ILDAPConnection connection) : base(adapterEngine)
        {
            _Connection = connection;
        }

        public override Task<IEnumerable<IRfcLdapMessage>> HandleRequest(IRfcLdapMessage message, CancellationToken token)
        {
            // The connection is closed before the empty result is returned, because an unbind gets
            // no reply in LDAP.
            _Connection.CloseConnection();
            return Task.FromResult(Enumerable.Empty<IRfcLdapMessage>());
        }

        public override bool TryRetrieveHandlerReport(out IDictionary<IRequestHandlerReportKey, IRequestHandlerReport> handlerReports)
        {
            handlerReports = null;
            return false;
        }

        public override RfcLdapResult InsufficientAccessResponse(System.Exception exception)
        {
            return null;
        }
    }
}

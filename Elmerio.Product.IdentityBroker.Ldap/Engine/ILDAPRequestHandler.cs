using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Elmerio.Product.IdentityBroker.Rfc2251;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>Handles one kind of request.</summary>
    public interface ILDAPRequestHandler
    {
        /// <summary>Handles the request and gives the messages to send back.</summary>
        Task<IEnumerable<IRfcLdapMessage>> HandleRequest(IRfcLdapMessage message, CancellationToken token);

        /// <summary>The reports of the handling, when there are any.</summary>
        bool TryRetrieveHandlerReport(out IDictionary<IRequestHandlerReportKey, IRequestHandlerReport> handlerReports);

        /// <summary>The answer when the user's access level is too low.</summary>
        RfcLdapResult InsufficientAccessResponse(Exception exception);
    }
}

using ZenmeDor;
using Elmerio.Product.IdentityBroker.Rfc2251;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>
    /// A <see cref="ILDAPRequestHandler"/> implementation that decorates another
    /// with enhanced security.
    /// </summary>
    public class LDAPRequestHandlerSecurityDecorator : ILDAPRequestHandler
    {
        private readonly ILDAPRequestHandler _DecoratedHandler;
        private readonly ISecurityEngine _SecurityEngine;
        /// <summary>
        /// The level is checked on every HandleRequest call rather than once at construction, so it
        /// reflects the current security context.
        /// </summary>
        private readonly LDAPAccessLevel _Level;
       
        /// <summary>
        /// Initializes a new instance of the <see cref="LDAPRequestHandlerSecurityDecorator"/> class.
        /// </summary>
        public LDAPRequestHandlerSecurityDecorator(
            ILDAPRequestHandler decoratedHandler,
            ISecurityEngine securityEngine,
            LDAPAccessLevel level)
        {
            // ensure
            if (decoratedHandler == null) throw new ArgumentNullException("decoratedHandler");
            if (securityEngine == null) throw new ArgumentNullException("securityEngine");

            _DecoratedHandler = decoratedHandler;
            _SecurityEngine = securityEngine;
            _Level = level;
        }

        /// <see cref="ILDAPRequestHandler.HandleRequest(IRfcLdapMessage, CancellationToken)"/>
        public Task<IEnumerable<IRfcLdapMessage>> HandleRequest(IRfcLdapMessage message, CancellationToken token)
        {
            // guard with the required level
            _SecurityEngine.RequireLDAPAccessLevel(_Level);

            // call through
            return _DecoratedHandler.HandleRequest(message, token);
        }

        /// <see cref="ILDAPRequestHandler.TryRetrieveHandlerReport"/>
        /// <remarks>
        /// This operation is not secured.
        /// </remarks>
        public bool TryRetrieveHandlerReport(out IDictionary<IRequestHandlerReportKey, IRequestHandlerReport> handlerReports)
        {
            // Handler reports are returned without any access-level check.
            return _DecoratedHandler.TryRetrieveHandlerReport(out handlerReports);
        }

        /// <see cref="ILDAPRequestHandler.InsufficientAccessResponse"/>
        /// <remarks>
        /// This operation is not secured.
        /// </remarks>
        public RfcLdapResult InsufficientAccessResponse(Exception exception)
        {
            // Building the insufficient-access result must not itself demand access, or a denied
            // request could produce no response.
            return _DecoratedHandler.InsufficientAccessResponse(exception);
        }
    }
}

/*
 * Handles a StartTLS request by running the TLS handshake on the connection it was built with,
 * using the given security engine, and answers with no LDAP messages of its own. Handler reports
 * and insufficient-access responses come from the wrapped handler.
 */
#region Using Directives

using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

using Elmerio.Product.IdentityBroker.Rfc2251;

#endregion

namespace Elmerio.Product.IdentityBroker
{
  public class StartTLSRequestHandlerSecurityDecorator : LDAPRequestHandler
  {
    private readonly ILDAPRequestHandler _DecoratedHandler;

    private readonly ISecurityEngine _SecurityEngine;

    /// <summary>
    /// The connection is fixed at construction, so each instance serves only the connection it was
    /// created for.
    /// </summary>
    private readonly ILDAPConnection _Connection;

    public StartTLSRequestHandlerSecurityDecorator(ILDAPRequestHandler decoratedHandler, ISecurityEngine securityEngine, IAdapterEngine adapterEngine, ILDAPConnection connection)
      : base(adapterEngine)
    {
      _DecoratedHandler = decoratedHandler;
      _SecurityEngine = securityEngine;
      _Connection = connection;
    }

    #region Overrides of LDAPRequestHandler

    public override Task<IEnumerable<IRfcLdapMessage>> HandleRequest(IRfcLdapMessage message, CancellationToken token)
    {
      // The handshake runs synchronously before the completed task is returned, and the wrapped
      // handler's HandleRequest is not called.
      _Connection.TLSHandshake(message, _SecurityEngine);
      return Task.FromResult(Enumerable.Empty<IRfcLdapMessage>());
    }

    public override bool TryRetrieveHandlerReport(out IDictionary<IRequestHandlerReportKey, IRequestHandlerReport> handlerReports)
    {
      // Report retrieval passes straight through, so the result is whatever the wrapped handler
      // gives.
      return _DecoratedHandler.TryRetrieveHandlerReport(out handlerReports);
    }

    public override RfcLdapResult InsufficientAccessResponse(System.Exception exception)
    {
      return _DecoratedHandler.InsufficientAccessResponse(exception);
    }

    #endregion
  }
}

/*
 * Wraps an ILDAPClient so that each request listing a gateway's LDAP connections is timed as a
 * MiniProfiler step named after the method, with the result passed through untouched.
 */
using System;
using System.Collections.ObjectModel;
using System.Threading;
using System.Threading.Tasks;
using StackExchange.Profiling;
using Elmerio.Product.IdentityBroker;

namespace Elmerio.Connect.Web.Client
{
  public class ProfiledLDAPClient : ILDAPClient
  {
    #region Fields

    private readonly ILDAPClient _DecoratedClient;

    #endregion

    #region Properties

    /// <summary>
    /// Like the gateway wrapper, this reads the profiler afresh on each access, so steps go to
    /// whichever profiler is current for the call.
    /// </summary>
    private MiniProfiler Profiler => MiniProfiler.Current;

    #endregion

    #region Constructors

    public ProfiledLDAPClient(ILDAPClient decoratedClient)
    {
      if (decoratedClient == null)
        throw new ArgumentNullException(nameof(decoratedClient));

      _DecoratedClient = decoratedClient;
    }

    #endregion

    public async Task<ObservableCollection<BasicLDAPConnectionInformation>> GetAllConnectionsAsync(Guid gatewayId)
    {
      using (Profiler.Step(nameof(GetAllConnectionsAsync)))
      {
        // Awaited without ConfigureAwait(false), so the step is disposed on the captured context
        // once the connection list arrives.
        return await _DecoratedClient.GetAllConnectionsAsync(gatewayId);
      }
    }

    public async Task<ObservableCollection<BasicLDAPConnectionInformation>> GetAllConnectionsAsync(Guid gatewayId, CancellationToken cancellationToken)
    {
      using (Profiler.Step(nameof(GetAllConnectionsAsync)))
      {
        return await _DecoratedClient.GetAllConnectionsAsync(gatewayId, cancellationToken);
      }
    }
  }
}

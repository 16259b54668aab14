/*
 * Wraps another IGatewayClient and times each of its calls with MiniProfiler, passing arguments
 * and results through unchanged. Every method opens a step named after itself on the current
 * profiler, forwards to the wrapped client, and closes the step when its using block exits. The
 * only state held is the wrapped client, supplied once at construction; the profiler is looked up
 * on each call. Overloads with and without a cancellation token share one step name, so their
 * timings appear under the same label.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading;
using System.Threading.Tasks;
using StackExchange.Profiling;
using Elmerio.Product.IdentityBroker;

namespace Elmerio.Connect.Web.Client
{
  /// <summary>
  /// Callers get the same contract as the wrapped client; any exception the wrapped client throws
  /// propagates unchanged after the step has been disposed.
  /// </summary>
  public class ProfiledGatewayClient : IGatewayClient
  {
    #region Fields

    /// <summary>
    /// The client that does the real work; it is set once in the constructor, is never null after
    /// that, and is never reassigned.
    /// </summary>
    private readonly IGatewayClient _DecoratedClient;

    #endregion

    #region Properties

    /// <summary>
    /// Evaluated on every access rather than cached, so each step attaches to the profiling session
    /// that is current when the method runs, not the one current at construction.
    /// </summary>
    private MiniProfiler Profiler => MiniProfiler.Current;

    #endregion

    #region Constructors

    public ProfiledGatewayClient(IGatewayClient decoratedClient)
    {
      // Rejecting null here lets the forwarding methods skip their own checks; otherwise the error
      // would only surface later as a NullReferenceException on the first call.
      if (decoratedClient == null)
        throw new ArgumentNullException(nameof(decoratedClient));

      _DecoratedClient = decoratedClient;
    }

    #endregion

    public async Task<LdapGatewayApiInformation> GetLdapGatewayAsync(Guid gatewayId)
    {
      // The step is disposed when the using block ends, which is after the awaited call completes
      // or throws, so the recorded time spans the whole operation.
      using (Profiler.Step(nameof(GetLdapGatewayAsync)))
      {
        // ConfigureAwait(false) lets the remainder of the method, including disposing the step,
        // run without resuming on the caller's synchronization context.
        return await _DecoratedClient.GetLdapGatewayAsync(gatewayId).ConfigureAwait(false);
      }
    }

    public async Task<LdapGatewayApiInformation> GetLdapGatewayAsync(Guid gatewayId, CancellationToken cancellationToken)
    {
      // This uses the same step name as the overload without a token, so profiler output does not
      // tell the two apart.
      using (Profiler.Step(nameof(GetLdapGatewayAsync)))
      {
        return await _DecoratedClient.GetLdapGatewayAsync(gatewayId, cancellationToken).ConfigureAwait(false);
      }
    }

    public async Task<Guid> AddLdapGatewayAsync(LdapGatewayApiInformation gatewayInformation)
    {
      using (Profiler.Step(nameof(AddLdapGatewayAsync)))
      {
        return await _DecoratedClient.AddLdapGatewayAsync(gatewayInformation).ConfigureAwait(false);
      }
    }

    public async Task<Guid> AddLdapGatewayAsync(LdapGatewayApiInformation gatewayInformation, CancellationToken cancellationToken)
    {
      using (Profiler.Step(nameof(AddLdapGatewayAsync)))
      {
        return await _DecoratedClient.AddLdapGatewayAsync(gatewayInformation, cancellationToken).ConfigureAwait(false);
      }
    }

    public async Task UpdateLdapGatewayAsync(Guid gatewayId, LdapGatewayApiInformation gatewayInformation)
    {
      using (Profiler.Step(nameof(UpdateLdapGatewayAsync)))
      {
        await _DecoratedClient.UpdateLdapGatewayAsync(gatewayId, gatewayInformation).ConfigureAwait(false);
      }
    }

    public async Task UpdateLdapGatewayAsync(Guid gatewayId, LdapGatewayApiInformation gatewayInformation, CancellationToken cancellationToken)
    {
      using (Profiler.Step(nameof(UpdateLdapGatewayAsync)))
      {
        await _DecoratedClient.UpdateLdapGatewayAsync(gatewayId, gatewayInformation, cancellationToken).ConfigureAwait(false);
      }
    }

    public async Task<ODataGatewayApiInformation> GetODataGatewayAsync(Guid gatewayId)
    {
      using (Profiler.Step(nameof(GetODataGatewayAsync)))
      {
        // Unlike the LDAP gateway methods, this await has no ConfigureAwait(false), so the
        // continuation that disposes the step resumes on the captured synchronization context if
        // there is one; the other OData methods behave the same way.
        return await _DecoratedClient.GetODataGatewayAsync(gatewayId);
      }
    }

    public async Task<ODataGatewayApiInformation> GetODataGatewayAsync(Guid gatewayId, CancellationToken cancellationToken)
    {
      using (Profiler.Step(nameof(GetODataGatewayAsync)))
      {
        return await _DecoratedClient.GetODataGatewayAsync(gatewayId, cancellationToken);
      }
    }

    public async Task<Guid> AddODataGatewayAsync(ODataGatewayApiInformation gatewayInformation)
    {
      using (Profiler.Step(nameof(AddODataGatewayAsync)))
      {
        return await _DecoratedClient.AddODataGatewayAsync(gatewayInformation);
      }
    }

    public async Task<Guid> AddODataGatewayAsync(ODataGatewayApiInformation gatewayInformation, CancellationToken cancellationToken)
    {
      using (Profiler.Step(nameof(AddODataGatewayAsync)))
      {
        return await _DecoratedClient.AddODataGatewayAsync(gatewayInformation, cancellationToken);
      }
    }

    public async Task UpdateODataGatewayAsync(Guid gatewayId, ODataGatewayApiInformation gatewayInformation)
    {
      using (Profiler.Step(nameof(UpdateODataGatewayAsync)))
      {
        await _DecoratedClient.UpdateODataGatewayAsync(gatewayId, gatewayInformation);
      }
    }

    public async Task UpdateODataGatewayAsync(Guid gatewayId, ODataGatewayApiInformation gatewayInformation, CancellationToken cancellationToken)
    {
      using (Profiler.Step(nameof(UpdateODataGatewayAsync)))
      {
        await _DecoratedClient.UpdateODataGatewayAsync(gatewayId, gatewayInformation, cancellationToken);
      }
    }

    /// <summary>
    /// The SCIM gateway methods return the wrapped client's task without awaiting it, so the using
    /// block ends as soon as the task is handed back. The step therefore measures only the part of
    /// the call that runs before the task is returned, not the time until it completes.
    /// </summary>
    public Task<SCIMGatewayApiInformation> GetSCIMGatewayAsync(Guid gatewayId)
    {
      using (Profiler.Step(nameof(GetSCIMGatewayAsync)))
      {
        return _DecoratedClient.GetSCIMGatewayAsync(gatewayId);
      }
    }

    public Task<SCIMGatewayApiInformation> GetSCIMGatewayAsync(Guid gatewayId, CancellationToken cancellationToken)
    {
      using (Profiler.Step(nameof(GetSCIMGatewayAsync)))
      {
        return _DecoratedClient.GetSCIMGatewayAsync(gatewayId, cancellationToken);
      }
    }

    public Task<Guid> AddSCIMGatewayAsync(SCIMGatewayApiInformation gatewayInformation)
    {
      using (Profiler.Step(nameof(AddSCIMGatewayAsync)))
      {
        return _DecoratedClient.AddSCIMGatewayAsync(gatewayInformation);
      }
    }

    public Task<Guid> AddSCIMGatewayAsync(SCIMGatewayApiInformation gatewayInformation, CancellationToken cancellationToken)
    {
      using (Profiler.Step(nameof(AddSCIMGatewayAsync)))
      {
        return _DecoratedClient.AddSCIMGatewayAsync(gatewayInformation, cancellationToken);
      }
    }

    public Task UpdateSCIMGatewayAsync(Guid gatewayId, SCIMGatewayApiInformation gatewayInformation)
    {
      using (Profiler.Step(nameof(UpdateSCIMGatewayAsync)))
      {
        return _DecoratedClient.UpdateSCIMGatewayAsync(gatewayId, gatewayInformation);
      }
    }

    public Task UpdateSCIMGatewayAsync(Guid gatewayId, SCIMGatewayApiInformation gatewayInformation, CancellationToken cancellationToken)
    {
      using (Profiler.Step(nameof(UpdateSCIMGatewayAsync)))
      {
        return _DecoratedClient.UpdateSCIMGatewayAsync(gatewayId, gatewayInformation, cancellationToken);
      }
    }

    /// <summary>
    /// The dictionary from the wrapped client is returned as is; this wrapper neither builds a new
    /// one nor inspects its contents.
    /// </summary>
    public async Task<Dictionary<string, bool>> GetStartedGatewaysAsync()
    {
      using (Profiler.Step(nameof(GetStartedGatewaysAsync)))
      {
        return await _DecoratedClient.GetStartedGatewaysAsync().ConfigureAwait(false);
      }
    }

    public async Task<Dictionary<string, bool>> GetStartedGatewaysAsync(CancellationToken cancellationToken)
    {
      using (Profiler.Step(nameof(GetStartedGatewaysAsync)))
      {
        return await _DecoratedClient.GetStartedGatewaysAsync(cancellationToken).ConfigureAwait(false);
      }
    }

    /// <summary>
    /// The collection handed back is the object the wrapped client produced, so any changes the
    /// caller makes to it affect that same instance.
    /// </summary>
    public async Task<ObservableCollection<GatewayFactoryDetails>> GetRegisteredGatewayFactoriesAsync()
    {
      using (Profiler.Step(nameof(GetRegisteredGatewayFactoriesAsync)))
      {
        return await _DecoratedClient.GetRegisteredGatewayFactoriesAsync().ConfigureAwait(false);
      }
    }

    public async Task<ObservableCollection<GatewayFactoryDetails>> GetRegisteredGatewayFactoriesAsync(CancellationToken cancellationToken)
    {
      using (Profiler.Step(nameof(GetRegisteredGatewayFactoriesAsync)))
      {
        return await _DecoratedClient.GetRegisteredGatewayFactoriesAsync(cancellationToken).ConfigureAwait(false);
      }
    }

    public async Task<ObservableCollection<BasicGatewayInformation>> GetAllGatewaysAsync()
    {
      using (Profiler.Step(nameof(GetAllGatewaysAsync)))
      {
        return await _DecoratedClient.GetAllGatewaysAsync().ConfigureAwait(false);
      }
    }

    public async Task<ObservableCollection<BasicGatewayInformation>> GetAllGatewaysAsync(CancellationToken cancellationToken)
    {
      using (Profiler.Step(nameof(GetAllGatewaysAsync)))
      {
        return await _DecoratedClient.GetAllGatewaysAsync(cancellationToken).ConfigureAwait(false);
      }
    }

    public async Task<BasicGatewayInformation> GetGatewayAsync(Guid id)
    {
      using (Profiler.Step(nameof(GetGatewayAsync)))
      {
        return await _DecoratedClient.GetGatewayAsync(id).ConfigureAwait(false);
      }
    }

    public async Task<BasicGatewayInformation> GetGatewayAsync(Guid id, CancellationToken cancellationToken)
    {
      using (Profiler.Step(nameof(GetGatewayAsync)))
      {
        return await _DecoratedClient.GetGatewayAsync(id, cancellationToken).ConfigureAwait(false);
      }
    }

    /// <summary>
    /// Because this call is awaited inside the using block, the step stays open until the deletion
    /// has finished or failed.
    /// </summary>
    public async Task DeleteAsync(Guid id)
    {
      using (Profiler.Step(nameof(DeleteAsync)))
      {
        await _DecoratedClient.DeleteAsync(id).ConfigureAwait(false);
      }
    }

    public async Task DeleteAsync(Guid id, CancellationToken cancellationToken)
    {
      using (Profiler.Step(nameof(DeleteAsync)))
      {
        await _DecoratedClient.DeleteAsync(id, cancellationToken).ConfigureAwait(false);
      }
    }

    /// <summary>
    /// Like the SCIM gateway methods, these field lookups return the inner task directly, so their
    /// steps close before the lookup completes.
    /// </summary>
    public Task<ObservableCollection<string>> GetSCIMUserFieldsAsync()
    {
      using (Profiler.Step(nameof(GetSCIMUserFieldsAsync)))
      {
        return _DecoratedClient.GetSCIMUserFieldsAsync();
      }
    }

    public Task<ObservableCollection<string>> GetSCIMUserFieldsAsync(CancellationToken cancellationToken)
    {
      using (Profiler.Step(nameof(GetSCIMUserFieldsAsync)))
      {
        return _DecoratedClient.GetSCIMUserFieldsAsync(cancellationToken);
      }
    }

    public Task<ObservableCollection<string>> GetSCIMGroupFieldsAsync()
    {
      using (Profiler.Step(nameof(GetSCIMGroupFieldsAsync)))
      {
        return _DecoratedClient.GetSCIMGroupFieldsAsync();
      }
    }

    public Task<ObservableCollection<string>> GetSCIMGroupFieldsAsync(CancellationToken cancellationToken)
    {
      using (Profiler.Step(nameof(GetSCIMGroupFieldsAsync)))
      {
        return _DecoratedClient.GetSCIMGroupFieldsAsync(cancellationToken);
      }
    }

    /// <summary>
    /// Recycling follows the awaited pattern with ConfigureAwait(false), so its step covers the
    /// full operation, including any failure.
    /// </summary>
    public async Task RecycleGatewayAsync(Guid id)
    {
      using (Profiler.Step(nameof(RecycleGatewayAsync)))
      {
        await _DecoratedClient.RecycleGatewayAsync(id).ConfigureAwait(false);
      }
    }

    public async Task RecycleGatewayAsync(Guid id, CancellationToken cancellationToken)
    {
      using (Profiler.Step(nameof(RecycleGatewayAsync)))
      {
        await _DecoratedClient.RecycleGatewayAsync(id, cancellationToken).ConfigureAwait(false);
      }
    }
  }
}

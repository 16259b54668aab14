/*
 * Wraps another IConnectorClient so that every connector operation is timed as a named
 * MiniProfiler step. Each public method opens a step on the profiler current at call time, awaits
 * the same-named method of the wrapped client with its arguments unchanged, and returns that
 * result. Callers therefore see the wrapped client's behaviour, with timing added around it. The
 * only stored state is the wrapped client, fixed at construction; the profiler is looked up again
 * on every call. Each operation comes as a pair, with and without a CancellationToken, and both
 * members of a pair record under the same step label.
 */
namespace Elmerio.Connect.Web.Client
{
  using System;
  using System.Collections.Generic;
  using System.Collections.ObjectModel;
  using System.Threading;
  using System.Threading.Tasks;


  using StackExchange.Profiling;

  using ZenmeDor;
  using ZenmeDor.Api;
  using ZenmeDor.Collections;
  using Elmerio.Product.IdentityBroker;

  public partial class ProfiledConnectorClient : IConnectorClient
  {
    /// <summary>
    /// Inner client that does the real work. It is set once in the constructor and never
    /// reassigned, so every method forwards to the same instance for the life of the wrapper.
    /// </summary>
    private readonly IConnectorClient _DecoratedClient;

    /// <summary>
    /// Read on each access rather than stored. One wrapper instance can therefore be shared, while
    /// each call times itself against whichever profiler is current at the moment it runs.
    /// </summary>
    private MiniProfiler Profiler => MiniProfiler.Current; // it's ok if this is null

    /// <summary>
    /// Storing the client to decorate is the only setup, so the wrapper is usable as soon as it is
    /// constructed.
    /// </summary>
    public ProfiledConnectorClient(IConnectorClient decoratedClient)
    {
      // Rejecting null here makes a misconfigured wrapper fail at construction, naming the
      // parameter. Without it, the failure would surface later as a NullReferenceException on the
      // first forwarded call.
      if (decoratedClient == null)
        throw new ArgumentNullException(nameof(decoratedClient));

      _DecoratedClient = decoratedClient;
    }

    /// <summary>
    /// Every method below follows this shape. Step opens a timing scope named after the method.
    /// Because the inner call is awaited inside the using block, the scope closes only after that
    /// call's task completes, so the recorded time covers the whole operation. Returning the inner
    /// task without awaiting it would close the step before the work finished. If Step yields null,
    /// the using block skips disposal, since C# allows a null resource.
    /// </summary>
    public async Task<CSVConnectorApiInformation> GetCSVConnectorAsync(Guid connectorId)
    {
      // ConfigureAwait(false) lets the continuation, including the step's Dispose, run without
      // returning to the captured synchronization context. Nothing after the await depends on that
      // context.
      using (Profiler.Step("GetCSVConnectorAsync"))
        return await _DecoratedClient.GetCSVConnectorAsync(connectorId).ConfigureAwait(false);
    }

    /// <summary>
    /// Token-taking twin of the overload above. The token is passed on untouched. If the inner call
    /// is cancelled or throws, the using block still disposes the step before the exception
    /// propagates, so aborted calls are timed too.
    /// </summary>
    public async Task<CSVConnectorApiInformation> GetCSVConnectorAsync(Guid connectorId, CancellationToken cancellationToken)
    {
      // Uses the same label as the overload without a token, so profiler output cannot tell which
      // member of the pair ran.
      using (Profiler.Step("GetCSVConnectorAsync"))
        return await _DecoratedClient.GetCSVConnectorAsync(connectorId, cancellationToken).ConfigureAwait(false);
    }

    /// <summary>
    /// The Guid produced by the inner client is returned as-is. The wrapper neither validates
    /// connectorInformation nor inspects the new id.
    /// </summary>
    public async Task<Guid> AddCSVConnectorAsync(CSVConnectorApiInformation connectorInformation)
    {
      using (Profiler.Step("AddCSVConnectorAsync"))
        return await _DecoratedClient.AddCSVConnectorAsync(connectorInformation).ConfigureAwait(false);
    }

    /// <summary>
    /// Forwards the same connectorInformation reference and the token; nothing here copies or
    /// alters the object before the inner call sees it.
    /// </summary>
    public async Task<Guid> AddCSVConnectorAsync(CSVConnectorApiInformation connectorInformation, CancellationToken cancellationToken)
    {
      using (Profiler.Step("AddCSVConnectorAsync"))
        return await _DecoratedClient.AddCSVConnectorAsync(connectorInformation, cancellationToken).ConfigureAwait(false);
    }

    /// <summary>
    /// No result is returned, but the await still matters. It keeps the step open until the update
    /// completes and lets any failure surface through this method's task.
    /// </summary>
    public async Task UpdateCSVConnectorAsync(Guid connectorId, CSVConnectorApiInformation connectorInformation)
    {
      using (Profiler.Step("UpdateCSVConnectorAsync"))
        await _DecoratedClient.UpdateCSVConnectorAsync(connectorId, connectorInformation).ConfigureAwait(false);
    }

    /// <summary>
    /// Cancellation is left entirely to the inner client. The wrapper never checks the token
    /// itself, so even an already-cancelled token still opens and closes a step.
    /// </summary>
    public async Task UpdateCSVConnectorAsync(Guid connectorId, CSVConnectorApiInformation connectorInformation, CancellationToken cancellationToken)
    {
      using (Profiler.Step("UpdateCSVConnectorAsync"))
        await _DecoratedClient.UpdateCSVConnectorAsync(connectorId, connectorInformation, cancellationToken).ConfigureAwait(false);
    }

    /// <summary>
    /// The step label is a string literal rather than nameof, so renaming this method would not
    /// rename the label shown in the profiler.
    /// </summary>
    public async Task<DatabaseConnectorApiInformation> GetDatabaseConnectorAsync(Guid connectorId)
    {
      using (Profiler.Step("GetDatabaseConnectorAsync"))
        return await _DecoratedClient.GetDatabaseConnectorAsync(connectorId).ConfigureAwait(false);
    }

    /// <summary>
    /// connectorId and the token go straight through. Nothing is looked up or cached in the
    /// wrapper, so repeated calls each reach the inner client.
    /// </summary>
    public async Task<DatabaseConnectorApiInformation> GetDatabaseConnectorAsync(Guid connectorId, CancellationToken cancellationToken)
    {
      using (Profiler.Step("GetDatabaseConnectorAsync"))
        return await _DecoratedClient.GetDatabaseConnectorAsync(connectorId, cancellationToken).ConfigureAwait(false);
    }

    /// <summary>
    /// Returns the inner client's Guid for the new database connector unchanged.
    /// </summary>
    public async Task<Guid> AddDatabaseConnectorAsync(DatabaseConnectorApiInformation connectorInformation)
    {
      using (Profiler.Step("AddDatabaseConnectorAsync"))
        return await _DecoratedClient.AddDatabaseConnectorAsync(connectorInformation).ConfigureAwait(false);
    }

    /// <summary>
    /// Same forwarding as the overload above, with the token added as the last argument.
    /// </summary>
    public async Task<Guid> AddDatabaseConnectorAsync(DatabaseConnectorApiInformation connectorInformation, CancellationToken cancellationToken)
    {
      using (Profiler.Step("AddDatabaseConnectorAsync"))
        return await _DecoratedClient.AddDatabaseConnectorAsync(connectorInformation, cancellationToken).ConfigureAwait(false);
    }

    /// <summary>
    /// Any relation between connectorId and the contents of connectorInformation is not checked
    /// here; the inner client receives both exactly as given.
    /// </summary>
    public async Task UpdateDatabaseConnectorAsync(Guid connectorId, DatabaseConnectorApiInformation connectorInformation)
    {
      using (Profiler.Step("UpdateDatabaseConnectorAsync"))
        await _DecoratedClient.UpdateDatabaseConnectorAsync(connectorId, connectorInformation).ConfigureAwait(false);
    }

    /// <summary>
    /// Token-taking form of the database update. The step stays open until the inner task finishes,
    /// whether it succeeds, fails or is cancelled.
    /// </summary>
    public async Task UpdateDatabaseConnectorAsync(Guid connectorId, DatabaseConnectorApiInformation connectorInformation, CancellationToken cancellationToken)
    {
      using (Profiler.Step("UpdateDatabaseConnectorAsync"))
        await _DecoratedClient.UpdateDatabaseConnectorAsync(connectorId, connectorInformation, cancellationToken).ConfigureAwait(false);
    }

    /// <summary>
    /// Forwarded like the other typed getters. The returned PowerShellConnectorApiInformation is
    /// the object the inner client produced, not a copy.
    /// </summary>
    public async Task<PowerShellConnectorApiInformation> GetPowerShellConnectorAsync(Guid connectorId)
    {
      using (Profiler.Step("GetPowerShellConnectorAsync"))
        return await _DecoratedClient.GetPowerShellConnectorAsync(connectorId).ConfigureAwait(false);
    }

    /// <summary>
    /// connectorId and the token are forwarded in that order, matching the inner signature.
    /// </summary>
    public async Task<PowerShellConnectorApiInformation> GetPowerShellConnectorAsync(Guid connectorId, CancellationToken cancellationToken)
    {
      using (Profiler.Step("GetPowerShellConnectorAsync"))
        return await _DecoratedClient.GetPowerShellConnectorAsync(connectorId, cancellationToken).ConfigureAwait(false);
    }

    /// <summary>
    /// Returns the new connector's Guid unchanged from the inner client.
    /// </summary>
    public async Task<Guid> AddPowerShellConnectorAsync(PowerShellConnectorApiInformation connectorInformation)
    {
      using (Profiler.Step("AddPowerShellConnectorAsync"))
        return await _DecoratedClient.AddPowerShellConnectorAsync(connectorInformation).ConfigureAwait(false);
    }

    /// <summary>
    /// Token variant of the PowerShell add; it records under the same label as the overload without
    /// a token.
    /// </summary>
    public async Task<Guid> AddPowerShellConnectorAsync(PowerShellConnectorApiInformation connectorInformation, CancellationToken cancellationToken)
    {
      using (Profiler.Step("AddPowerShellConnectorAsync"))
        return await _DecoratedClient.AddPowerShellConnectorAsync(connectorInformation, cancellationToken).ConfigureAwait(false);
    }

    /// <summary>
    /// connectorId comes first and the information object second, the same order the inner client
    /// expects.
    /// </summary>
    public async Task UpdatePowerShellConnectorAsync(Guid connectorId, PowerShellConnectorApiInformation connectorInformation)
    {
      using (Profiler.Step("UpdatePowerShellConnectorAsync"))
        await _DecoratedClient.UpdatePowerShellConnectorAsync(connectorId, connectorInformation).ConfigureAwait(false);
    }

    /// <summary>
    /// An exception from the inner update propagates unchanged, after the using block has closed
    /// the step.
    /// </summary>
    public async Task UpdatePowerShellConnectorAsync(Guid connectorId, PowerShellConnectorApiInformation connectorInformation, CancellationToken cancellationToken)
    {
      using (Profiler.Step("UpdatePowerShellConnectorAsync"))
        await _DecoratedClient.UpdatePowerShellConnectorAsync(connectorId, connectorInformation, cancellationToken).ConfigureAwait(false);
    }

    /// <summary>
    /// Placeholder-type getter, following the same single-step forwarding as the CSV, database and
    /// PowerShell getters above.
    /// </summary>
    public async Task<PlaceholderConnectorApiInformation> GetPlaceholderConnectorAsync(Guid connectorId)
    {
      using (Profiler.Step("GetPlaceholderConnectorAsync"))
        return await _DecoratedClient.GetPlaceholderConnectorAsync(connectorId).ConfigureAwait(false);
    }

    /// <summary>
    /// Token-taking form of the placeholder getter; the token is not inspected here.
    /// </summary>
    public async Task<PlaceholderConnectorApiInformation> GetPlaceholderConnectorAsync(Guid connectorId, CancellationToken cancellationToken)
    {
      using (Profiler.Step("GetPlaceholderConnectorAsync"))
        return await _DecoratedClient.GetPlaceholderConnectorAsync(connectorId, cancellationToken).ConfigureAwait(false);
    }

    /// <summary>
    /// Returns the Guid assigned by the inner client, with no checks in between.
    /// </summary>
    public async Task<Guid> AddPlaceholderConnectorAsync(PlaceholderConnectorApiInformation connectorInformation)
    {
      using (Profiler.Step("AddPlaceholderConnectorAsync"))
        return await _DecoratedClient.AddPlaceholderConnectorAsync(connectorInformation).ConfigureAwait(false);
    }

    /// <summary>
    /// Token variant of the placeholder add, passing both arguments through in order.
    /// </summary>
    public async Task<Guid> AddPlaceholderConnectorAsync(PlaceholderConnectorApiInformation connectorInformation, CancellationToken cancellationToken)
    {
      using (Profiler.Step("AddPlaceholderConnectorAsync"))
        return await _DecoratedClient.AddPlaceholderConnectorAsync(connectorInformation, cancellationToken).ConfigureAwait(false);
    }

    /// <summary>
    /// Placeholder update. The step spans only the inner call, since the wrapper does no work
    /// before or after it.
    /// </summary>
    public async Task UpdatePlaceholderConnectorAsync(Guid connectorId, PlaceholderConnectorApiInformation connectorInformation)
    {
      using (Profiler.Step("UpdatePlaceholderConnectorAsync"))
        await _DecoratedClient.UpdatePlaceholderConnectorAsync(connectorId, connectorInformation).ConfigureAwait(false);
    }

    /// <summary>
    /// Token-taking form of the placeholder update, with arguments forwarded in the order received.
    /// </summary>
    public async Task UpdatePlaceholderConnectorAsync(Guid connectorId, PlaceholderConnectorApiInformation connectorInformation, CancellationToken cancellationToken)
    {
      using (Profiler.Step("UpdatePlaceholderConnectorAsync"))
        await _DecoratedClient.UpdatePlaceholderConnectorAsync(connectorId, connectorInformation, cancellationToken).ConfigureAwait(false);
    }

    /// <summary>
    /// The awaited value is returned directly, so callers get the very ObservableCollection
    /// instance the inner client produced, not a copy.
    /// </summary>
    public async Task<System.Collections.ObjectModel.ObservableCollection<RemotingConnectorFactoryDetails>> GetRegisteredConnectorFactoriesAsync()
    {
      using (Profiler.Step("GetRegisteredConnectorFactoriesAsync"))
        return await _DecoratedClient.GetRegisteredConnectorFactoriesAsync().ConfigureAwait(false);
    }

    /// <summary>
    /// Same pass-through as above with the token added; the collection is returned without being
    /// enumerated here.
    /// </summary>
    public async Task<System.Collections.ObjectModel.ObservableCollection<RemotingConnectorFactoryDetails>> GetRegisteredConnectorFactoriesAsync(CancellationToken cancellationToken)
    {
      using (Profiler.Step("GetRegisteredConnectorFactoriesAsync"))
        return await _DecoratedClient.GetRegisteredConnectorFactoriesAsync(cancellationToken).ConfigureAwait(false);
    }

    /// <summary>
    /// Forwards a parameterless request. The step's time is the full duration of the inner call.
    /// </summary>
    public async Task<ObservableCollection<BasicConnectorInformation>> DetailsAsync()
    {
      using (Profiler.Step("DetailsAsync"))
        return await _DecoratedClient.DetailsAsync().ConfigureAwait(false);
    }

    /// <summary>
    /// Token-taking form. Its label matches the parameterless overload.
    /// </summary>
    public async Task<ObservableCollection<BasicConnectorInformation>> DetailsAsync(CancellationToken cancellationToken)
    {
      using (Profiler.Step("DetailsAsync"))
        return await _DecoratedClient.DetailsAsync(cancellationToken).ConfigureAwait(false);
    }

    /// <summary>
    /// Returns the inner client's collection of IdDisplayNamePair untouched; it is not filtered or
    /// sorted here.
    /// </summary>
    public async Task<ObservableCollection<IdDisplayNamePair>> IdsAsync()
    {
      using (Profiler.Step("IdsAsync"))
        return await _DecoratedClient.IdsAsync().ConfigureAwait(false);
    }

    /// <summary>
    /// Token variant, forwarding only the token.
    /// </summary>
    public async Task<ObservableCollection<IdDisplayNamePair>> IdsAsync(CancellationToken cancellationToken)
    {
      using (Profiler.Step("IdsAsync"))
        return await _DecoratedClient.IdsAsync(cancellationToken).ConfigureAwait(false);
    }

    /// <summary>
    /// A result with no items comes back exactly as the inner client returned it; the wrapper adds
    /// no special handling for empty collections.
    /// </summary>
    public async Task<ObservableCollection<BasicConnectorInformation>> GetAllConnectorsAsync()
    {
      using (Profiler.Step("GetAllConnectorsAsync"))
        return await _DecoratedClient.GetAllConnectorsAsync().ConfigureAwait(false);
    }

    /// <summary>
    /// Token-taking form of the all-connectors request.
    /// </summary>
    public async Task<ObservableCollection<BasicConnectorInformation>> GetAllConnectorsAsync(CancellationToken cancellationToken)
    {
      using (Profiler.Step("GetAllConnectorsAsync"))
        return await _DecoratedClient.GetAllConnectorsAsync(cancellationToken).ConfigureAwait(false);
    }

    /// <summary>
    /// Guid.Empty or unknown ids are forwarded without checks, so what comes back for them is
    /// decided entirely by the inner client.
    /// </summary>
    public async Task<BasicConnectorInformation> GetConnectorAsync(Guid id)
    {
      using (Profiler.Step("GetConnectorAsync"))
        return await _DecoratedClient.GetConnectorAsync(id).ConfigureAwait(false);
    }

    /// <summary>
    /// Token variant of the single-connector getter, forwarding id then token.
    /// </summary>
    public async Task<BasicConnectorInformation> GetConnectorAsync(Guid id, CancellationToken cancellationToken)
    {
      using (Profiler.Step("GetConnectorAsync"))
        return await _DecoratedClient.GetConnectorAsync(id, cancellationToken).ConfigureAwait(false);
    }

    /// <summary>
    /// connectorIds is handed over without being enumerated here. A deferred sequence is therefore
    /// first enumerated by the inner client, and that cost falls inside this step's timing. A null
    /// sequence is forwarded as null.
    /// </summary>
    public async Task<ObservableCollection<BasicConnectorInformation>> GetConnectorsAsync(IEnumerable<Guid> connectorIds)
    {
      using (Profiler.Step("GetConnectorsAsync"))
        return await _DecoratedClient.GetConnectorsAsync(connectorIds).ConfigureAwait(false);
    }

    /// <summary>
    /// Token-taking form. The sequence is still passed through unenumerated.
    /// </summary>
    public async Task<ObservableCollection<BasicConnectorInformation>> GetConnectorsAsync(IEnumerable<Guid> connectorIds, CancellationToken cancellationToken)
    {
      using (Profiler.Step("GetConnectorsAsync"))
        return await _DecoratedClient.GetConnectorsAsync(connectorIds, cancellationToken).ConfigureAwait(false);
    }

    /// <summary>
    /// The wrapper neither reads nor disposes the returned FileResponse; it reaches the caller
    /// exactly as the inner client produced it. The step measures only until the inner call returns
    /// that object, so anything the caller later does with it falls outside the timing.
    /// </summary>
    public async Task<FileResponse> GetConnectorImageAsync(Guid id)
    {
      using (Profiler.Step("GetConnectorImageAsync"))
        return await _DecoratedClient.GetConnectorImageAsync(id).ConfigureAwait(false);
    }

    /// <summary>
    /// Token variant of the image request for one connector.
    /// </summary>
    public async Task<FileResponse> GetConnectorImageAsync(Guid id, CancellationToken cancellationToken)
    {
      using (Profiler.Step("GetConnectorImageAsync"))
        return await _DecoratedClient.GetConnectorImageAsync(id, cancellationToken).ConfigureAwait(false);
    }

    /// <summary>
    /// The sequence of type names is passed through unenumerated, exactly as received.
    /// </summary>
    public async Task<FileResponse> GetConnectorImageForTypeAsync(IEnumerable<string> type)
    {
      using (Profiler.Step("GetConnectorImageForTypeAsync"))
        return await _DecoratedClient.GetConnectorImageForTypeAsync(type).ConfigureAwait(false);
    }

    /// <summary>
    /// Token-taking form of the sequence-based image lookup.
    /// </summary>
    public async Task<FileResponse> GetConnectorImageForTypeAsync(IEnumerable<string> type, CancellationToken cancellationToken)
    {
      using (Profiler.Step("GetConnectorImageForTypeAsync"))
        return await _DecoratedClient.GetConnectorImageForTypeAsync(type, cancellationToken).ConfigureAwait(false);
    }

    /// <summary>
    /// Convenience overload for a single type name. It wraps type in a one-element array and calls
    /// the inner client's sequence overload, not this class's own, so only one step is recorded.
    /// For example, a type of "X" becomes new[] { "X" }, with Length 1. A null type becomes an
    /// array holding one null element, not a null sequence.
    /// </summary>
    public async Task<FileResponse> GetConnectorImageForTypeAsync(string type)
    {
      using (Profiler.Step("GetConnectorImageForTypeAsync"))
        return await _DecoratedClient.GetConnectorImageForTypeAsync(new[] { type }).ConfigureAwait(false);
    }

    /// <summary>
    /// Same single-item wrapping as above, with the token passed along. All four image-for-type
    /// overloads share one label.
    /// </summary>
    public async Task<FileResponse> GetConnectorImageForTypeAsync(string type, CancellationToken cancellationToken)
    {
      using (Profiler.Step("GetConnectorImageForTypeAsync"))
        return await _DecoratedClient.GetConnectorImageForTypeAsync(new[] { type }, cancellationToken).ConfigureAwait(false);
    }

    /// <summary>
    /// Returns a collection of strings for the connector's display name, as produced by the inner
    /// client.
    /// </summary>
    public async Task<System.Collections.ObjectModel.ObservableCollection<string>> GetConnectorDisplayNameAsync(Guid connectorId)
    {
      using (Profiler.Step("GetConnectorDisplayNameAsync"))
        return await _DecoratedClient.GetConnectorDisplayNameAsync(connectorId).ConfigureAwait(false);
    }

    /// <summary>
    /// Token variant, forwarding connectorId and the token.
    /// </summary>
    public async Task<System.Collections.ObjectModel.ObservableCollection<string>> GetConnectorDisplayNameAsync(Guid connectorId, CancellationToken cancellationToken)
    {
      using (Profiler.Step("GetConnectorDisplayNameAsync"))
        return await _DecoratedClient.GetConnectorDisplayNameAsync(connectorId, cancellationToken).ConfigureAwait(false);
    }

    /// <summary>
    /// Forwards the connector id and returns the inner client's string collection unchanged.
    /// </summary>
    public async Task<System.Collections.ObjectModel.ObservableCollection<string>> GetConnectorTypeAsync(Guid id)
    {
      using (Profiler.Step("GetConnectorTypeAsync"))
        return await _DecoratedClient.GetConnectorTypeAsync(id).ConfigureAwait(false);
    }

    /// <summary>
    /// Token-taking form of the type lookup.
    /// </summary>
    public async Task<System.Collections.ObjectModel.ObservableCollection<string>> GetConnectorTypeAsync(Guid id, CancellationToken cancellationToken)
    {
      using (Profiler.Step("GetConnectorTypeAsync"))
        return await _DecoratedClient.GetConnectorTypeAsync(id, cancellationToken).ConfigureAwait(false);
    }

    /// <summary>
    /// Comment text is read through the inner client. Each call reaches it again, because the
    /// wrapper keeps no copy.
    /// </summary>
    public async Task<System.Collections.ObjectModel.ObservableCollection<string>> GetConnectorCommentAsync(Guid id)
    {
      using (Profiler.Step("GetConnectorCommentAsync"))
        return await _DecoratedClient.GetConnectorCommentAsync(id).ConfigureAwait(false);
    }

    /// <summary>
    /// Token variant of the comment read.
    /// </summary>
    public async Task<System.Collections.ObjectModel.ObservableCollection<string>> GetConnectorCommentAsync(Guid id, CancellationToken cancellationToken)
    {
      using (Profiler.Step("GetConnectorCommentAsync"))
        return await _DecoratedClient.GetConnectorCommentAsync(id, cancellationToken).ConfigureAwait(false);
    }

    /// <summary>
    /// comment is a sequence of strings passed through without being enumerated or joined here.
    /// </summary>
    public async Task SetConnectorCommentAsync(Guid id, IEnumerable<string> comment)
    {
      using (Profiler.Step("SetConnectorCommentAsync"))
        await _DecoratedClient.SetConnectorCommentAsync(id, comment).ConfigureAwait(false);
    }

    /// <summary>
    /// Token-taking form of the comment write; the token is the third argument.
    /// </summary>
    public async Task SetConnectorCommentAsync(Guid id, IEnumerable<string> comment, CancellationToken cancellationToken)
    {
      using (Profiler.Step("SetConnectorCommentAsync"))
        await _DecoratedClient.SetConnectorCommentAsync(id, comment, cancellationToken).ConfigureAwait(false);
    }

    /// <summary>
    /// Both arguments are Guids, so the compiler cannot catch them being swapped. The wrapper keeps
    /// the order id, timingId exactly as received.
    /// </summary>
    public async Task<ScheduleTimingInformation> GetConnectorGetAllEntitiesTimingAsync(Guid id, Guid timingId)
    {
      using (Profiler.Step("GetConnectorGetAllEntitiesTimingAsync"))
        return await _DecoratedClient.GetConnectorGetAllEntitiesTimingAsync(id, timingId).ConfigureAwait(false);
    }

    /// <summary>
    /// Token variant, preserving the id, timingId, token order.
    /// </summary>
    public async Task<ScheduleTimingInformation> GetConnectorGetAllEntitiesTimingAsync(Guid id, Guid timingId, CancellationToken cancellationToken)
    {
      using (Profiler.Step("GetConnectorGetAllEntitiesTimingAsync"))
        return await _DecoratedClient.GetConnectorGetAllEntitiesTimingAsync(id, timingId, cancellationToken).ConfigureAwait(false);
    }

    /// <summary>
    /// Returns every full-load timing the inner client reports for the connector, in the collection
    /// the inner client built.
    /// </summary>
    public async Task<ObservableCollection<ScheduleTimingInformation>> GetConnectorGetAllEntitiesTimingsAsync(Guid id)
    {
      using (Profiler.Step("GetConnectorGetAllEntitiesTimingsAsync"))
        return await _DecoratedClient.GetConnectorGetAllEntitiesTimingsAsync(id).ConfigureAwait(false);
    }

    /// <summary>
    /// Token-taking form of the timings list.
    /// </summary>
    public async Task<ObservableCollection<ScheduleTimingInformation>> GetConnectorGetAllEntitiesTimingsAsync(Guid id, CancellationToken cancellationToken)
    {
      using (Profiler.Step("GetConnectorGetAllEntitiesTimingsAsync"))
        return await _DecoratedClient.GetConnectorGetAllEntitiesTimingsAsync(id, cancellationToken).ConfigureAwait(false);
    }

    /// <summary>
    /// DateTime values come back in the inner client's collection untouched. The wrapper converts
    /// neither time zones nor DateTime.Kind.
    /// </summary>
    public async Task<ObservableCollection<DateTime>> GetConnectorGetAllEntitiesNextRunAsync(Guid id)
    {
      using (Profiler.Step("GetConnectorGetAllEntitiesNextRunAsync"))
        return await _DecoratedClient.GetConnectorGetAllEntitiesNextRunAsync(id).ConfigureAwait(false);
    }

    /// <summary>
    /// Token variant of the next-run lookup.
    /// </summary>
    public async Task<ObservableCollection<DateTime>> GetConnectorGetAllEntitiesNextRunAsync(Guid id, CancellationToken cancellationToken)
    {
      using (Profiler.Step("GetConnectorGetAllEntitiesNextRunAsync"))
        return await _DecoratedClient.GetConnectorGetAllEntitiesNextRunAsync(id, cancellationToken).ConfigureAwait(false);
    }

    /// <summary>
    /// Narrows the next-run lookup to one timing. Both Guids are forwarded in the order received.
    /// </summary>
    public async Task<ObservableCollection<DateTime>> GetConnectorGetAllEntitiesSpecificNextRunAsync(Guid id, Guid timingId)
    {
      using (Profiler.Step("GetConnectorGetAllEntitiesSpecificNextRunAsync"))
        return await _DecoratedClient.GetConnectorGetAllEntitiesSpecificNextRunAsync(id, timingId).ConfigureAwait(false);
    }

    /// <summary>
    /// Token-taking form, with arguments passed straight through.
    /// </summary>
    public async Task<ObservableCollection<DateTime>> GetConnectorGetAllEntitiesSpecificNextRunAsync(Guid id, Guid timingId, CancellationToken cancellationToken)
    {
      using (Profiler.Step("GetConnectorGetAllEntitiesSpecificNextRunAsync"))
        return await _DecoratedClient.GetConnectorGetAllEntitiesSpecificNextRunAsync(id, timingId, cancellationToken).ConfigureAwait(false);
    }

    /// <summary>
    /// Polling-side counterpart of the full-load timing getter. connectorId precedes timingId.
    /// </summary>
    public async Task<ScheduleTimingInformation> GetConnectorPollingTimingAsync(Guid connectorId, Guid timingId)
    {
      using (Profiler.Step("GetConnectorPollingTimingAsync"))
        return await _DecoratedClient.GetConnectorPollingTimingAsync(connectorId, timingId).ConfigureAwait(false);
    }

    /// <summary>
    /// Token variant of the polling timing getter.
    /// </summary>
    public async Task<ScheduleTimingInformation> GetConnectorPollingTimingAsync(Guid connectorId, Guid timingId, CancellationToken cancellationToken)
    {
      using (Profiler.Step("GetConnectorPollingTimingAsync"))
        return await _DecoratedClient.GetConnectorPollingTimingAsync(connectorId, timingId, cancellationToken).ConfigureAwait(false);
    }

    /// <summary>
    /// Returns the inner client's collection of polling timings as-is.
    /// </summary>
    public async Task<ObservableCollection<ScheduleTimingInformation>> GetConnectorPollingTimingsAsync(Guid connectorId)
    {
      using (Profiler.Step("GetConnectorPollingTimingsAsync"))
        return await _DecoratedClient.GetConnectorPollingTimingsAsync(connectorId).ConfigureAwait(false);
    }

    /// <summary>
    /// Token-taking form of the polling timings list.
    /// </summary>
    public async Task<ObservableCollection<ScheduleTimingInformation>> GetConnectorPollingTimingsAsync(Guid connectorId, CancellationToken cancellationToken)
    {
      using (Profiler.Step("GetConnectorPollingTimingsAsync"))
        return await _DecoratedClient.GetConnectorPollingTimingsAsync(connectorId, cancellationToken).ConfigureAwait(false);
    }

    /// <summary>
    /// Polling next-run times are passed through without conversion.
    /// </summary>
    public async Task<ObservableCollection<DateTime>> GetConnectorPollingNextRunAsync(Guid id)
    {
      using (Profiler.Step("GetConnectorPollingNextRunAsync"))
        return await _DecoratedClient.GetConnectorPollingNextRunAsync(id).ConfigureAwait(false);
    }

    /// <summary>
    /// Token variant of the polling next-run lookup.
    /// </summary>
    public async Task<ObservableCollection<DateTime>> GetConnectorPollingNextRunAsync(Guid id, CancellationToken cancellationToken)
    {
      using (Profiler.Step("GetConnectorPollingNextRunAsync"))
        return await _DecoratedClient.GetConnectorPollingNextRunAsync(id, cancellationToken).ConfigureAwait(false);
    }

    /// <summary>
    /// Single-timing polling next-run lookup. id and timingId keep their order.
    /// </summary>
    public async Task<ObservableCollection<DateTime>> GetConnectorPollingSpecificNextRunAsync(Guid id, Guid timingId)
    {
      using (Profiler.Step("GetConnectorPollingSpecificNextRunAsync"))
        return await _DecoratedClient.GetConnectorPollingSpecificNextRunAsync(id, timingId).ConfigureAwait(false);
    }

    /// <summary>
    /// Token-taking form of the specific polling next-run lookup; it records under the same label
    /// as its twin.
    /// </summary>
    public async Task<ObservableCollection<DateTime>> GetConnectorPollingSpecificNextRunAsync(Guid id, Guid timingId, CancellationToken cancellationToken)
    {
      using (Profiler.Step("GetConnectorPollingSpecificNextRunAsync"))
        return await _DecoratedClient.GetConnectorPollingSpecificNextRunAsync(id, timingId, cancellationToken);
    }

    /// <summary>
    /// rowKey picks one schema row within the connector. Both Guids are forwarded unchecked.
    /// </summary>
    public async Task<EntitySchemaFieldDefinitionConfiguration> GetSchemaRowAsync(Guid connectorId, Guid rowKey)
    {
      using (Profiler.Step("GetSchemaRowAsync"))
        return await _DecoratedClient.GetSchemaRowAsync(connectorId, rowKey).ConfigureAwait(false);
    }

    /// <summary>
    /// Token variant of the schema row getter.
    /// </summary>
    public async Task<EntitySchemaFieldDefinitionConfiguration> GetSchemaRowAsync(Guid connectorId, Guid rowKey, CancellationToken cancellationToken)
    {
      using (Profiler.Step("GetSchemaRowAsync"))
        return await _DecoratedClient.GetSchemaRowAsync(connectorId, rowKey, cancellationToken).ConfigureAwait(false);
    }

    /// <summary>
    /// Returns the RemotingEntitySchemaConfiguration object produced by the inner client, not a
    /// copy.
    /// </summary>
    public async Task<RemotingEntitySchemaConfiguration> GetConnectorSchemaAsync(Guid id)
    {
      using (Profiler.Step("GetConnectorSchemaAsync"))
        return await _DecoratedClient.GetConnectorSchemaAsync(id).ConfigureAwait(false);
    }

    /// <summary>
    /// Token-taking form of the schema getter.
    /// </summary>
    public async Task<RemotingEntitySchemaConfiguration> GetConnectorSchemaAsync(Guid id, CancellationToken cancellationToken)
    {
      using (Profiler.Step("GetConnectorSchemaAsync"))
        return await _DecoratedClient.GetConnectorSchemaAsync(id, cancellationToken).ConfigureAwait(false);
    }

    /// <summary>
    /// Field and type pairs come back in the inner client's collection without changes.
    /// </summary>
    public async Task<ObservableCollection<SchemaFieldTypePair>> GetConnectorSchemaTypesAsync(Guid connectorId)
    {
      using (Profiler.Step("GetConnectorSchemaTypesAsync"))
        return await _DecoratedClient.GetConnectorSchemaTypesAsync(connectorId).ConfigureAwait(false);
    }

    /// <summary>
    /// Token variant of the schema types lookup.
    /// </summary>
    public async Task<ObservableCollection<SchemaFieldTypePair>> GetConnectorSchemaTypesAsync(Guid connectorId, CancellationToken cancellationToken)
    {
      using (Profiler.Step("GetConnectorSchemaTypesAsync"))
        return await _DecoratedClient.GetConnectorSchemaTypesAsync(connectorId, cancellationToken).ConfigureAwait(false);
    }

    /// <summary>
    /// The bool is passed back from the inner client. No cached value is kept, so each call
    /// reflects a fresh inner call.
    /// </summary>
    public async Task<bool> GetConnectorEnabledAsync(Guid id)
    {
      using (Profiler.Step("GetConnectorEnabledAsync"))
        return await _DecoratedClient.GetConnectorEnabledAsync(id).ConfigureAwait(false);
    }

    /// <summary>
    /// Token-taking form of the enabled check.
    /// </summary>
    public async Task<bool> GetConnectorEnabledAsync(Guid id, CancellationToken cancellationToken)
    {
      using (Profiler.Step("GetConnectorEnabledAsync"))
        return await _DecoratedClient.GetConnectorEnabledAsync(id, cancellationToken).ConfigureAwait(false);
    }

    /// <summary>
    /// timingXml is forwarded as the same object reference; no serialization happens in this
    /// wrapper.
    /// </summary>
    public async Task AddConnectorPollingTimingAsync(Guid id, ScheduleTimingInformation timingXml)
    {
      using (Profiler.Step("AddConnectorPollingTimingAsync"))
        await _DecoratedClient.AddConnectorPollingTimingAsync(id, timingXml).ConfigureAwait(false);
    }

    /// <summary>
    /// Token variant of adding a polling timing.
    /// </summary>
    public async Task AddConnectorPollingTimingAsync(Guid id, ScheduleTimingInformation timingXml, CancellationToken cancellationToken)
    {
      using (Profiler.Step("AddConnectorPollingTimingAsync"))
        await _DecoratedClient.AddConnectorPollingTimingAsync(id, timingXml, cancellationToken).ConfigureAwait(false);
    }

    /// <summary>
    /// Full-load counterpart of the polling timing add, forwarded in the same way.
    /// </summary>
    public async Task AddConnectorGetAllEntitiesTimingAsync(Guid id, ScheduleTimingInformation timingXml)
    {
      using (Profiler.Step("AddConnectorGetAllEntitiesTimingAsync"))
        await _DecoratedClient.AddConnectorGetAllEntitiesTimingAsync(id, timingXml).ConfigureAwait(false);
    }

    /// <summary>
    /// Token-taking form of the full-load timing add.
    /// </summary>
    public async Task AddConnectorGetAllEntitiesTimingAsync(Guid id, ScheduleTimingInformation timingXml, CancellationToken cancellationToken)
    {
      using (Profiler.Step("AddConnectorGetAllEntitiesTimingAsync"))
        await _DecoratedClient.AddConnectorGetAllEntitiesTimingAsync(id, timingXml, cancellationToken).ConfigureAwait(false);
    }

    /// <summary>
    /// The timing object is passed through as received; which existing timing it updates is up to
    /// the inner client.
    /// </summary>
    public async Task UpdateConnectorGetAllEntitiesTimingAsync(Guid id, ScheduleTimingInformation timingXml)
    {
      using (Profiler.Step("UpdateConnectorGetAllEntitiesTimingAsync"))
        await _DecoratedClient.UpdateConnectorGetAllEntitiesTimingAsync(id, timingXml).ConfigureAwait(false);
    }

    /// <summary>
    /// Token variant of the full-load timing update.
    /// </summary>
    public async Task UpdateConnectorGetAllEntitiesTimingAsync(Guid id, ScheduleTimingInformation timingXml, CancellationToken cancellationToken)
    {
      using (Profiler.Step("UpdateConnectorGetAllEntitiesTimingAsync"))
        await _DecoratedClient.UpdateConnectorGetAllEntitiesTimingAsync(id, timingXml, cancellationToken).ConfigureAwait(false);
    }

    /// <summary>
    /// Polling timing update, forwarded unchanged.
    /// </summary>
    public async Task UpdateConnectorPollingTimingAsync(Guid id, ScheduleTimingInformation timingXml)
    {
      using (Profiler.Step("UpdateConnectorPollingTimingAsync"))
        await _DecoratedClient.UpdateConnectorPollingTimingAsync(id, timingXml).ConfigureAwait(false);
    }

    /// <summary>
    /// Token-taking form of the polling timing update.
    /// </summary>
    public async Task UpdateConnectorPollingTimingAsync(Guid id, ScheduleTimingInformation timingXml, CancellationToken cancellationToken)
    {
      using (Profiler.Step("UpdateConnectorPollingTimingAsync"))
        await _DecoratedClient.UpdateConnectorPollingTimingAsync(id, timingXml, cancellationToken).ConfigureAwait(false);
    }

    /// <summary>
    /// The whole schema object is handed over by reference, without any check on its contents.
    /// </summary>
    public async Task UpdateConnectorSchemaAsync(Guid id, RemotingEntitySchemaConfiguration schema)
    {
      using (Profiler.Step("UpdateConnectorSchemaAsync"))
        await _DecoratedClient.UpdateConnectorSchemaAsync(id, schema).ConfigureAwait(false);
    }

    /// <summary>
    /// Token variant of the schema update.
    /// </summary>
    public async Task UpdateConnectorSchemaAsync(Guid id, RemotingEntitySchemaConfiguration schema, CancellationToken cancellationToken)
    {
      using (Profiler.Step("UpdateConnectorSchemaAsync"))
        await _DecoratedClient.UpdateConnectorSchemaAsync(id, schema, cancellationToken).ConfigureAwait(false);
    }

    /// <summary>
    /// connectorId and groupId are both Guids. The order is kept exactly, since a swap would still
    /// compile.
    /// </summary>
    public async Task AddConnectorToGroupAsync(Guid connectorId, Guid groupId)
    {
      using (Profiler.Step("AddConnectorToGroupAsync"))
        await _DecoratedClient.AddConnectorToGroupAsync(connectorId, groupId).ConfigureAwait(false);
    }

    /// <summary>
    /// Token-taking form of adding a connector to a group.
    /// </summary>
    public async Task AddConnectorToGroupAsync(Guid connectorId, Guid groupId, CancellationToken cancellationToken)
    {
      using (Profiler.Step("AddConnectorToGroupAsync"))
        await _DecoratedClient.AddConnectorToGroupAsync(connectorId, groupId, cancellationToken).ConfigureAwait(false);
    }

    /// <summary>
    /// Mirror of the add above, with the same argument order and the same need to keep the two
    /// Guids apart.
    /// </summary>
    public async Task RemoveConnectorFromGroupAsync(Guid connectorId, Guid groupId)
    {
      using (Profiler.Step("RemoveConnectorFromGroupAsync"))
        await _DecoratedClient.RemoveConnectorFromGroupAsync(connectorId, groupId).ConfigureAwait(false);
    }

    /// <summary>
    /// Token variant of removing a connector from a group.
    /// </summary>
    public async Task RemoveConnectorFromGroupAsync(Guid connectorId, Guid groupId, CancellationToken cancellationToken)
    {
      using (Profiler.Step("RemoveConnectorFromGroupAsync"))
        await _DecoratedClient.RemoveConnectorFromGroupAsync(connectorId, groupId, cancellationToken).ConfigureAwait(false);
    }

    /// <summary>
    /// configurationXml is a sequence of strings passed through unenumerated; this wrapper does not
    /// parse it.
    /// </summary>
    public async Task UpdateConnectorExtendedConfigurationAsync(Guid connectorId, IEnumerable<string> configurationXml)
    {
      using (Profiler.Step("UpdateConnectorExtendedConfigurationAsync"))
        await _DecoratedClient.UpdateConnectorExtendedConfigurationAsync(connectorId, configurationXml).ConfigureAwait(false);
    }

    /// <summary>
    /// Token-taking form of the extended configuration update.
    /// </summary>
    public async Task UpdateConnectorExtendedConfigurationAsync(Guid connectorId, IEnumerable<string> configurationXml, CancellationToken cancellationToken)
    {
      using (Profiler.Step("UpdateConnectorExtendedConfigurationAsync"))
        await _DecoratedClient.UpdateConnectorExtendedConfigurationAsync(connectorId, configurationXml, cancellationToken).ConfigureAwait(false);
    }

    /// <summary>
    /// displayName is forwarded as a sequence, exactly as given.
    /// </summary>
    public async Task UpdateConnectorDisplayNameAsync(Guid id, IEnumerable<string> displayName)
    {
      using (Profiler.Step("UpdateConnectorDisplayNameAsync"))
        await _DecoratedClient.UpdateConnectorDisplayNameAsync(id, displayName).ConfigureAwait(false);
    }

    /// <summary>
    /// Token variant of the display name update.
    /// </summary>
    public async Task UpdateConnectorDisplayNameAsync(Guid id, IEnumerable<string> displayName, CancellationToken cancellationToken)
    {
      using (Profiler.Step("UpdateConnectorDisplayNameAsync"))
        await _DecoratedClient.UpdateConnectorDisplayNameAsync(id, displayName, cancellationToken).ConfigureAwait(false);
    }

    /// <summary>
    /// factoryName passes through without any lookup against registered factories.
    /// </summary>
    public async Task UpdateConnectorFactoryNameAsync(Guid id, IEnumerable<string> factoryName)
    {
      using (Profiler.Step("UpdateConnectorFactoryNameAsync"))
        await _DecoratedClient.UpdateConnectorFactoryNameAsync(id, factoryName).ConfigureAwait(false);
    }

    /// <summary>
    /// Token-taking form of the factory name update.
    /// </summary>
    public async Task UpdateConnectorFactoryNameAsync(Guid id, IEnumerable<string> factoryName, CancellationToken cancellationToken)
    {
      using (Profiler.Step("UpdateConnectorFactoryNameAsync"))
        await _DecoratedClient.UpdateConnectorFactoryNameAsync(id, factoryName, cancellationToken).ConfigureAwait(false);
    }

    /// <summary>
    /// The bool is forwarded as received.
    /// </summary>
    public async Task UpdateConnectorQueueMissedAsync(Guid id, bool queueMissed)
    {
      using (Profiler.Step("UpdateConnectorQueueMissedAsync"))
        await _DecoratedClient.UpdateConnectorQueueMissedAsync(id, queueMissed).ConfigureAwait(false);
    }

    /// <summary>
    /// Token variant of the queue setting update.
    /// </summary>
    public async Task UpdateConnectorQueueMissedAsync(Guid id, bool queueMissed, CancellationToken cancellationToken)
    {
      using (Profiler.Step("UpdateConnectorQueueMissedAsync"))
        await _DecoratedClient.UpdateConnectorQueueMissedAsync(id, queueMissed, cancellationToken).ConfigureAwait(false);
    }

    /// <summary>
    /// The step spans the full removal call. A failure propagates after the step has been closed.
    /// </summary>
    public async Task RemoveConnectorAsync(Guid id)
    {
      using (Profiler.Step("RemoveConnectorAsync"))
        await _DecoratedClient.RemoveConnectorAsync(id).ConfigureAwait(false);
    }

    /// <summary>
    /// Token-taking form of connector removal.
    /// </summary>
    public async Task RemoveConnectorAsync(Guid id, CancellationToken cancellationToken)
    {
      using (Profiler.Step("RemoveConnectorAsync"))
        await _DecoratedClient.RemoveConnectorAsync(id, cancellationToken).ConfigureAwait(false);
    }

    /// <summary>
    /// All three sequences share one type, so their order (factoryName, actionName, controllerName)
    /// must match the inner signature; it is preserved here.
    /// </summary>
    public async Task<ObservableCollection<ControllerActionIdKey>> RetrieveVisibleFactoryKeysForActionAsync(IEnumerable<string> factoryName, IEnumerable<string> actionName, IEnumerable<string> controllerName)
    {
      using (Profiler.Step("RetrieveVisibleFactoryKeysForActionAsync"))
        return await _DecoratedClient.RetrieveVisibleFactoryKeysForActionAsync(factoryName, actionName, controllerName).ConfigureAwait(false);
    }

    /// <summary>
    /// Token variant, with the three sequences and the token forwarded in order.
    /// </summary>
    public async Task<ObservableCollection<ControllerActionIdKey>> RetrieveVisibleFactoryKeysForActionAsync(IEnumerable<string> factoryName, IEnumerable<string> actionName, IEnumerable<string> controllerName, CancellationToken cancellationToken)
    {
      using (Profiler.Step("RetrieveVisibleFactoryKeysForActionAsync"))
        return await _DecoratedClient.RetrieveVisibleFactoryKeysForActionAsync(factoryName, actionName, controllerName, cancellationToken).ConfigureAwait(false);
    }

    /// <summary>
    /// groupId is forwarded unchecked, and the resulting collection is returned as-is.
    /// </summary>
    public async Task<ObservableCollection<BasicConnectorInformation>> GetConnectorsInGroupAsync(Guid groupId)
    {
      using (Profiler.Step("GetConnectorsInGroupAsync"))
        return await _DecoratedClient.GetConnectorsInGroupAsync(groupId).ConfigureAwait(false);
    }

    /// <summary>
    /// Token-taking form of the group member lookup.
    /// </summary>
    public async Task<ObservableCollection<BasicConnectorInformation>> GetConnectorsInGroupAsync(Guid groupId, CancellationToken cancellationToken)
    {
      using (Profiler.Step("GetConnectorsInGroupAsync"))
        return await _DecoratedClient.GetConnectorsInGroupAsync(groupId, cancellationToken).ConfigureAwait(false);
    }

    /// <summary>
    /// Each call asks the inner client again. A true result can be stale by the time the caller
    /// acts on it, because nothing here holds or refreshes it.
    /// </summary>
    public async Task<bool> IsConnectorRunningAsync(Guid id)
    {
      using (Profiler.Step("IsConnectorRunningAsync"))
        return await _DecoratedClient.IsConnectorRunningAsync(id).ConfigureAwait(false);
    }

    /// <summary>
    /// Token variant of the running check.
    /// </summary>
    public async Task<bool> IsConnectorRunningAsync(Guid id, CancellationToken cancellationToken)
    {
      using (Profiler.Step("IsConnectorRunningAsync"))
        return await _DecoratedClient.IsConnectorRunningAsync(id, cancellationToken).ConfigureAwait(false);
    }

    /// <summary>
    /// Forwards the import cancellation request for one connector.
    /// </summary>
    public async Task CancelConnectorImportAsync(Guid id)
    {
      using (Profiler.Step("CancelConnectorImportAsync"))
        await _DecoratedClient.CancelConnectorImportAsync(id).ConfigureAwait(false);
    }

    /// <summary>
    /// The token here cancels only this call through the inner client. It is separate from the
    /// import cancellation that the method itself forwards.
    /// </summary>
    public async Task CancelConnectorImportAsync(Guid id, CancellationToken cancellationToken)
    {
      using (Profiler.Step("CancelConnectorImportAsync"))
        await _DecoratedClient.CancelConnectorImportAsync(id, cancellationToken).ConfigureAwait(false);
    }

    /// <summary>
    /// The step lasts only as long as the inner call's task. Whether that covers the whole import
    /// depends on when the inner client completes it.
    /// </summary>
    public async Task ImportAllAsync(Guid id)
    {
      using (Profiler.Step("ImportAllAsync"))
        await _DecoratedClient.ImportAllAsync(id).ConfigureAwait(false);
    }

    /// <summary>
    /// Token-taking form of the full import for one connector.
    /// </summary>
    public async Task ImportAllAsync(Guid id, CancellationToken cancellationToken)
    {
      using (Profiler.Step("ImportAllAsync"))
        await _DecoratedClient.ImportAllAsync(id, cancellationToken).ConfigureAwait(false);
    }

    /// <summary>
    /// Timing follows the inner task, in the same way as the import above.
    /// </summary>
    public async Task PollChangesAsync(Guid id)
    {
      using (Profiler.Step("PollChangesAsync"))
        await _DecoratedClient.PollChangesAsync(id).ConfigureAwait(false);
    }

    /// <summary>
    /// Token variant of the change poll.
    /// </summary>
    public async Task PollChangesAsync(Guid id, CancellationToken cancellationToken)
    {
      using (Profiler.Step("PollChangesAsync"))
        await _DecoratedClient.PollChangesAsync(id, cancellationToken).ConfigureAwait(false);
    }

    /// <summary>
    /// Takes no arguments; the request for all connectors is forwarded as a single timed step.
    /// </summary>
    public async Task ImportAllConnectorsAsync()
    {
      using (Profiler.Step("ImportAllConnectorsAsync"))
        await _DecoratedClient.ImportAllConnectorsAsync().ConfigureAwait(false);
    }

    /// <summary>
    /// Token-taking form of importing all connectors.
    /// </summary>
    public async Task ImportAllConnectorsAsync(CancellationToken cancellationToken)
    {
      using (Profiler.Step("ImportAllConnectorsAsync"))
        await _DecoratedClient.ImportAllConnectorsAsync(cancellationToken).ConfigureAwait(false);
    }

    /// <summary>
    /// Clearing one connector is forwarded as-is; the wrapper makes no check that the connector is
    /// idle first.
    /// </summary>
    public async Task ClearConnectorAsync(Guid id)
    {
      using (Profiler.Step("ClearConnectorAsync"))
        await _DecoratedClient.ClearConnectorAsync(id).ConfigureAwait(false);
    }

    /// <summary>
    /// Token variant of clearing one connector.
    /// </summary>
    public async Task ClearConnectorAsync(Guid id, CancellationToken cancellationToken)
    {
      using (Profiler.Step("ClearConnectorAsync"))
        await _DecoratedClient.ClearConnectorAsync(id, cancellationToken).ConfigureAwait(false);
    }

    /// <summary>
    /// connectorIds is passed through unenumerated, so any deferred cost is timed inside this step.
    /// </summary>
    public async Task ClearConnectorsAsync(IEnumerable<Guid> connectorIds)
    {
      using (Profiler.Step("ClearConnectorsAsync"))
        await _DecoratedClient.ClearConnectorsAsync(connectorIds).ConfigureAwait(false);
    }

    /// <summary>
    /// Token-taking form of clearing several connectors.
    /// </summary>
    public async Task ClearConnectorsAsync(IEnumerable<Guid> connectorIds, CancellationToken cancellationToken)
    {
      using (Profiler.Step("ClearConnectorsAsync"))
        await _DecoratedClient.ClearConnectorsAsync(connectorIds, cancellationToken).ConfigureAwait(false);
    }

    /// <summary>
    /// Parameterless clear of every connector, forwarded in one step.
    /// </summary>
    public async Task ClearAllConnectorsAsync()
    {
      using (Profiler.Step("ClearAllConnectorsAsync"))
        await _DecoratedClient.ClearAllConnectorsAsync().ConfigureAwait(false);
    }

    /// <summary>
    /// Token variant of clearing all connectors.
    /// </summary>
    public async Task ClearAllConnectorsAsync(CancellationToken cancellationToken)
    {
      using (Profiler.Step("ClearAllConnectorsAsync"))
        await _DecoratedClient.ClearAllConnectorsAsync(cancellationToken).ConfigureAwait(false);
    }

    /// <summary>
    /// The name suggests flipping, but enabled is passed exactly as given. The current state is
    /// never read or inverted here.
    /// </summary>
    public async Task ToggleConnectorEnabledAsync(Guid id, bool enabled)
    {
      using (Profiler.Step("ToggleConnectorEnabledAsync"))
        await _DecoratedClient.ToggleConnectorEnabledAsync(id, enabled).ConfigureAwait(false);
    }

    /// <summary>
    /// Token-taking form of the enabled update.
    /// </summary>
    public async Task ToggleConnectorEnabledAsync(Guid id, bool enabled, CancellationToken cancellationToken)
    {
      using (Profiler.Step("ToggleConnectorEnabledAsync"))
        await _DecoratedClient.ToggleConnectorEnabledAsync(id, enabled, cancellationToken).ConfigureAwait(false);
    }

    /// <summary>
    /// Returns the inner client's field definition descriptions unchanged.
    /// </summary>
    public async Task<ObservableCollection<EntitySchemaFieldDefinitionFactoryDescription>> AvailableConnectorFieldDefinitionsAsync()
    {
      using (Profiler.Step("AvailableConnectorFieldDefinitionsAsync"))
        return await _DecoratedClient.AvailableConnectorFieldDefinitionsAsync().ConfigureAwait(false);
    }

    /// <summary>
    /// Token variant of the field definition listing.
    /// </summary>
    public async Task<ObservableCollection<EntitySchemaFieldDefinitionFactoryDescription>> AvailableConnectorFieldDefinitionsAsync(CancellationToken cancellationToken)
    {
      using (Profiler.Step("AvailableConnectorFieldDefinitionsAsync"))
        return await _DecoratedClient.AvailableConnectorFieldDefinitionsAsync(cancellationToken).ConfigureAwait(false);
    }

    /// <summary>
    /// The row configuration object is passed by reference, with no validation.
    /// </summary>
    public async Task AddConnectorSchemaRowAsync(Guid id, EntitySchemaFieldDefinitionConfiguration entitySchemaRowConfiguration)
    {
      using (Profiler.Step("AddConnectorSchemaRowAsync"))
        await _DecoratedClient.AddConnectorSchemaRowAsync(id, entitySchemaRowConfiguration).ConfigureAwait(false);
    }

    /// <summary>
    /// Token-taking form of adding a schema row.
    /// </summary>
    public async Task AddConnectorSchemaRowAsync(Guid id, EntitySchemaFieldDefinitionConfiguration entitySchemaRowConfiguration, CancellationToken cancellationToken)
    {
      using (Profiler.Step("AddConnectorSchemaRowAsync"))
        await _DecoratedClient.AddConnectorSchemaRowAsync(id, entitySchemaRowConfiguration, cancellationToken).ConfigureAwait(false);
    }

    /// <summary>
    /// Same forwarding as the add above, here for updating a row.
    /// </summary>
    public async Task UpdateConnectorSchemaRowAsync(Guid id, EntitySchemaFieldDefinitionConfiguration entitySchemaRowConfiguration)
    {
      using (Profiler.Step("UpdateConnectorSchemaRowAsync"))
        await _DecoratedClient.UpdateConnectorSchemaRowAsync(id, entitySchemaRowConfiguration).ConfigureAwait(false);
    }

    /// <summary>
    /// Token variant of the schema row update.
    /// </summary>
    public async Task UpdateConnectorSchemaRowAsync(Guid id, EntitySchemaFieldDefinitionConfiguration entitySchemaRowConfiguration, CancellationToken cancellationToken)
    {
      using (Profiler.Step("UpdateConnectorSchemaRowAsync"))
        await _DecoratedClient.UpdateConnectorSchemaRowAsync(id, entitySchemaRowConfiguration, cancellationToken).ConfigureAwait(false);
    }

    /// <summary>
    /// updatedName is a GroupedNameValueCollectionKey forwarded unchanged, along with the connector
    /// and row Guids in that order.
    /// </summary>
    public async Task UpdateConnectorSchemaRowNameAsync(Guid connectorId, Guid rowId, GroupedNameValueCollectionKey updatedName)
    {
      using (Profiler.Step("UpdateConnectorSchemaRowNameAsync"))
        await _DecoratedClient.UpdateConnectorSchemaRowNameAsync(connectorId, rowId, updatedName).ConfigureAwait(false);
    }

    /// <summary>
    /// Token-taking form of the row name update.
    /// </summary>
    public async Task UpdateConnectorSchemaRowNameAsync(Guid connectorId, Guid rowId, GroupedNameValueCollectionKey updatedName, CancellationToken cancellationToken)
    {
      using (Profiler.Step("UpdateConnectorSchemaRowNameAsync"))
        await _DecoratedClient.UpdateConnectorSchemaRowNameAsync(connectorId, rowId, updatedName, cancellationToken).ConfigureAwait(false);
    }

    /// <summary>
    /// The bool key is forwarded as given.
    /// </summary>
    public async Task UpdateConnectorSchemaRowKeyAsync(Guid connectorId, Guid rowId, bool key)
    {
      using (Profiler.Step("UpdateConnectorSchemaRowKeyAsync"))
        await _DecoratedClient.UpdateConnectorSchemaRowKeyAsync(connectorId, rowId, key).ConfigureAwait(false);
    }

    /// <summary>
    /// Token variant of the row key flag update.
    /// </summary>
    public async Task UpdateConnectorSchemaRowKeyAsync(Guid connectorId, Guid rowId, bool key, CancellationToken cancellationToken)
    {
      using (Profiler.Step("UpdateConnectorSchemaRowKeyAsync"))
        await _DecoratedClient.UpdateConnectorSchemaRowKeyAsync(connectorId, rowId, key, cancellationToken).ConfigureAwait(false);
    }

    /// <summary>
    /// required is forwarded as given, with connectorId then rowId ahead of it.
    /// </summary>
    public async Task UpdateConnectorSchemaRowRequiredAsync(Guid connectorId, Guid rowId, bool required)
    {
      using (Profiler.Step("UpdateConnectorSchemaRowRequiredAsync"))
        await _DecoratedClient.UpdateConnectorSchemaRowRequiredAsync(connectorId, rowId, required).ConfigureAwait(false);
    }

    /// <summary>
    /// Token-taking form of the required flag update.
    /// </summary>
    public async Task UpdateConnectorSchemaRowRequiredAsync(Guid connectorId, Guid rowId, bool required, CancellationToken cancellationToken)
    {
      using (Profiler.Step("UpdateConnectorSchemaRowRequiredAsync"))
        await _DecoratedClient.UpdateConnectorSchemaRowRequiredAsync(connectorId, rowId, required, cancellationToken).ConfigureAwait(false);
    }

    /// <summary>
    /// readOnly passes through unchanged.
    /// </summary>
    public async Task UpdateConnectorSchemaRowReadOnlyAsync(Guid connectorId, Guid rowId, bool readOnly)
    {
      using (Profiler.Step("UpdateConnectorSchemaRowReadOnlyAsync"))
        await _DecoratedClient.UpdateConnectorSchemaRowReadOnlyAsync(connectorId, rowId, readOnly).ConfigureAwait(false);
    }

    /// <summary>
    /// Token variant of the read-only flag update.
    /// </summary>
    public async Task UpdateConnectorSchemaRowReadOnlyAsync(Guid connectorId, Guid rowId, bool readOnly, CancellationToken cancellationToken)
    {
      using (Profiler.Step("UpdateConnectorSchemaRowReadOnlyAsync"))
        await _DecoratedClient.UpdateConnectorSchemaRowReadOnlyAsync(connectorId, rowId, readOnly, cancellationToken).ConfigureAwait(false);
    }

    /// <summary>
    /// rowFactoryName is a sequence passed through unenumerated.
    /// </summary>
    public async Task UpdateConnectorSchemaRowFactoryNameAsync(Guid connectorId, Guid rowId, IEnumerable<string> rowFactoryName)
    {
      using (Profiler.Step("UpdateConnectorSchemaRowFactoryNameAsync"))
        await _DecoratedClient.UpdateConnectorSchemaRowFactoryNameAsync(connectorId, rowId, rowFactoryName).ConfigureAwait(false);
    }

    /// <summary>
    /// Token-taking form of the row factory name update.
    /// </summary>
    public async Task UpdateConnectorSchemaRowFactoryNameAsync(Guid connectorId, Guid rowId, IEnumerable<string> rowFactoryName, CancellationToken cancellationToken)
    {
      using (Profiler.Step("UpdateConnectorSchemaRowFactoryNameAsync"))
        await _DecoratedClient.UpdateConnectorSchemaRowFactoryNameAsync(connectorId, rowId, rowFactoryName, cancellationToken).ConfigureAwait(false);
    }

    /// <summary>
    /// Returns a plain Task, so no id of the copy reaches the caller through this wrapper.
    /// </summary>
    public async Task CopyConnectorAsync(Guid id, IEnumerable<string> name)
    {
      using (Profiler.Step("CopyConnectorAsync"))
        await _DecoratedClient.CopyConnectorAsync(id, name).ConfigureAwait(false);
    }

    /// <summary>
    /// Token variant of copying a connector.
    /// </summary>
    public async Task CopyConnectorAsync(Guid id, IEnumerable<string> name, CancellationToken cancellationToken)
    {
      using (Profiler.Step("CopyConnectorAsync"))
        await _DecoratedClient.CopyConnectorAsync(id, name, cancellationToken).ConfigureAwait(false);
    }

    /// <summary>
    /// fieldName is the key for the copied row; it is forwarded with the connector and source row
    /// Guids.
    /// </summary>
    public async Task CopyConnectorSchemaRowAsync(Guid connectorId, Guid schemaRowKey, GroupedNameValueCollectionKey fieldName)
    {
      using (Profiler.Step("CopyConnectorSchemaRowAsync"))
        await _DecoratedClient.CopyConnectorSchemaRowAsync(connectorId, schemaRowKey, fieldName).ConfigureAwait(false);
    }

    /// <summary>
    /// Token-taking form of copying a schema row.
    /// </summary>
    public async Task CopyConnectorSchemaRowAsync(Guid connectorId, Guid schemaRowKey, GroupedNameValueCollectionKey fieldName, CancellationToken cancellationToken)
    {
      using (Profiler.Step("CopyConnectorSchemaRowAsync"))
        await _DecoratedClient.CopyConnectorSchemaRowAsync(connectorId, schemaRowKey, fieldName, cancellationToken).ConfigureAwait(false);
    }

    /// <summary>
    /// connectorType is passed as a sequence, and the single factory details object is returned as
    /// produced.
    /// </summary>
    public async Task<RemotingConnectorFactoryDetails> GetRegisteredConnectorFactoryAsync(IEnumerable<string> connectorType)
    {
      using (Profiler.Step("GetRegisteredConnectorFactoryAsync"))
        return await _DecoratedClient.GetRegisteredConnectorFactoryAsync(connectorType).ConfigureAwait(false);
    }

    /// <summary>
    /// Token variant of the factory lookup.
    /// </summary>
    public async Task<RemotingConnectorFactoryDetails> GetRegisteredConnectorFactoryAsync(IEnumerable<string> connectorType, CancellationToken cancellationToken)
    {
      using (Profiler.Step("GetRegisteredConnectorFactoryAsync"))
        return await _DecoratedClient.GetRegisteredConnectorFactoryAsync(connectorType, cancellationToken).ConfigureAwait(false);
    }

    /// <summary>
    /// Deletes one schema row; the two Guids keep their order.
    /// </summary>
    public async Task DeleteConnectorSchemaRowAsync(Guid connectorId, Guid schemaKey)
    {
      using (Profiler.Step("DeleteConnectorSchemaRowAsync"))
        await _DecoratedClient.DeleteConnectorSchemaRowAsync(connectorId, schemaKey).ConfigureAwait(false);
    }

    /// <summary>
    /// Token-taking form of the single row delete.
    /// </summary>
    public async Task DeleteConnectorSchemaRowAsync(Guid connectorId, Guid schemaKey, CancellationToken cancellationToken)
    {
      using (Profiler.Step("DeleteConnectorSchemaRowAsync"))
        await _DecoratedClient.DeleteConnectorSchemaRowAsync(connectorId, schemaKey, cancellationToken).ConfigureAwait(false);
    }

    /// <summary>
    /// schemaKeys is forwarded unenumerated. An empty sequence still makes one inner call and one
    /// step.
    /// </summary>
    public async Task DeleteConnectorSchemaRowsAsync(Guid connectorId, IEnumerable<Guid> schemaKeys)
    {
      using (Profiler.Step("DeleteConnectorSchemaRowsAsync"))
        await _DecoratedClient.DeleteConnectorSchemaRowsAsync(connectorId, schemaKeys).ConfigureAwait(false);
    }

    /// <summary>
    /// Token variant of the multi-row delete.
    /// </summary>
    public async Task DeleteConnectorSchemaRowsAsync(Guid connectorId, IEnumerable<Guid> schemaKeys, CancellationToken cancellationToken)
    {
      using (Profiler.Step("DeleteConnectorSchemaRowsAsync"))
        await _DecoratedClient.DeleteConnectorSchemaRowsAsync(connectorId, schemaKeys, cancellationToken).ConfigureAwait(false);
    }

    /// <summary>
    /// Polling timing delete; connectorId precedes timingId.
    /// </summary>
    public async Task DeleteConnectorPollingTimingAsync(Guid connectorId, Guid timingId)
    {
      using (Profiler.Step("DeleteConnectorPollingTimingAsync"))
        await _DecoratedClient.DeleteConnectorPollingTimingAsync(connectorId, timingId).ConfigureAwait(false);
    }

    /// <summary>
    /// Token-taking form of the polling timing delete.
    /// </summary>
    public async Task DeleteConnectorPollingTimingAsync(Guid connectorId, Guid timingId, CancellationToken cancellationToken)
    {
      using (Profiler.Step("DeleteConnectorPollingTimingAsync"))
        await _DecoratedClient.DeleteConnectorPollingTimingAsync(connectorId, timingId, cancellationToken).ConfigureAwait(false);
    }

    /// <summary>
    /// Full-load timing delete, forwarded like its polling counterpart.
    /// </summary>
    public async Task DeleteConnectorGetAllEntitiesTimingAsync(Guid connectorId, Guid timingId)
    {
      using (Profiler.Step("DeleteConnectorGetAllEntitiesTimingAsync"))
        await _DecoratedClient.DeleteConnectorGetAllEntitiesTimingAsync(connectorId, timingId).ConfigureAwait(false);
    }

    /// <summary>
    /// Token variant of the full-load timing delete.
    /// </summary>
    public async Task DeleteConnectorGetAllEntitiesTimingAsync(Guid connectorId, Guid timingId, CancellationToken cancellationToken)
    {
      using (Profiler.Step("DeleteConnectorGetAllEntitiesTimingAsync"))
        await _DecoratedClient.DeleteConnectorGetAllEntitiesTimingAsync(connectorId, timingId, cancellationToken).ConfigureAwait(false);
    }

    /// <summary>
    /// providerName is forwarded as a sequence, and the schema change is left entirely to the inner
    /// client.
    /// </summary>
    public async Task ApplySchemaProviderAsync(Guid id, IEnumerable<string> providerName)
    {
      using (Profiler.Step("ApplySchemaProviderAsync"))
        await _DecoratedClient.ApplySchemaProviderAsync(id, providerName).ConfigureAwait(false);
    }

    /// <summary>
    /// Token-taking form of applying a schema provider.
    /// </summary>
    public async Task ApplySchemaProviderAsync(Guid id, IEnumerable<string> providerName, CancellationToken cancellationToken)
    {
      using (Profiler.Step("ApplySchemaProviderAsync"))
        await _DecoratedClient.ApplySchemaProviderAsync(id, providerName, cancellationToken).ConfigureAwait(false);
    }

    /// <summary>
    /// Forwards the revert request for one connector.
    /// </summary>
    public async Task RevertToFixedSchemaAsync(Guid id)
    {
      using (Profiler.Step("RevertToFixedSchemaAsync"))
        await _DecoratedClient.RevertToFixedSchemaAsync(id).ConfigureAwait(false);
    }

    /// <summary>
    /// Token variant of the revert.
    /// </summary>
    public async Task RevertToFixedSchemaAsync(Guid id, CancellationToken cancellationToken)
    {
      using (Profiler.Step("RevertToFixedSchemaAsync"))
        await _DecoratedClient.RevertToFixedSchemaAsync(id, cancellationToken).ConfigureAwait(false);
    }

    /// <summary>
    /// Looks up a schema by factory type rather than by connector id, returning the inner client's
    /// object.
    /// </summary>
    public async Task<RemotingEntitySchemaConfiguration> FixedSchemaAsync(IEnumerable<string> factoryType)
    {
      using (Profiler.Step("FixedSchemaAsync"))
        return await _DecoratedClient.FixedSchemaAsync(factoryType).ConfigureAwait(false);
    }

    /// <summary>
    /// Token-taking form of the fixed schema lookup.
    /// </summary>
    public async Task<RemotingEntitySchemaConfiguration> FixedSchemaAsync(IEnumerable<string> factoryType, CancellationToken cancellationToken)
    {
      using (Profiler.Step("FixedSchemaAsync"))
        return await _DecoratedClient.FixedSchemaAsync(factoryType, cancellationToken).ConfigureAwait(false);
    }

    /// <summary>
    /// Providers are listed by factory name, in the collection the inner client returns.
    /// </summary>
    public async Task<ObservableCollection<SchemaProviderDescription>> GetSchemaProvidersForFactoryAsync(IEnumerable<string> factoryName)
    {
      using (Profiler.Step("GetSchemaProvidersForFactoryAsync"))
        return await _DecoratedClient.GetSchemaProvidersForFactoryAsync(factoryName).ConfigureAwait(false);
    }

    /// <summary>
    /// Token variant of the providers-by-factory lookup.
    /// </summary>
    public async Task<ObservableCollection<SchemaProviderDescription>> GetSchemaProvidersForFactoryAsync(IEnumerable<string> factoryName, CancellationToken cancellationToken)
    {
      using (Profiler.Step("GetSchemaProvidersForFactoryAsync"))
        return await _DecoratedClient.GetSchemaProvidersForFactoryAsync(factoryName, cancellationToken).ConfigureAwait(false);
    }

    /// <summary>
    /// Providers are listed by connector id instead of by factory name.
    /// </summary>
    public async Task<ObservableCollection<SchemaProviderDescription>> GetSchemaProvidersAsync(Guid id)
    {
      using (Profiler.Step("GetSchemaProvidersAsync"))
        return await _DecoratedClient.GetSchemaProvidersAsync(id).ConfigureAwait(false);
    }

    /// <summary>
    /// Token-taking form of the providers-by-connector lookup.
    /// </summary>
    public async Task<ObservableCollection<SchemaProviderDescription>> GetSchemaProvidersAsync(Guid id, CancellationToken cancellationToken)
    {
      using (Profiler.Step("GetSchemaProvidersAsync"))
        return await _DecoratedClient.GetSchemaProvidersAsync(id, cancellationToken).ConfigureAwait(false);
    }

    /// <summary>
    /// Returns a schema object produced by the inner client for the named provider. This wrapper
    /// changes nothing itself.
    /// </summary>
    public async Task<RemotingEntitySchemaConfiguration> SchemaProviderApplicationResultAsync(Guid id, IEnumerable<string> providerName)
    {
      using (Profiler.Step("SchemaProviderApplicationResultAsync"))
        return await _DecoratedClient.SchemaProviderApplicationResultAsync(id, providerName).ConfigureAwait(false);
    }

    /// <summary>
    /// Token variant of the provider application result lookup.
    /// </summary>
    public async Task<RemotingEntitySchemaConfiguration> SchemaProviderApplicationResultAsync(Guid id, IEnumerable<string> providerName, CancellationToken cancellationToken)
    {
      using (Profiler.Step("SchemaProviderApplicationResultAsync"))
        return await _DecoratedClient.SchemaProviderApplicationResultAsync(id, providerName, cancellationToken).ConfigureAwait(false);
    }

    /// <summary>
    /// Capability check passed straight through; each call reaches the inner client.
    /// </summary>
    public async Task<bool> ConnectorSupportsPollingAsync(Guid id)
    {
      using (Profiler.Step("ConnectorSupportsPollingAsync"))
        return await _DecoratedClient.ConnectorSupportsPollingAsync(id).ConfigureAwait(false);
    }

    /// <summary>
    /// Token-taking form of the polling capability check.
    /// </summary>
    public async Task<bool> ConnectorSupportsPollingAsync(Guid id, CancellationToken cancellationToken)
    {
      using (Profiler.Step("ConnectorSupportsPollingAsync"))
        return await _DecoratedClient.ConnectorSupportsPollingAsync(id, cancellationToken).ConfigureAwait(false);
    }

    /// <summary>
    /// Delete capability check, forwarded like the polling one.
    /// </summary>
    public async Task<bool> ConnectorSupportsDeletingAsync(Guid id)
    {
      using (Profiler.Step("ConnectorSupportsDeletingAsync"))
        return await _DecoratedClient.ConnectorSupportsDeletingAsync(id).ConfigureAwait(false);
    }

    /// <summary>
    /// Token variant of the delete capability check.
    /// </summary>
    public async Task<bool> ConnectorSupportsDeletingAsync(Guid id, CancellationToken cancellationToken)
    {
      using (Profiler.Step("ConnectorSupportsDeletingAsync"))
        return await _DecoratedClient.ConnectorSupportsDeletingAsync(id, cancellationToken).ConfigureAwait(false);
    }

    /// <summary>
    /// Save capability check, forwarded unchanged.
    /// </summary>
    public async Task<bool> ConnectorSupportsSavingAsync(Guid id)
    {
      using (Profiler.Step("ConnectorSupportsSavingAsync"))
        return await _DecoratedClient.ConnectorSupportsSavingAsync(id).ConfigureAwait(false);
    }

    /// <summary>
    /// Token-taking form of the save capability check.
    /// </summary>
    public async Task<bool> ConnectorSupportsSavingAsync(Guid id, CancellationToken cancellationToken)
    {
      using (Profiler.Step("ConnectorSupportsSavingAsync"))
        return await _DecoratedClient.ConnectorSupportsSavingAsync(id, cancellationToken).ConfigureAwait(false);
    }

    /// <summary>
    /// connectorPlugInId is a sequence of strings, passed through unenumerated.
    /// </summary>
    public async Task<ObservableCollection<string>> GetConnectorDescriptionAsync(IEnumerable<string> connectorPlugInId)
    {
      using (Profiler.Step("GetConnectorDescriptionAsync"))
        return await _DecoratedClient.GetConnectorDescriptionAsync(connectorPlugInId).ConfigureAwait(false);
    }

    /// <summary>
    /// Token variant of the description lookup; like every other pair, it shares its label with the
    /// overload without a token.
    /// </summary>
    public async Task<ObservableCollection<string>> GetConnectorDescriptionAsync(IEnumerable<string> connectorPlugInId, CancellationToken cancellationToken)
    {
      using (Profiler.Step("GetConnectorDescriptionAsync"))
        return await _DecoratedClient.GetConnectorDescriptionAsync(connectorPlugInId, cancellationToken).ConfigureAwait(false);
    }
  }
}

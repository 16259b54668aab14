/*
 * Adds profiling to connector operations by wrapping each call on _DecoratedClient in a
 * Profiler.Step named after the method, then awaiting the decorated call inside that step.
 * Awaiting inside the using block keeps the step open until the call finishes or throws, so the
 * timing covers the whole request. Returning the task unawaited would close the step before the
 * work ends. Both overloads of an operation record under the same step name.
 */
namespace Elmerio.Connect.Web.Client
{
  using System;
  using System.Threading;
  using System.Threading.Tasks;
  using StackExchange.Profiling;

  /// <summary>
  /// The profiled forms of the connector operations the pages start: an import of all entities, a poll for changes, switching a timing on or off and applying a schema provider.
  /// </summary>
  public partial class ProfiledConnectorClient
  {
    public async Task StartImportAllAsync(System.Guid id)
    {
      // ConfigureAwait(false) lets the step's disposal run on any thread after the call, without
      // resuming on the captured context.
      using (Profiler.Step("StartImportAllAsync"))
        await _DecoratedClient.StartImportAllAsync(id).ConfigureAwait(false);
    }

    /// <summary>
    /// The token goes to the decorated client. If the decorated call ends in cancellation or
    /// failure, the exception passes through await and the using block still closes the step.
    /// </summary>
    public async Task StartImportAllAsync(System.Guid id, CancellationToken cancellationToken)
    {
      using (Profiler.Step("StartImportAllAsync"))
        await _DecoratedClient.StartImportAllAsync(id, cancellationToken).ConfigureAwait(false);
    }

    public async Task StartPollChangesAsync(System.Guid id)
    {
      using (Profiler.Step("StartPollChangesAsync"))
        await _DecoratedClient.StartPollChangesAsync(id).ConfigureAwait(false);
    }

    public async Task StartPollChangesAsync(System.Guid id, CancellationToken cancellationToken)
    {
      using (Profiler.Step("StartPollChangesAsync"))
        await _DecoratedClient.StartPollChangesAsync(id, cancellationToken).ConfigureAwait(false);
    }

    /// <summary>
    /// The three values pass through unchanged in the same order; nothing here reads the current
    /// timing state.
    /// </summary>
    public async Task ToggleGetAllEntitiesTimingEnabledAsync(System.Guid connectorId, System.Guid timingId, bool enabled)
    {
      using (Profiler.Step("ToggleGetAllEntitiesTimingEnabledAsync"))
        await _DecoratedClient.ToggleGetAllEntitiesTimingEnabledAsync(connectorId, timingId, enabled).ConfigureAwait(false);
    }

    public async Task ToggleGetAllEntitiesTimingEnabledAsync(System.Guid connectorId, System.Guid timingId, bool enabled, CancellationToken cancellationToken)
    {
      using (Profiler.Step("ToggleGetAllEntitiesTimingEnabledAsync"))
        await _DecoratedClient.ToggleGetAllEntitiesTimingEnabledAsync(connectorId, timingId, enabled, cancellationToken).ConfigureAwait(false);
    }

    /// <summary>
    /// Same wrapper as for the get-all-entities timing, but under its own step name, so the two
    /// timing kinds are profiled separately.
    /// </summary>
    public async Task TogglePollingTimingEnabledAsync(System.Guid connectorId, System.Guid timingId, bool enabled)
    {
      using (Profiler.Step("TogglePollingTimingEnabledAsync"))
        await _DecoratedClient.TogglePollingTimingEnabledAsync(connectorId, timingId, enabled).ConfigureAwait(false);
    }

    public async Task TogglePollingTimingEnabledAsync(System.Guid connectorId, System.Guid timingId, bool enabled, CancellationToken cancellationToken)
    {
      using (Profiler.Step("TogglePollingTimingEnabledAsync"))
        await _DecoratedClient.TogglePollingTimingEnabledAsync(connectorId, timingId, enabled, cancellationToken).ConfigureAwait(false);
    }

    /// <summary>
    /// The return sits inside the using block, so the result is awaited before the step closes and
    /// the timing includes receiving the merge result.
    /// </summary>
    public async Task<Elmerio.Product.IdentityBroker.SchemaConfigurationMergeResult> SchemaProviderMergeResultAsync(System.Guid id, System.Collections.Generic.IEnumerable<string> providerName)
    {
      using (Profiler.Step("SchemaProviderMergeResultAsync"))
        return await _DecoratedClient.SchemaProviderMergeResultAsync(id, providerName).ConfigureAwait(false);
    }

    public async Task<Elmerio.Product.IdentityBroker.SchemaConfigurationMergeResult> SchemaProviderMergeResultAsync(System.Guid id, System.Collections.Generic.IEnumerable<string> providerName, CancellationToken cancellationToken)
    {
      using (Profiler.Step("SchemaProviderMergeResultAsync"))
        return await _DecoratedClient.SchemaProviderMergeResultAsync(id, providerName, cancellationToken).ConfigureAwait(false);
    }

    /// <summary>
    /// providerName and appliedFields are forwarded without enumeration, so the profiled span
    /// covers whatever work the decorated client does with them.
    /// </summary>
    public async Task ApplySchemaProviderAsync(System.Guid id, System.Collections.Generic.IEnumerable<string> providerName, System.Collections.Generic.IEnumerable<string> appliedFields)
    {
      using (Profiler.Step("ApplySchemaProviderAsync"))
        await _DecoratedClient.ApplySchemaProviderAsync(id, providerName, appliedFields).ConfigureAwait(false);
    }

    public async Task ApplySchemaProviderAsync(System.Guid id, System.Collections.Generic.IEnumerable<string> providerName, System.Collections.Generic.IEnumerable<string> appliedFields, CancellationToken cancellationToken)
    {
      using (Profiler.Step("ApplySchemaProviderAsync"))
        await _DecoratedClient.ApplySchemaProviderAsync(id, providerName, appliedFields, cancellationToken).ConfigureAwait(false);
    }
  }
}

/*
 * Exposes the API's Link operations as pairs of C# methods that each end in one call to the
 * inherited InvokeAsync. Every operation comes as a short overload that supplies
 * CancellationToken.None and a full overload that takes a token. The short one only forwards, so
 * any change in behaviour belongs in the full one. The full overload puts its arguments into a new
 * Dictionary keyed by literal parameter names and passes it, with the operation name string, to
 * InvokeAsync. It uses the generic form when the operation yields a value and the plain form when
 * it does not. The constructor fixes the controller segment to "Link"; the class keeps no state of
 * its own and needs no particular call order.
 */
namespace Elmerio.Connect.Web.Client
{
    using System = global::System;

    /// <summary>
    /// HTTP/JSON client of the Identity Broker API "Link" operations: each operation is a POST to
    /// <c>{apiAddress}/api/Link/{operation}</c> whose body holds the named arguments.
    /// </summary>
    public partial class LinkClient : ApiClientBase, ILinkClient
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LinkClient"/> class.
        /// </summary>
        /// <param name="baseUrl">The base address of the Identity Broker API.</param>
        public LinkClient(string baseUrl)
            : base(baseUrl, "Link")
        {
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<Elmerio.Product.Plus.PowerShellProvisioningTaskApiInformation> GetPowerShellProvisioningTaskAsync(System.Guid linkId, bool incoming, Elmerio.Product.Plus.ProvisioningStep step, System.Guid taskId)
        {
            // Forwards with CancellationToken.None, so a caller of this overload cannot cancel the
            // request; use the token overload when a timeout or user cancel is needed.
            return GetPowerShellProvisioningTaskAsync(linkId, incoming, step, taskId, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<Elmerio.Product.Plus.PowerShellProvisioningTaskApiInformation> GetPowerShellProvisioningTaskAsync(System.Guid linkId, bool incoming, Elmerio.Product.Plus.ProvisioningStep step, System.Guid taskId, System.Threading.CancellationToken cancellationToken)
        {
            // A provisioning task is addressed by four values together: link id, the incoming
            // flag, the step and the task id. All four go into the argument map under their own
            // keys, and the reply is read as PowerShellProvisioningTaskApiInformation through
            // InvokeAsync<T>.
            return InvokeAsync<Elmerio.Product.Plus.PowerShellProvisioningTaskApiInformation>("GetPowerShellProvisioningTask", new System.Collections.Generic.Dictionary<string, object> { { "linkId", linkId }, { "incoming", incoming }, { "step", step }, { "taskId", taskId } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<System.Guid> AddPowerShellProvisioningTaskAsync(System.Guid linkId, System.Guid previousTaskId, bool incoming, Elmerio.Product.Plus.ProvisioningStep step, Elmerio.Product.Plus.PowerShellProvisioningTaskApiInformation taskInformation)
        {
            // Only forwards, adding CancellationToken.None as the last argument.
            return AddPowerShellProvisioningTaskAsync(linkId, previousTaskId, incoming, step, taskInformation, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<System.Guid> AddPowerShellProvisioningTaskAsync(System.Guid linkId, System.Guid previousTaskId, bool incoming, Elmerio.Product.Plus.ProvisioningStep step, Elmerio.Product.Plus.PowerShellProvisioningTaskApiInformation taskInformation, System.Threading.CancellationToken cancellationToken)
        {
            // Sends previousTaskId next to the new task's settings. Among the add operations in
            // this class, this is the only one that yields a value: a Guid read through
            // InvokeAsync<Guid>. AddLink, AddManualConnection, the timing, filter, join and
            // mapping adds all use the plain InvokeAsync.
            return InvokeAsync<System.Guid>("AddPowerShellProvisioningTask", new System.Collections.Generic.Dictionary<string, object> { { "linkId", linkId }, { "previousTaskId", previousTaskId }, { "incoming", incoming }, { "step", step }, { "taskInformation", taskInformation } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task UpdatePowerShellProvisioningTaskAsync(System.Guid linkId, bool incoming, Elmerio.Product.Plus.ProvisioningStep step, System.Guid taskId, Elmerio.Product.Plus.PowerShellProvisioningTaskApiInformation taskInformation)
        {
            // Forwards with CancellationToken.None; the argument order matches the full overload
            // one for one.
            return UpdatePowerShellProvisioningTaskAsync(linkId, incoming, step, taskId, taskInformation, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task UpdatePowerShellProvisioningTaskAsync(System.Guid linkId, bool incoming, Elmerio.Product.Plus.ProvisioningStep step, System.Guid taskId, Elmerio.Product.Plus.PowerShellProvisioningTaskApiInformation taskInformation, System.Threading.CancellationToken cancellationToken)
        {
            // Uses the same four addressing keys as GetPowerShellProvisioningTask plus
            // "taskInformation". Because the operation yields no value, the plain InvokeAsync is
            // used and the Task carries no result. A null taskInformation is stored as is, since a
            // Dictionary accepts null values.
            return InvokeAsync("UpdatePowerShellProvisioningTask", new System.Collections.Generic.Dictionary<string, object> { { "linkId", linkId }, { "incoming", incoming }, { "step", step }, { "taskId", taskId }, { "taskInformation", taskInformation } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<bool> TestModeEnabledAsync()
        {
            // Has no arguments of its own, so it forwards only CancellationToken.None.
            return TestModeEnabledAsync(System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<bool> TestModeEnabledAsync(System.Threading.CancellationToken cancellationToken)
        {
            // A new, empty dictionary is passed rather than null. GetAllLinkInformation is the
            // only other operation here that does the same. The reply is read as a bool.
            return InvokeAsync<bool>("TestModeEnabled", new System.Collections.Generic.Dictionary<string, object>(), cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task ToggleTestModeAsync(bool enabled)
        {
            // Forwards the requested state with CancellationToken.None.
            return ToggleTestModeAsync(enabled, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task ToggleTestModeAsync(bool enabled, System.Threading.CancellationToken cancellationToken)
        {
            // The body carries the target value under "enabled". The client does not read the
            // current state first, so no TestModeEnabled call is needed before this one.
            return InvokeAsync("ToggleTestMode", new System.Collections.Generic.Dictionary<string, object> { { "enabled", enabled } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<System.Collections.ObjectModel.ObservableCollection<System.Guid>> GetInvalidMapsAsync(System.Guid linkId)
        {
            // Forwards with CancellationToken.None.
            return GetInvalidMapsAsync(linkId, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<System.Collections.ObjectModel.ObservableCollection<System.Guid>> GetInvalidMapsAsync(System.Guid linkId, System.Threading.CancellationToken cancellationToken)
        {
            // The result is requested as ObservableCollection<Guid>, a collection type that UI
            // bindings can observe directly. GetInvalidJoins and GetInvalidFilters have exactly
            // the same shape and differ only in the operation name string.
            return InvokeAsync<System.Collections.ObjectModel.ObservableCollection<System.Guid>>("GetInvalidMaps", new System.Collections.Generic.Dictionary<string, object> { { "linkId", linkId } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<System.Collections.ObjectModel.ObservableCollection<System.Guid>> GetInvalidJoinsAsync(System.Guid linkId)
        {
            // Forwards with CancellationToken.None.
            return GetInvalidJoinsAsync(linkId, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<System.Collections.ObjectModel.ObservableCollection<System.Guid>> GetInvalidJoinsAsync(System.Guid linkId, System.Threading.CancellationToken cancellationToken)
        {
            // Same argument map as GetInvalidMaps, a single "linkId". Only the operation name
            // changes, so a typo in this string would reach a different or missing operation while
            // still compiling.
            return InvokeAsync<System.Collections.ObjectModel.ObservableCollection<System.Guid>>("GetInvalidJoins", new System.Collections.Generic.Dictionary<string, object> { { "linkId", linkId } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<System.Collections.ObjectModel.ObservableCollection<System.Guid>> GetInvalidFiltersAsync(System.Guid linkId)
        {
            // Forwards with CancellationToken.None.
            return GetInvalidFiltersAsync(linkId, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<System.Collections.ObjectModel.ObservableCollection<System.Guid>> GetInvalidFiltersAsync(System.Guid linkId, System.Threading.CancellationToken cancellationToken)
        {
            // Third of the invalid-item queries; it sends "linkId" and reads a collection of Guids
            // like the other two.
            return InvokeAsync<System.Collections.ObjectModel.ObservableCollection<System.Guid>>("GetInvalidFilters", new System.Collections.Generic.Dictionary<string, object> { { "linkId", linkId } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task AddLinkAsync(Elmerio.Product.Plus.LinkRemotingInformation linkInformation)
        {
            // Forwards with CancellationToken.None.
            return AddLinkAsync(linkInformation, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task AddLinkAsync(Elmerio.Product.Plus.LinkRemotingInformation linkInformation, System.Threading.CancellationToken cancellationToken)
        {
            // The whole LinkRemotingInformation object goes under one key, "linkInformation", and
            // no separate id argument is sent. UpdateLink uses exactly the same map.
            return InvokeAsync("AddLink", new System.Collections.Generic.Dictionary<string, object> { { "linkInformation", linkInformation } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task DeleteLinkAsync(System.Guid linkId)
        {
            // Forwards with CancellationToken.None.
            return DeleteLinkAsync(linkId, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task DeleteLinkAsync(System.Guid linkId, System.Threading.CancellationToken cancellationToken)
        {
            // Removes a single link by its id under "linkId"; the related connections, filters and
            // so on are not touched by any separate call here.
            return InvokeAsync("DeleteLink", new System.Collections.Generic.Dictionary<string, object> { { "linkId", linkId } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task DeleteLinksForAdapterAsync(System.Guid adapterId)
        {
            // Forwards with CancellationToken.None.
            return DeleteLinksForAdapterAsync(adapterId, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task DeleteLinksForAdapterAsync(System.Guid adapterId, System.Threading.CancellationToken cancellationToken)
        {
            // Keyed by "adapterId" rather than "linkId". One adapter id selects the links, and no
            // list of link ids is built on the client side.
            return InvokeAsync("DeleteLinksForAdapter", new System.Collections.Generic.Dictionary<string, object> { { "adapterId", adapterId } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task DeleteLinksForLockerAsync(System.Guid lockerId)
        {
            // Forwards with CancellationToken.None.
            return DeleteLinksForLockerAsync(lockerId, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task DeleteLinksForLockerAsync(System.Guid lockerId, System.Threading.CancellationToken cancellationToken)
        {
            // Mirror of DeleteLinksForAdapter for the locker side, using the key "lockerId".
            return InvokeAsync("DeleteLinksForLocker", new System.Collections.Generic.Dictionary<string, object> { { "lockerId", lockerId } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task ToggleLinkEnabledAsync(System.Guid id, bool enabled)
        {
            // Forwards both arguments with CancellationToken.None.
            return ToggleLinkEnabledAsync(id, enabled, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task ToggleLinkEnabledAsync(System.Guid id, bool enabled, System.Threading.CancellationToken cancellationToken)
        {
            // Unlike most link operations, the link is sent under the key "id", not "linkId".
            // Renaming the C# parameter would not change the key, because the key is a literal
            // string.
            return InvokeAsync("ToggleLinkEnabled", new System.Collections.Generic.Dictionary<string, object> { { "id", id }, { "enabled", enabled } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task UpdateLinkAsync(Elmerio.Product.Plus.LinkRemotingInformation linkInformation)
        {
            // Forwards with CancellationToken.None.
            return UpdateLinkAsync(linkInformation, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task UpdateLinkAsync(Elmerio.Product.Plus.LinkRemotingInformation linkInformation, System.Threading.CancellationToken cancellationToken)
        {
            // Sends the same single-key map as AddLink; only the operation name differs.
            return InvokeAsync("UpdateLink", new System.Collections.Generic.Dictionary<string, object> { { "linkInformation", linkInformation } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task AddManualConnectionAsync(System.Guid linkId, System.Guid adapterEntityId, System.Guid adapterPartitionId, System.Guid lockerEntityId, System.Guid lockerPartitionId)
        {
            // Forwards all five ids with CancellationToken.None.
            return AddManualConnectionAsync(linkId, adapterEntityId, adapterPartitionId, lockerEntityId, lockerPartitionId, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task AddManualConnectionAsync(System.Guid linkId, System.Guid adapterEntityId, System.Guid adapterPartitionId, System.Guid lockerEntityId, System.Guid lockerPartitionId, System.Threading.CancellationToken cancellationToken)
        {
            // The five Guids come as the link id plus an adapter entity/partition pair and a
            // locker entity/partition pair. Since all are the same type, swapping two arguments
            // still compiles but sends the values under the wrong literal keys.
            return InvokeAsync("AddManualConnection", new System.Collections.Generic.Dictionary<string, object> { { "linkId", linkId }, { "adapterEntityId", adapterEntityId }, { "adapterPartitionId", adapterPartitionId }, { "lockerEntityId", lockerEntityId }, { "lockerPartitionId", lockerPartitionId } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task RemoveConnectionAsync(System.Guid linkId, System.Guid adapterEntityId, System.Guid adapterPartitionId, System.Guid lockerEntityId, System.Guid lockerPartitionId)
        {
            // Forwards all five ids with CancellationToken.None.
            return RemoveConnectionAsync(linkId, adapterEntityId, adapterPartitionId, lockerEntityId, lockerPartitionId, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task RemoveConnectionAsync(System.Guid linkId, System.Guid adapterEntityId, System.Guid adapterPartitionId, System.Guid lockerEntityId, System.Guid lockerPartitionId, System.Threading.CancellationToken cancellationToken)
        {
            // Uses exactly the five keys of AddManualConnection, so one connection is named the
            // same way for adding and removing.
            return InvokeAsync("RemoveConnection", new System.Collections.Generic.Dictionary<string, object> { { "linkId", linkId }, { "adapterEntityId", adapterEntityId }, { "adapterPartitionId", adapterPartitionId }, { "lockerEntityId", lockerEntityId }, { "lockerPartitionId", lockerPartitionId } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task RemoveConnectionForLockerAsync(System.Guid linkId, System.Guid lockerEntityId, System.Guid lockerPartitionId)
        {
            // Forwards with CancellationToken.None.
            return RemoveConnectionForLockerAsync(linkId, lockerEntityId, lockerPartitionId, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task RemoveConnectionForLockerAsync(System.Guid linkId, System.Guid lockerEntityId, System.Guid lockerPartitionId, System.Threading.CancellationToken cancellationToken)
        {
            // Sends only the locker-side pair with the link id; no adapter values are included in
            // the map.
            return InvokeAsync("RemoveConnectionForLocker", new System.Collections.Generic.Dictionary<string, object> { { "linkId", linkId }, { "lockerEntityId", lockerEntityId }, { "lockerPartitionId", lockerPartitionId } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task RemoveConnectionForAdapterAsync(System.Guid linkId, System.Guid adapterEntityId, System.Guid adapterPartitionId)
        {
            // Forwards with CancellationToken.None.
            return RemoveConnectionForAdapterAsync(linkId, adapterEntityId, adapterPartitionId, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task RemoveConnectionForAdapterAsync(System.Guid linkId, System.Guid adapterEntityId, System.Guid adapterPartitionId, System.Threading.CancellationToken cancellationToken)
        {
            // Adapter-side counterpart of RemoveConnectionForLocker, with the keys
            // "adapterEntityId" and "adapterPartitionId".
            return InvokeAsync("RemoveConnectionForAdapter", new System.Collections.Generic.Dictionary<string, object> { { "linkId", linkId }, { "adapterEntityId", adapterEntityId }, { "adapterPartitionId", adapterPartitionId } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<System.Collections.ObjectModel.ObservableCollection<Elmerio.Product.Plus.ConnectionRemotingInformation>> GetAllConnectionsForLinkAsync(System.Guid linkId)
        {
            // Forwards with CancellationToken.None.
            return GetAllConnectionsForLinkAsync(linkId, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<System.Collections.ObjectModel.ObservableCollection<Elmerio.Product.Plus.ConnectionRemotingInformation>> GetAllConnectionsForLinkAsync(System.Guid linkId, System.Threading.CancellationToken cancellationToken)
        {
            // Reads the reply as an ObservableCollection of ConnectionRemotingInformation;
            // GetManualConnectionsForLink uses the same argument and result types.
            return InvokeAsync<System.Collections.ObjectModel.ObservableCollection<Elmerio.Product.Plus.ConnectionRemotingInformation>>("GetAllConnectionsForLink", new System.Collections.Generic.Dictionary<string, object> { { "linkId", linkId } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<System.Collections.ObjectModel.ObservableCollection<Elmerio.Product.Plus.ConnectionRemotingInformation>> GetManualConnectionsForLinkAsync(System.Guid linkId)
        {
            // Forwards with CancellationToken.None.
            return GetManualConnectionsForLinkAsync(linkId, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<System.Collections.ObjectModel.ObservableCollection<Elmerio.Product.Plus.ConnectionRemotingInformation>> GetManualConnectionsForLinkAsync(System.Guid linkId, System.Threading.CancellationToken cancellationToken)
        {
            // Differs from GetAllConnectionsForLink only in the operation name string; the
            // argument map is the single "linkId".
            return InvokeAsync<System.Collections.ObjectModel.ObservableCollection<Elmerio.Product.Plus.ConnectionRemotingInformation>>("GetManualConnectionsForLink", new System.Collections.Generic.Dictionary<string, object> { { "linkId", linkId } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<System.Collections.ObjectModel.ObservableCollection<Elmerio.Product.Plus.LinkRemotingInformation>> GetLinksForAdapterAsync(System.Guid adapterId)
        {
            // Forwards with CancellationToken.None.
            return GetLinksForAdapterAsync(adapterId, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<System.Collections.ObjectModel.ObservableCollection<Elmerio.Product.Plus.LinkRemotingInformation>> GetLinksForAdapterAsync(System.Guid adapterId, System.Threading.CancellationToken cancellationToken)
        {
            // Looks links up by "adapterId" and reads them as full LinkRemotingInformation
            // objects, not just ids.
            return InvokeAsync<System.Collections.ObjectModel.ObservableCollection<Elmerio.Product.Plus.LinkRemotingInformation>>("GetLinksForAdapter", new System.Collections.Generic.Dictionary<string, object> { { "adapterId", adapterId } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<System.Collections.ObjectModel.ObservableCollection<Elmerio.Product.Plus.LinkRemotingInformation>> GetLinksForLockerAsync(System.Guid lockerId)
        {
            // Forwards with CancellationToken.None.
            return GetLinksForLockerAsync(lockerId, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<System.Collections.ObjectModel.ObservableCollection<Elmerio.Product.Plus.LinkRemotingInformation>> GetLinksForLockerAsync(System.Guid lockerId, System.Threading.CancellationToken cancellationToken)
        {
            // Locker-side counterpart of GetLinksForAdapter, keyed by "lockerId".
            return InvokeAsync<System.Collections.ObjectModel.ObservableCollection<Elmerio.Product.Plus.LinkRemotingInformation>>("GetLinksForLocker", new System.Collections.Generic.Dictionary<string, object> { { "lockerId", lockerId } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<Elmerio.Product.Plus.LinkRemotingInformation> GetLinkInformationAsync(System.Guid linkId)
        {
            // Forwards with CancellationToken.None.
            return GetLinkInformationAsync(linkId, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<Elmerio.Product.Plus.LinkRemotingInformation> GetLinkInformationAsync(System.Guid linkId, System.Threading.CancellationToken cancellationToken)
        {
            // Returns one LinkRemotingInformation, the same type that AddLink and UpdateLink send,
            // so a fetched object can be changed and passed back to UpdateLink.
            return InvokeAsync<Elmerio.Product.Plus.LinkRemotingInformation>("GetLinkInformation", new System.Collections.Generic.Dictionary<string, object> { { "linkId", linkId } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<System.Collections.ObjectModel.ObservableCollection<Elmerio.Product.Plus.LinkRemotingInformation>> GetAllLinkInformationAsync()
        {
            // Forwards only CancellationToken.None, since the operation takes no arguments.
            return GetAllLinkInformationAsync(System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<System.Collections.ObjectModel.ObservableCollection<Elmerio.Product.Plus.LinkRemotingInformation>> GetAllLinkInformationAsync(System.Threading.CancellationToken cancellationToken)
        {
            // Sends an empty map and reads every link as an ObservableCollection of
            // LinkRemotingInformation.
            return InvokeAsync<System.Collections.ObjectModel.ObservableCollection<Elmerio.Product.Plus.LinkRemotingInformation>>("GetAllLinkInformation", new System.Collections.Generic.Dictionary<string, object>(), cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task LinkBaselineSynchronizeAsync(System.Guid linkId)
        {
            // Forwards with CancellationToken.None.
            return LinkBaselineSynchronizeAsync(linkId, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task LinkBaselineSynchronizeAsync(System.Guid linkId, System.Threading.CancellationToken cancellationToken)
        {
            // The Task carries no result. IsBaselineSynchronizeFailingAsync is the separate call
            // in this class that yields a SyncOperationResult for a link.
            return InvokeAsync("LinkBaselineSynchronize", new System.Collections.Generic.Dictionary<string, object> { { "linkId", linkId } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task LinkChangesSynchronizeAsync(System.Guid linkId)
        {
            // Forwards with CancellationToken.None.
            return LinkChangesSynchronizeAsync(linkId, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task LinkChangesSynchronizeAsync(System.Guid linkId, System.Threading.CancellationToken cancellationToken)
        {
            // Same shape as LinkBaselineSynchronize, a single "linkId"; only the operation name
            // differs.
            return InvokeAsync("LinkChangesSynchronize", new System.Collections.Generic.Dictionary<string, object> { { "linkId", linkId } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task ClearPendingSynchronizeChangesAsync(System.Guid linkId)
        {
            // Forwards with CancellationToken.None.
            return ClearPendingSynchronizeChangesAsync(linkId, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task ClearPendingSynchronizeChangesAsync(System.Guid linkId, System.Threading.CancellationToken cancellationToken)
        {
            // Sends the link id alone; nothing about which changes to clear is chosen on the
            // client side.
            return InvokeAsync("ClearPendingSynchronizeChanges", new System.Collections.Generic.Dictionary<string, object> { { "linkId", linkId } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<System.Collections.ObjectModel.ObservableCollection<ZenmeDor.ScheduleTimingInformation>> GetBaselineSynchronizeTimingsAsync(System.Guid linkId)
        {
            // Forwards with CancellationToken.None.
            return GetBaselineSynchronizeTimingsAsync(linkId, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<System.Collections.ObjectModel.ObservableCollection<ZenmeDor.ScheduleTimingInformation>> GetBaselineSynchronizeTimingsAsync(System.Guid linkId, System.Threading.CancellationToken cancellationToken)
        {
            // Schedule timings are typed as ZenmeDor.ScheduleTimingInformation, the same type that
            // the add and update timing calls send.
            return InvokeAsync<System.Collections.ObjectModel.ObservableCollection<ZenmeDor.ScheduleTimingInformation>>("GetBaselineSynchronizeTimings", new System.Collections.Generic.Dictionary<string, object> { { "linkId", linkId } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<System.Collections.ObjectModel.ObservableCollection<System.DateTime>> GetBaselineSynchronizeNextRunAsync(System.Guid id)
        {
            // Forwards with CancellationToken.None.
            return GetBaselineSynchronizeNextRunAsync(id, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<System.Collections.ObjectModel.ObservableCollection<System.DateTime>> GetBaselineSynchronizeNextRunAsync(System.Guid id, System.Threading.CancellationToken cancellationToken)
        {
            // The link is sent under "id", not "linkId", and the result is a collection of
            // DateTime values rather than a single time.
            return InvokeAsync<System.Collections.ObjectModel.ObservableCollection<System.DateTime>>("GetBaselineSynchronizeNextRun", new System.Collections.Generic.Dictionary<string, object> { { "id", id } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<System.Collections.ObjectModel.ObservableCollection<System.DateTime>> GetChangesBaselineSpecificNextRunAsync(System.Guid id, System.Guid timingId)
        {
            // Forwards both ids with CancellationToken.None.
            return GetChangesBaselineSpecificNextRunAsync(id, timingId, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<System.Collections.ObjectModel.ObservableCollection<System.DateTime>> GetChangesBaselineSpecificNextRunAsync(System.Guid id, System.Guid timingId, System.Threading.CancellationToken cancellationToken)
        {
            // Narrows the next-run query with "timingId" alongside "id". The operation name string
            // is sent exactly as written and must match the server operation of that name.
            return InvokeAsync<System.Collections.ObjectModel.ObservableCollection<System.DateTime>>("GetChangesBaselineSpecificNextRun", new System.Collections.Generic.Dictionary<string, object> { { "id", id }, { "timingId", timingId } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task AddBaselineSynchronizeTimingAsync(System.Guid linkId, ZenmeDor.ScheduleTimingInformation timing)
        {
            // Forwards with CancellationToken.None.
            return AddBaselineSynchronizeTimingAsync(linkId, timing, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task AddBaselineSynchronizeTimingAsync(System.Guid linkId, ZenmeDor.ScheduleTimingInformation timing, System.Threading.CancellationToken cancellationToken)
        {
            // The timing object is sent whole under "timing"; no timing id is passed as a separate
            // argument.
            return InvokeAsync("AddBaselineSynchronizeTiming", new System.Collections.Generic.Dictionary<string, object> { { "linkId", linkId }, { "timing", timing } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task UpdateBaselineSynchronizeTimingAsync(System.Guid linkId, ZenmeDor.ScheduleTimingInformation timing)
        {
            // Forwards with CancellationToken.None.
            return UpdateBaselineSynchronizeTimingAsync(linkId, timing, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task UpdateBaselineSynchronizeTimingAsync(System.Guid linkId, ZenmeDor.ScheduleTimingInformation timing, System.Threading.CancellationToken cancellationToken)
        {
            // Uses the same "linkId" and "timing" keys as AddBaselineSynchronizeTiming; only the
            // operation name differs.
            return InvokeAsync("UpdateBaselineSynchronizeTiming", new System.Collections.Generic.Dictionary<string, object> { { "linkId", linkId }, { "timing", timing } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task DeleteBaselineSynchronizeTimingAsync(System.Guid linkId, System.Guid timingId)
        {
            // Forwards with CancellationToken.None.
            return DeleteBaselineSynchronizeTimingAsync(linkId, timingId, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task DeleteBaselineSynchronizeTimingAsync(System.Guid linkId, System.Guid timingId, System.Threading.CancellationToken cancellationToken)
        {
            // Deletion takes the timing's id under "timingId" instead of the whole timing object
            // used by add and update.
            return InvokeAsync("DeleteBaselineSynchronizeTiming", new System.Collections.Generic.Dictionary<string, object> { { "linkId", linkId }, { "timingId", timingId } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<Elmerio.Product.Plus.SyncOperationResult> IsBaselineSynchronizeFailingAsync(System.Guid linkId)
        {
            // Forwards with CancellationToken.None.
            return IsBaselineSynchronizeFailingAsync(linkId, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<Elmerio.Product.Plus.SyncOperationResult> IsBaselineSynchronizeFailingAsync(System.Guid linkId, System.Threading.CancellationToken cancellationToken)
        {
            // Despite the Is prefix, the reply is read as a SyncOperationResult, not a bool.
            return InvokeAsync<Elmerio.Product.Plus.SyncOperationResult>("IsBaselineSynchronizeFailing", new System.Collections.Generic.Dictionary<string, object> { { "linkId", linkId } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<System.Collections.ObjectModel.ObservableCollection<ZenmeDor.ScheduleTimingInformation>> GetChangesSynchronizeTimingsAsync(System.Guid linkId)
        {
            // Forwards with CancellationToken.None.
            return GetChangesSynchronizeTimingsAsync(linkId, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<System.Collections.ObjectModel.ObservableCollection<ZenmeDor.ScheduleTimingInformation>> GetChangesSynchronizeTimingsAsync(System.Guid linkId, System.Threading.CancellationToken cancellationToken)
        {
            // Changes-synchronize counterpart of GetBaselineSynchronizeTimings, with the same
            // argument and result types.
            return InvokeAsync<System.Collections.ObjectModel.ObservableCollection<ZenmeDor.ScheduleTimingInformation>>("GetChangesSynchronizeTimings", new System.Collections.Generic.Dictionary<string, object> { { "linkId", linkId } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<System.Collections.ObjectModel.ObservableCollection<System.DateTime>> GetChangesSynchronizeNextRunAsync(System.Guid id)
        {
            // Forwards with CancellationToken.None.
            return GetChangesSynchronizeNextRunAsync(id, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<System.Collections.ObjectModel.ObservableCollection<System.DateTime>> GetChangesSynchronizeNextRunAsync(System.Guid id, System.Threading.CancellationToken cancellationToken)
        {
            // Like the baseline version, this sends the link under "id" and reads a collection of
            // DateTime values.
            return InvokeAsync<System.Collections.ObjectModel.ObservableCollection<System.DateTime>>("GetChangesSynchronizeNextRun", new System.Collections.Generic.Dictionary<string, object> { { "id", id } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<System.Collections.ObjectModel.ObservableCollection<System.DateTime>> GetChangesSynchronizeSpecificNextRunAsync(System.Guid id, System.Guid timingId)
        {
            // Forwards both ids with CancellationToken.None.
            return GetChangesSynchronizeSpecificNextRunAsync(id, timingId, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<System.Collections.ObjectModel.ObservableCollection<System.DateTime>> GetChangesSynchronizeSpecificNextRunAsync(System.Guid id, System.Guid timingId, System.Threading.CancellationToken cancellationToken)
        {
            // Sends "id" and "timingId", matching GetChangesBaselineSpecificNextRun in shape but
            // with a different operation name.
            return InvokeAsync<System.Collections.ObjectModel.ObservableCollection<System.DateTime>>("GetChangesSynchronizeSpecificNextRun", new System.Collections.Generic.Dictionary<string, object> { { "id", id }, { "timingId", timingId } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task AddChangesSynchronizeTimingAsync(System.Guid linkId, ZenmeDor.ScheduleTimingInformation timing)
        {
            // Forwards with CancellationToken.None.
            return AddChangesSynchronizeTimingAsync(linkId, timing, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task AddChangesSynchronizeTimingAsync(System.Guid linkId, ZenmeDor.ScheduleTimingInformation timing, System.Threading.CancellationToken cancellationToken)
        {
            // Same map as AddBaselineSynchronizeTiming, sent to the changes-synchronize operation.
            return InvokeAsync("AddChangesSynchronizeTiming", new System.Collections.Generic.Dictionary<string, object> { { "linkId", linkId }, { "timing", timing } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task UpdateChangesSynchronizeTimingAsync(System.Guid linkId, ZenmeDor.ScheduleTimingInformation timing)
        {
            // Forwards with CancellationToken.None.
            return UpdateChangesSynchronizeTimingAsync(linkId, timing, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task UpdateChangesSynchronizeTimingAsync(System.Guid linkId, ZenmeDor.ScheduleTimingInformation timing, System.Threading.CancellationToken cancellationToken)
        {
            // Keys "linkId" and "timing", as in the add call.
            return InvokeAsync("UpdateChangesSynchronizeTiming", new System.Collections.Generic.Dictionary<string, object> { { "linkId", linkId }, { "timing", timing } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task DeleteChangesSynchronizeTimingAsync(System.Guid linkId, System.Guid timingId)
        {
            // Forwards with CancellationToken.None.
            return DeleteChangesSynchronizeTimingAsync(linkId, timingId, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task DeleteChangesSynchronizeTimingAsync(System.Guid linkId, System.Guid timingId, System.Threading.CancellationToken cancellationToken)
        {
            // Sends only the ids, as DeleteBaselineSynchronizeTiming does.
            return InvokeAsync("DeleteChangesSynchronizeTiming", new System.Collections.Generic.Dictionary<string, object> { { "linkId", linkId }, { "timingId", timingId } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<Elmerio.Product.Plus.SyncOperationResult> IsChangesSynchronizeFailingAsync(System.Guid linkId)
        {
            // Forwards with CancellationToken.None.
            return IsChangesSynchronizeFailingAsync(linkId, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<Elmerio.Product.Plus.SyncOperationResult> IsChangesSynchronizeFailingAsync(System.Guid linkId, System.Threading.CancellationToken cancellationToken)
        {
            // Reads a SyncOperationResult for the changes side of the link.
            return InvokeAsync<Elmerio.Product.Plus.SyncOperationResult>("IsChangesSynchronizeFailing", new System.Collections.Generic.Dictionary<string, object> { { "linkId", linkId } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<System.Collections.ObjectModel.ObservableCollection<Elmerio.Product.Plus.ChangeInformation>> GetIncomingChangesAsync(System.Guid linkId)
        {
            // Forwards with CancellationToken.None.
            return GetIncomingChangesAsync(linkId, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<System.Collections.ObjectModel.ObservableCollection<Elmerio.Product.Plus.ChangeInformation>> GetIncomingChangesAsync(System.Guid linkId, System.Threading.CancellationToken cancellationToken)
        {
            // Reads the pending incoming changes as ChangeInformation items; GetOutgoingChanges
            // uses the same types.
            return InvokeAsync<System.Collections.ObjectModel.ObservableCollection<Elmerio.Product.Plus.ChangeInformation>>("GetIncomingChanges", new System.Collections.Generic.Dictionary<string, object> { { "linkId", linkId } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<System.Collections.ObjectModel.ObservableCollection<Elmerio.Product.Plus.ChangeInformation>> GetOutgoingChangesAsync(System.Guid linkId)
        {
            // Forwards with CancellationToken.None.
            return GetOutgoingChangesAsync(linkId, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<System.Collections.ObjectModel.ObservableCollection<Elmerio.Product.Plus.ChangeInformation>> GetOutgoingChangesAsync(System.Guid linkId, System.Threading.CancellationToken cancellationToken)
        {
            // Differs from GetIncomingChanges only in the operation name string.
            return InvokeAsync<System.Collections.ObjectModel.ObservableCollection<Elmerio.Product.Plus.ChangeInformation>>("GetOutgoingChanges", new System.Collections.Generic.Dictionary<string, object> { { "linkId", linkId } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task AddIncomingFilterAsync(System.Guid linkId, Elmerio.Product.Plus.FilterRemotingInformation filter)
        {
            // Forwards with CancellationToken.None.
            return AddIncomingFilterAsync(linkId, filter, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task AddIncomingFilterAsync(System.Guid linkId, Elmerio.Product.Plus.FilterRemotingInformation filter, System.Threading.CancellationToken cancellationToken)
        {
            // The filter goes whole under "filter" with the link id. Incoming and outgoing filters
            // use separate operation names but the same FilterRemotingInformation type.
            return InvokeAsync("AddIncomingFilter", new System.Collections.Generic.Dictionary<string, object> { { "linkId", linkId }, { "filter", filter } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task UpdateIncomingFilterAsync(System.Guid linkId, Elmerio.Product.Plus.FilterRemotingInformation filter)
        {
            // Forwards with CancellationToken.None.
            return UpdateIncomingFilterAsync(linkId, filter, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task UpdateIncomingFilterAsync(System.Guid linkId, Elmerio.Product.Plus.FilterRemotingInformation filter, System.Threading.CancellationToken cancellationToken)
        {
            // Sends the same two keys as AddIncomingFilter.
            return InvokeAsync("UpdateIncomingFilter", new System.Collections.Generic.Dictionary<string, object> { { "linkId", linkId }, { "filter", filter } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task DeleteIncomingFilterAsync(System.Guid linkId, System.Guid filterId)
        {
            // Forwards with CancellationToken.None.
            return DeleteIncomingFilterAsync(linkId, filterId, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task DeleteIncomingFilterAsync(System.Guid linkId, System.Guid filterId, System.Threading.CancellationToken cancellationToken)
        {
            // Removes one filter by its id under "filterId".
            return InvokeAsync("DeleteIncomingFilter", new System.Collections.Generic.Dictionary<string, object> { { "linkId", linkId }, { "filterId", filterId } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task DeleteIncomingFiltersAsync(System.Guid linkId, System.Collections.Generic.IEnumerable<System.Guid> filterIds)
        {
            // Forwards with CancellationToken.None.
            return DeleteIncomingFiltersAsync(linkId, filterIds, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task DeleteIncomingFiltersAsync(System.Guid linkId, System.Collections.Generic.IEnumerable<System.Guid> filterIds, System.Threading.CancellationToken cancellationToken)
        {
            // The sequence is placed in the map as the same reference it was given; this method
            // does not enumerate or copy it. A deferred query therefore has not run when the
            // method returns. The key is the plural "filterIds", unlike the single-delete
            // "filterId".
            return InvokeAsync("DeleteIncomingFilters", new System.Collections.Generic.Dictionary<string, object> { { "linkId", linkId }, { "filterIds", filterIds } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<System.Collections.ObjectModel.ObservableCollection<Elmerio.Product.Plus.FilterRemotingInformation>> GetIncomingFiltersAsync(System.Guid linkId)
        {
            // Forwards with CancellationToken.None.
            return GetIncomingFiltersAsync(linkId, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<System.Collections.ObjectModel.ObservableCollection<Elmerio.Product.Plus.FilterRemotingInformation>> GetIncomingFiltersAsync(System.Guid linkId, System.Threading.CancellationToken cancellationToken)
        {
            // Reads the link's incoming filters as FilterRemotingInformation items, the type that
            // add and update send.
            return InvokeAsync<System.Collections.ObjectModel.ObservableCollection<Elmerio.Product.Plus.FilterRemotingInformation>>("GetIncomingFilters", new System.Collections.Generic.Dictionary<string, object> { { "linkId", linkId } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task AddOutgoingFilterAsync(System.Guid linkId, Elmerio.Product.Plus.FilterRemotingInformation filter)
        {
            // Forwards with CancellationToken.None.
            return AddOutgoingFilterAsync(linkId, filter, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task AddOutgoingFilterAsync(System.Guid linkId, Elmerio.Product.Plus.FilterRemotingInformation filter, System.Threading.CancellationToken cancellationToken)
        {
            // Outgoing counterpart of AddIncomingFilter, with the same two keys.
            return InvokeAsync("AddOutgoingFilter", new System.Collections.Generic.Dictionary<string, object> { { "linkId", linkId }, { "filter", filter } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task UpdateOutgoingFilterAsync(System.Guid linkId, Elmerio.Product.Plus.FilterRemotingInformation filter)
        {
            // Forwards with CancellationToken.None.
            return UpdateOutgoingFilterAsync(linkId, filter, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task UpdateOutgoingFilterAsync(System.Guid linkId, Elmerio.Product.Plus.FilterRemotingInformation filter, System.Threading.CancellationToken cancellationToken)
        {
            // Same map as AddOutgoingFilter under a different operation name.
            return InvokeAsync("UpdateOutgoingFilter", new System.Collections.Generic.Dictionary<string, object> { { "linkId", linkId }, { "filter", filter } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task DeleteOutgoingFilterAsync(System.Guid linkId, System.Guid filterId)
        {
            // Forwards with CancellationToken.None.
            return DeleteOutgoingFilterAsync(linkId, filterId, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task DeleteOutgoingFilterAsync(System.Guid linkId, System.Guid filterId, System.Threading.CancellationToken cancellationToken)
        {
            // Sends the single id under "filterId".
            return InvokeAsync("DeleteOutgoingFilter", new System.Collections.Generic.Dictionary<string, object> { { "linkId", linkId }, { "filterId", filterId } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task DeleteOutgoingFiltersAsync(System.Guid linkId, System.Collections.Generic.IEnumerable<System.Guid> filterIds)
        {
            // Forwards with CancellationToken.None.
            return DeleteOutgoingFiltersAsync(linkId, filterIds, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task DeleteOutgoingFiltersAsync(System.Guid linkId, System.Collections.Generic.IEnumerable<System.Guid> filterIds, System.Threading.CancellationToken cancellationToken)
        {
            // As with DeleteIncomingFilters, the sequence goes into the map without being
            // enumerated here.
            return InvokeAsync("DeleteOutgoingFilters", new System.Collections.Generic.Dictionary<string, object> { { "linkId", linkId }, { "filterIds", filterIds } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<System.Collections.ObjectModel.ObservableCollection<Elmerio.Product.Plus.FilterRemotingInformation>> GetOutgoingFiltersAsync(System.Guid linkId)
        {
            // Forwards with CancellationToken.None.
            return GetOutgoingFiltersAsync(linkId, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<System.Collections.ObjectModel.ObservableCollection<Elmerio.Product.Plus.FilterRemotingInformation>> GetOutgoingFiltersAsync(System.Guid linkId, System.Threading.CancellationToken cancellationToken)
        {
            // Reads outgoing filters with the same element type as the incoming list.
            return InvokeAsync<System.Collections.ObjectModel.ObservableCollection<Elmerio.Product.Plus.FilterRemotingInformation>>("GetOutgoingFilters", new System.Collections.Generic.Dictionary<string, object> { { "linkId", linkId } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task AddJoinAsync(System.Guid linkId, Elmerio.Product.Plus.JoinRemotingInformation join)
        {
            // Forwards with CancellationToken.None.
            return AddJoinAsync(linkId, join, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task AddJoinAsync(System.Guid linkId, Elmerio.Product.Plus.JoinRemotingInformation join, System.Threading.CancellationToken cancellationToken)
        {
            // The join object goes whole under "join"; the key is a literal, so renaming the C#
            // parameter would not change it.
            return InvokeAsync("AddJoin", new System.Collections.Generic.Dictionary<string, object> { { "linkId", linkId }, { "join", join } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task UpdateJoinAsync(System.Guid linkId, Elmerio.Product.Plus.JoinRemotingInformation join)
        {
            // Forwards with CancellationToken.None.
            return UpdateJoinAsync(linkId, join, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task UpdateJoinAsync(System.Guid linkId, Elmerio.Product.Plus.JoinRemotingInformation join, System.Threading.CancellationToken cancellationToken)
        {
            // Sends the same "linkId" and "join" keys as AddJoin.
            return InvokeAsync("UpdateJoin", new System.Collections.Generic.Dictionary<string, object> { { "linkId", linkId }, { "join", join } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task DeleteJoinAsync(System.Guid linkId, System.Guid joinId)
        {
            // Forwards with CancellationToken.None.
            return DeleteJoinAsync(linkId, joinId, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task DeleteJoinAsync(System.Guid linkId, System.Guid joinId, System.Threading.CancellationToken cancellationToken)
        {
            // Removes one join by the id under "joinId".
            return InvokeAsync("DeleteJoin", new System.Collections.Generic.Dictionary<string, object> { { "linkId", linkId }, { "joinId", joinId } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task DeleteJoinsAsync(System.Guid linkId, System.Collections.Generic.IEnumerable<System.Guid> joinIds)
        {
            // Forwards with CancellationToken.None.
            return DeleteJoinsAsync(linkId, joinIds, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task DeleteJoinsAsync(System.Guid linkId, System.Collections.Generic.IEnumerable<System.Guid> joinIds, System.Threading.CancellationToken cancellationToken)
        {
            // The joinIds sequence is passed on as given and is not enumerated by this method.
            return InvokeAsync("DeleteJoins", new System.Collections.Generic.Dictionary<string, object> { { "linkId", linkId }, { "joinIds", joinIds } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<System.Collections.ObjectModel.ObservableCollection<Elmerio.Product.Plus.JoinRemotingInformation>> GetJoinsAsync(System.Guid linkId)
        {
            // Forwards with CancellationToken.None.
            return GetJoinsAsync(linkId, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<System.Collections.ObjectModel.ObservableCollection<Elmerio.Product.Plus.JoinRemotingInformation>> GetJoinsAsync(System.Guid linkId, System.Threading.CancellationToken cancellationToken)
        {
            // Reads joins as JoinRemotingInformation, the type AddJoin and UpdateJoin send.
            return InvokeAsync<System.Collections.ObjectModel.ObservableCollection<Elmerio.Product.Plus.JoinRemotingInformation>>("GetJoins", new System.Collections.Generic.Dictionary<string, object> { { "linkId", linkId } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task AddMappingAsync(System.Guid linkId, Elmerio.Product.Plus.MappingRemotingInformation mapping)
        {
            // Forwards with CancellationToken.None.
            return AddMappingAsync(linkId, mapping, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task AddMappingAsync(System.Guid linkId, Elmerio.Product.Plus.MappingRemotingInformation mapping, System.Threading.CancellationToken cancellationToken)
        {
            // The mapping goes whole under "mapping" together with the link id.
            return InvokeAsync("AddMapping", new System.Collections.Generic.Dictionary<string, object> { { "linkId", linkId }, { "mapping", mapping } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task UpdateMappingAsync(System.Guid linkId, Elmerio.Product.Plus.MappingRemotingInformation mapping)
        {
            // Forwards with CancellationToken.None.
            return UpdateMappingAsync(linkId, mapping, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task UpdateMappingAsync(System.Guid linkId, Elmerio.Product.Plus.MappingRemotingInformation mapping, System.Threading.CancellationToken cancellationToken)
        {
            // Same keys as AddMapping, sent to UpdateMapping.
            return InvokeAsync("UpdateMapping", new System.Collections.Generic.Dictionary<string, object> { { "linkId", linkId }, { "mapping", mapping } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task DeleteMappingAsync(System.Guid linkId, System.Guid mappingId)
        {
            // Forwards with CancellationToken.None.
            return DeleteMappingAsync(linkId, mappingId, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task DeleteMappingAsync(System.Guid linkId, System.Guid mappingId, System.Threading.CancellationToken cancellationToken)
        {
            // Removes one mapping by the id under "mappingId".
            return InvokeAsync("DeleteMapping", new System.Collections.Generic.Dictionary<string, object> { { "linkId", linkId }, { "mappingId", mappingId } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task DeleteMappingsAsync(System.Guid linkId, System.Collections.Generic.IEnumerable<System.Guid> mappingIds)
        {
            // Forwards with CancellationToken.None.
            return DeleteMappingsAsync(linkId, mappingIds, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task DeleteMappingsAsync(System.Guid linkId, System.Collections.Generic.IEnumerable<System.Guid> mappingIds, System.Threading.CancellationToken cancellationToken)
        {
            // The mappingIds sequence is stored in the map without being enumerated or copied
            // here.
            return InvokeAsync("DeleteMappings", new System.Collections.Generic.Dictionary<string, object> { { "linkId", linkId }, { "mappingIds", mappingIds } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<System.Collections.ObjectModel.ObservableCollection<Elmerio.Product.Plus.MappingRemotingInformation>> GetMappingsAsync(System.Guid linkId)
        {
            // Forwards with CancellationToken.None.
            return GetMappingsAsync(linkId, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<System.Collections.ObjectModel.ObservableCollection<Elmerio.Product.Plus.MappingRemotingInformation>> GetMappingsAsync(System.Guid linkId, System.Threading.CancellationToken cancellationToken)
        {
            // Reads mappings as MappingRemotingInformation, the same element type that
            // SaveMappings takes.
            return InvokeAsync<System.Collections.ObjectModel.ObservableCollection<Elmerio.Product.Plus.MappingRemotingInformation>>("GetMappings", new System.Collections.Generic.Dictionary<string, object> { { "linkId", linkId } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task SaveMappingsAsync(System.Guid linkId, System.Collections.Generic.IEnumerable<Elmerio.Product.Plus.MappingRemotingInformation> mappings)
        {
            // Forwards with CancellationToken.None.
            return SaveMappingsAsync(linkId, mappings, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task SaveMappingsAsync(System.Guid linkId, System.Collections.Generic.IEnumerable<Elmerio.Product.Plus.MappingRemotingInformation> mappings, System.Threading.CancellationToken cancellationToken)
        {
            // Sends a whole sequence of mapping objects under "mappings" in one request, unlike
            // AddMapping and UpdateMapping, which carry one mapping each.
            return InvokeAsync("SaveMappings", new System.Collections.Generic.Dictionary<string, object> { { "linkId", linkId }, { "mappings", mappings } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<Elmerio.Product.Plus.PriorityRemotingInformation> GetPartitionPriorityAsync(System.Guid partitionId)
        {
            // Forwards with CancellationToken.None.
            return GetPartitionPriorityAsync(partitionId, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<Elmerio.Product.Plus.PriorityRemotingInformation> GetPartitionPriorityAsync(System.Guid partitionId, System.Threading.CancellationToken cancellationToken)
        {
            // Keyed by "partitionId", not by a link id; the reply is the
            // PriorityRemotingInformation type that SetPartitionPriority sends back.
            return InvokeAsync<Elmerio.Product.Plus.PriorityRemotingInformation>("GetPartitionPriority", new System.Collections.Generic.Dictionary<string, object> { { "partitionId", partitionId } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<Elmerio.Product.Plus.ProvisioningRemotingInformation> GetProvisioningInformationAsync(System.Guid linkId)
        {
            // Forwards with CancellationToken.None.
            return GetProvisioningInformationAsync(linkId, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<Elmerio.Product.Plus.ProvisioningRemotingInformation> GetProvisioningInformationAsync(System.Guid linkId, System.Threading.CancellationToken cancellationToken)
        {
            // Reads the provisioning settings of one link as a single
            // ProvisioningRemotingInformation.
            return InvokeAsync<Elmerio.Product.Plus.ProvisioningRemotingInformation>("GetProvisioningInformation", new System.Collections.Generic.Dictionary<string, object> { { "linkId", linkId } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<System.Collections.ObjectModel.ObservableCollection<Elmerio.Product.Plus.BasicProvisioningTaskInformation>> GetAllProvisioningTaskInformationAsync(System.Guid linkId, bool incoming, Elmerio.Product.Plus.ProvisioningStep step)
        {
            // Forwards with CancellationToken.None.
            return GetAllProvisioningTaskInformationAsync(linkId, incoming, step, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<System.Collections.ObjectModel.ObservableCollection<Elmerio.Product.Plus.BasicProvisioningTaskInformation>> GetAllProvisioningTaskInformationAsync(System.Guid linkId, bool incoming, Elmerio.Product.Plus.ProvisioningStep step, System.Threading.CancellationToken cancellationToken)
        {
            // Lists tasks for one link, direction and step, reading
            // BasicProvisioningTaskInformation items. Unlike the single-task calls, it sends no
            // "taskId".
            return InvokeAsync<System.Collections.ObjectModel.ObservableCollection<Elmerio.Product.Plus.BasicProvisioningTaskInformation>>("GetAllProvisioningTaskInformation", new System.Collections.Generic.Dictionary<string, object> { { "linkId", linkId }, { "incoming", incoming }, { "step", step } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task SetProvisioningStatusAsync(System.Guid linkId, bool incoming, bool provisioning, bool enabled)
        {
            // Forwards the three flags with CancellationToken.None.
            return SetProvisioningStatusAsync(linkId, incoming, provisioning, enabled, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task SetProvisioningStatusAsync(System.Guid linkId, bool incoming, bool provisioning, bool enabled, System.Threading.CancellationToken cancellationToken)
        {
            // Three bool arguments sit side by side, so a swapped "provisioning" and "enabled"
            // still compiles. Each value is sent under its own literal key.
            return InvokeAsync("SetProvisioningStatus", new System.Collections.Generic.Dictionary<string, object> { { "linkId", linkId }, { "incoming", incoming }, { "provisioning", provisioning }, { "enabled", enabled } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<Elmerio.Product.Plus.BasicProvisioningTaskInformation> GetProvisioningTaskInformationAsync(System.Guid linkId, bool incoming, Elmerio.Product.Plus.ProvisioningStep step, System.Guid taskId)
        {
            // Forwards with CancellationToken.None.
            return GetProvisioningTaskInformationAsync(linkId, incoming, step, taskId, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<Elmerio.Product.Plus.BasicProvisioningTaskInformation> GetProvisioningTaskInformationAsync(System.Guid linkId, bool incoming, Elmerio.Product.Plus.ProvisioningStep step, System.Guid taskId, System.Threading.CancellationToken cancellationToken)
        {
            // Uses the same four addressing keys as GetPowerShellProvisioningTask but reads the
            // result as BasicProvisioningTaskInformation.
            return InvokeAsync<Elmerio.Product.Plus.BasicProvisioningTaskInformation>("GetProvisioningTaskInformation", new System.Collections.Generic.Dictionary<string, object> { { "linkId", linkId }, { "incoming", incoming }, { "step", step }, { "taskId", taskId } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task DeleteProvisioningTaskAsync(System.Guid linkId, bool incoming, Elmerio.Product.Plus.ProvisioningStep step, System.Guid taskId)
        {
            // Forwards with CancellationToken.None.
            return DeleteProvisioningTaskAsync(linkId, incoming, step, taskId, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task DeleteProvisioningTaskAsync(System.Guid linkId, bool incoming, Elmerio.Product.Plus.ProvisioningStep step, System.Guid taskId, System.Threading.CancellationToken cancellationToken)
        {
            // Deletes the task named by the four addressing keys; the Task carries no result.
            return InvokeAsync("DeleteProvisioningTask", new System.Collections.Generic.Dictionary<string, object> { { "linkId", linkId }, { "incoming", incoming }, { "step", step }, { "taskId", taskId } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task MoveProvisioningTaskUpAsync(System.Guid linkId, bool incoming, Elmerio.Product.Plus.ProvisioningStep step, System.Guid taskId)
        {
            // Forwards with CancellationToken.None.
            return MoveProvisioningTaskUpAsync(linkId, incoming, step, taskId, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task MoveProvisioningTaskUpAsync(System.Guid linkId, bool incoming, Elmerio.Product.Plus.ProvisioningStep step, System.Guid taskId, System.Threading.CancellationToken cancellationToken)
        {
            // The map carries no target position, only the task's four addressing keys.
            // MoveProvisioningTaskDown sends an identical map under a different operation name.
            return InvokeAsync("MoveProvisioningTaskUp", new System.Collections.Generic.Dictionary<string, object> { { "linkId", linkId }, { "incoming", incoming }, { "step", step }, { "taskId", taskId } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task MoveProvisioningTaskDownAsync(System.Guid linkId, bool incoming, Elmerio.Product.Plus.ProvisioningStep step, System.Guid taskId)
        {
            // Forwards with CancellationToken.None.
            return MoveProvisioningTaskDownAsync(linkId, incoming, step, taskId, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task MoveProvisioningTaskDownAsync(System.Guid linkId, bool incoming, Elmerio.Product.Plus.ProvisioningStep step, System.Guid taskId, System.Threading.CancellationToken cancellationToken)
        {
            // Same map as MoveProvisioningTaskUp, sent to MoveProvisioningTaskDown.
            return InvokeAsync("MoveProvisioningTaskDown", new System.Collections.Generic.Dictionary<string, object> { { "linkId", linkId }, { "incoming", incoming }, { "step", step }, { "taskId", taskId } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task SetPartitionFieldPriorityAsync(System.Guid partitionId, string field, System.Collections.Generic.IEnumerable<System.Guid> priorities)
        {
            // Forwards with CancellationToken.None.
            return SetPartitionFieldPriorityAsync(partitionId, field, priorities, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task SetPartitionFieldPriorityAsync(System.Guid partitionId, string field, System.Collections.Generic.IEnumerable<System.Guid> priorities, System.Threading.CancellationToken cancellationToken)
        {
            // Sends one field name as a string plus a sequence of Guids under "priorities". The
            // sequence is placed in the map as given and is not enumerated here.
            return InvokeAsync("SetPartitionFieldPriority", new System.Collections.Generic.Dictionary<string, object> { { "partitionId", partitionId }, { "field", field }, { "priorities", priorities } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task SetPartitionPriorityAsync(Elmerio.Product.Plus.PriorityRemotingInformation priorityConfiguration)
        {
            // Forwards with CancellationToken.None.
            return SetPartitionPriorityAsync(priorityConfiguration, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task SetPartitionPriorityAsync(Elmerio.Product.Plus.PriorityRemotingInformation priorityConfiguration, System.Threading.CancellationToken cancellationToken)
        {
            // The whole configuration object goes under "priorityConfiguration", the only key in
            // the map.
            return InvokeAsync("SetPartitionPriority", new System.Collections.Generic.Dictionary<string, object> { { "priorityConfiguration", priorityConfiguration } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<Elmerio.Product.Plus.PriorityFieldRemotingInformation> GetPartitionFieldPriorityAsync(System.Guid partitionId, System.Collections.Generic.IEnumerable<string> field)
        {
            // Forwards with CancellationToken.None.
            return GetPartitionFieldPriorityAsync(partitionId, field, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<Elmerio.Product.Plus.PriorityFieldRemotingInformation> GetPartitionFieldPriorityAsync(System.Guid partitionId, System.Collections.Generic.IEnumerable<string> field, System.Threading.CancellationToken cancellationToken)
        {
            // Here "field" holds a sequence of strings, while SetPartitionFieldPriority sends a
            // single string under the same key. Callers must pass the matching type for each
            // operation.
            return InvokeAsync<Elmerio.Product.Plus.PriorityFieldRemotingInformation>("GetPartitionFieldPriority", new System.Collections.Generic.Dictionary<string, object> { { "partitionId", partitionId }, { "field", field } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<System.Collections.ObjectModel.ObservableCollection<Elmerio.Product.Plus.LinkRemotingInformation>> GetLinksWithMappingOperatorTypeAsync(System.Type type)
        {
            // Forwards with CancellationToken.None.
            return GetLinksWithMappingOperatorTypeAsync(type, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<System.Collections.ObjectModel.ObservableCollection<Elmerio.Product.Plus.LinkRemotingInformation>> GetLinksWithMappingOperatorTypeAsync(System.Type type, System.Threading.CancellationToken cancellationToken)
        {
            // Places a System.Type object in the argument map as is. The links are read back as
            // LinkRemotingInformation items.
            return InvokeAsync<System.Collections.ObjectModel.ObservableCollection<Elmerio.Product.Plus.LinkRemotingInformation>>("GetLinksWithMappingOperatorType", new System.Collections.Generic.Dictionary<string, object> { { "type", type } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<FileResponse> GetLinkImageAsync(System.Guid linkId)
        {
            // Forwards with CancellationToken.None.
            return GetLinkImageAsync(linkId, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<FileResponse> GetLinkImageAsync(System.Guid linkId, System.Threading.CancellationToken cancellationToken)
        {
            // Asks InvokeAsync for a FileResponse rather than a deserialized model, because the
            // result is an image.
            return InvokeAsync<FileResponse>("GetLinkImage", new System.Collections.Generic.Dictionary<string, object> { { "linkId", linkId } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task ToggleBaselineTimingEnabledAsync(System.Guid linkId, System.Guid timingId, bool enabled)
        {
            // Forwards with CancellationToken.None.
            return ToggleBaselineTimingEnabledAsync(linkId, timingId, enabled, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task ToggleBaselineTimingEnabledAsync(System.Guid linkId, System.Guid timingId, bool enabled, System.Threading.CancellationToken cancellationToken)
        {
            // Names the timing by "linkId" and "timingId" and sends the target state under
            // "enabled", so no timing object is needed.
            return InvokeAsync("ToggleBaselineTimingEnabled", new System.Collections.Generic.Dictionary<string, object> { { "linkId", linkId }, { "timingId", timingId }, { "enabled", enabled } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task ToggleChangePollingTimingEnabledAsync(System.Guid linkId, System.Guid timingId, bool enabled)
        {
            // Forwards with CancellationToken.None.
            return ToggleChangePollingTimingEnabledAsync(linkId, timingId, enabled, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task ToggleChangePollingTimingEnabledAsync(System.Guid linkId, System.Guid timingId, bool enabled, System.Threading.CancellationToken cancellationToken)
        {
            // Same three keys as ToggleBaselineTimingEnabled, sent to the change-polling
            // operation.
            return InvokeAsync("ToggleChangePollingTimingEnabled", new System.Collections.Generic.Dictionary<string, object> { { "linkId", linkId }, { "timingId", timingId }, { "enabled", enabled } }, cancellationToken);
        }
    }
}

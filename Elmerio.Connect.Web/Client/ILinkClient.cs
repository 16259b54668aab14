
namespace Elmerio.Connect.Web.Client
{
    using System = global::System;

    [System.CodeDom.Compiler.GeneratedCode("NSwag", "11.15.4.0 (NJsonSchema v9.10.29.0 (Newtonsoft.Json v9.0.0.0))")]
    public interface ILinkClient
    {
        System.Threading.Tasks.Task<Elmerio.Product.Plus.PowerShellProvisioningTaskApiInformation> GetPowerShellProvisioningTaskAsync(System.Guid linkId, bool incoming, Elmerio.Product.Plus.ProvisioningStep step, System.Guid taskId);

        System.Threading.Tasks.Task<Elmerio.Product.Plus.PowerShellProvisioningTaskApiInformation> GetPowerShellProvisioningTaskAsync(System.Guid linkId, bool incoming, Elmerio.Product.Plus.ProvisioningStep step, System.Guid taskId, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<System.Guid> AddPowerShellProvisioningTaskAsync(System.Guid linkId, System.Guid previousTaskId, bool incoming, Elmerio.Product.Plus.ProvisioningStep step, Elmerio.Product.Plus.PowerShellProvisioningTaskApiInformation taskInformation);

        System.Threading.Tasks.Task<System.Guid> AddPowerShellProvisioningTaskAsync(System.Guid linkId, System.Guid previousTaskId, bool incoming, Elmerio.Product.Plus.ProvisioningStep step, Elmerio.Product.Plus.PowerShellProvisioningTaskApiInformation taskInformation, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task UpdatePowerShellProvisioningTaskAsync(System.Guid linkId, bool incoming, Elmerio.Product.Plus.ProvisioningStep step, System.Guid taskId, Elmerio.Product.Plus.PowerShellProvisioningTaskApiInformation taskInformation);

        System.Threading.Tasks.Task UpdatePowerShellProvisioningTaskAsync(System.Guid linkId, bool incoming, Elmerio.Product.Plus.ProvisioningStep step, System.Guid taskId, Elmerio.Product.Plus.PowerShellProvisioningTaskApiInformation taskInformation, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<bool> TestModeEnabledAsync();

        System.Threading.Tasks.Task<bool> TestModeEnabledAsync(System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task ToggleTestModeAsync(bool enabled);

        System.Threading.Tasks.Task ToggleTestModeAsync(bool enabled, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<System.Collections.ObjectModel.ObservableCollection<System.Guid>> GetInvalidMapsAsync(System.Guid linkId);

        System.Threading.Tasks.Task<System.Collections.ObjectModel.ObservableCollection<System.Guid>> GetInvalidMapsAsync(System.Guid linkId, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<System.Collections.ObjectModel.ObservableCollection<System.Guid>> GetInvalidJoinsAsync(System.Guid linkId);

        System.Threading.Tasks.Task<System.Collections.ObjectModel.ObservableCollection<System.Guid>> GetInvalidJoinsAsync(System.Guid linkId, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<System.Collections.ObjectModel.ObservableCollection<System.Guid>> GetInvalidFiltersAsync(System.Guid linkId);

        System.Threading.Tasks.Task<System.Collections.ObjectModel.ObservableCollection<System.Guid>> GetInvalidFiltersAsync(System.Guid linkId, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task AddLinkAsync(Elmerio.Product.Plus.LinkRemotingInformation linkInformation);

        System.Threading.Tasks.Task AddLinkAsync(Elmerio.Product.Plus.LinkRemotingInformation linkInformation, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task DeleteLinkAsync(System.Guid linkId);

        System.Threading.Tasks.Task DeleteLinkAsync(System.Guid linkId, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task DeleteLinksForAdapterAsync(System.Guid adapterId);

        System.Threading.Tasks.Task DeleteLinksForAdapterAsync(System.Guid adapterId, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task DeleteLinksForLockerAsync(System.Guid lockerId);

        System.Threading.Tasks.Task DeleteLinksForLockerAsync(System.Guid lockerId, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task ToggleLinkEnabledAsync(System.Guid id, bool enabled);

        System.Threading.Tasks.Task ToggleLinkEnabledAsync(System.Guid id, bool enabled, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task UpdateLinkAsync(Elmerio.Product.Plus.LinkRemotingInformation linkInformation);

        System.Threading.Tasks.Task UpdateLinkAsync(Elmerio.Product.Plus.LinkRemotingInformation linkInformation, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task AddManualConnectionAsync(System.Guid linkId, System.Guid adapterEntityId, System.Guid adapterPartitionId, System.Guid lockerEntityId, System.Guid lockerPartitionId);

        System.Threading.Tasks.Task AddManualConnectionAsync(System.Guid linkId, System.Guid adapterEntityId, System.Guid adapterPartitionId, System.Guid lockerEntityId, System.Guid lockerPartitionId, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task RemoveConnectionAsync(System.Guid linkId, System.Guid adapterEntityId, System.Guid adapterPartitionId, System.Guid lockerEntityId, System.Guid lockerPartitionId);

        System.Threading.Tasks.Task RemoveConnectionAsync(System.Guid linkId, System.Guid adapterEntityId, System.Guid adapterPartitionId, System.Guid lockerEntityId, System.Guid lockerPartitionId, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task RemoveConnectionForLockerAsync(System.Guid linkId, System.Guid lockerEntityId, System.Guid lockerPartitionId);

        System.Threading.Tasks.Task RemoveConnectionForLockerAsync(System.Guid linkId, System.Guid lockerEntityId, System.Guid lockerPartitionId, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task RemoveConnectionForAdapterAsync(System.Guid linkId, System.Guid adapterEntityId, System.Guid adapterPartitionId);

        System.Threading.Tasks.Task RemoveConnectionForAdapterAsync(System.Guid linkId, System.Guid adapterEntityId, System.Guid adapterPartitionId, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<System.Collections.ObjectModel.ObservableCollection<Elmerio.Product.Plus.ConnectionRemotingInformation>> GetAllConnectionsForLinkAsync(System.Guid linkId);

        System.Threading.Tasks.Task<System.Collections.ObjectModel.ObservableCollection<Elmerio.Product.Plus.ConnectionRemotingInformation>> GetAllConnectionsForLinkAsync(System.Guid linkId, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<System.Collections.ObjectModel.ObservableCollection<Elmerio.Product.Plus.ConnectionRemotingInformation>> GetManualConnectionsForLinkAsync(System.Guid linkId);

        System.Threading.Tasks.Task<System.Collections.ObjectModel.ObservableCollection<Elmerio.Product.Plus.ConnectionRemotingInformation>> GetManualConnectionsForLinkAsync(System.Guid linkId, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<System.Collections.ObjectModel.ObservableCollection<Elmerio.Product.Plus.LinkRemotingInformation>> GetLinksForAdapterAsync(System.Guid adapterId);

        System.Threading.Tasks.Task<System.Collections.ObjectModel.ObservableCollection<Elmerio.Product.Plus.LinkRemotingInformation>> GetLinksForAdapterAsync(System.Guid adapterId, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<System.Collections.ObjectModel.ObservableCollection<Elmerio.Product.Plus.LinkRemotingInformation>> GetLinksForLockerAsync(System.Guid lockerId);

        System.Threading.Tasks.Task<System.Collections.ObjectModel.ObservableCollection<Elmerio.Product.Plus.LinkRemotingInformation>> GetLinksForLockerAsync(System.Guid lockerId, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<Elmerio.Product.Plus.LinkRemotingInformation> GetLinkInformationAsync(System.Guid linkId);

        System.Threading.Tasks.Task<Elmerio.Product.Plus.LinkRemotingInformation> GetLinkInformationAsync(System.Guid linkId, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<System.Collections.ObjectModel.ObservableCollection<Elmerio.Product.Plus.LinkRemotingInformation>> GetAllLinkInformationAsync();

        System.Threading.Tasks.Task<System.Collections.ObjectModel.ObservableCollection<Elmerio.Product.Plus.LinkRemotingInformation>> GetAllLinkInformationAsync(System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task LinkBaselineSynchronizeAsync(System.Guid linkId);

        System.Threading.Tasks.Task LinkBaselineSynchronizeAsync(System.Guid linkId, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task LinkChangesSynchronizeAsync(System.Guid linkId);

        System.Threading.Tasks.Task LinkChangesSynchronizeAsync(System.Guid linkId, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task ClearPendingSynchronizeChangesAsync(System.Guid linkId);

        System.Threading.Tasks.Task ClearPendingSynchronizeChangesAsync(System.Guid linkId, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<System.Collections.ObjectModel.ObservableCollection<ZenmeDor.ScheduleTimingInformation>> GetBaselineSynchronizeTimingsAsync(System.Guid linkId);

        System.Threading.Tasks.Task<System.Collections.ObjectModel.ObservableCollection<ZenmeDor.ScheduleTimingInformation>> GetBaselineSynchronizeTimingsAsync(System.Guid linkId, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<System.Collections.ObjectModel.ObservableCollection<System.DateTime>> GetBaselineSynchronizeNextRunAsync(System.Guid id);

        System.Threading.Tasks.Task<System.Collections.ObjectModel.ObservableCollection<System.DateTime>> GetBaselineSynchronizeNextRunAsync(System.Guid id, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<System.Collections.ObjectModel.ObservableCollection<System.DateTime>> GetChangesBaselineSpecificNextRunAsync(System.Guid id, System.Guid timingId);

        System.Threading.Tasks.Task<System.Collections.ObjectModel.ObservableCollection<System.DateTime>> GetChangesBaselineSpecificNextRunAsync(System.Guid id, System.Guid timingId, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task AddBaselineSynchronizeTimingAsync(System.Guid linkId, ZenmeDor.ScheduleTimingInformation timing);

        System.Threading.Tasks.Task AddBaselineSynchronizeTimingAsync(System.Guid linkId, ZenmeDor.ScheduleTimingInformation timing, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task UpdateBaselineSynchronizeTimingAsync(System.Guid linkId, ZenmeDor.ScheduleTimingInformation timing);

        System.Threading.Tasks.Task UpdateBaselineSynchronizeTimingAsync(System.Guid linkId, ZenmeDor.ScheduleTimingInformation timing, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task DeleteBaselineSynchronizeTimingAsync(System.Guid linkId, System.Guid timingId);

        System.Threading.Tasks.Task DeleteBaselineSynchronizeTimingAsync(System.Guid linkId, System.Guid timingId, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<Elmerio.Product.Plus.SyncOperationResult> IsBaselineSynchronizeFailingAsync(System.Guid linkId);

        System.Threading.Tasks.Task<Elmerio.Product.Plus.SyncOperationResult> IsBaselineSynchronizeFailingAsync(System.Guid linkId, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<System.Collections.ObjectModel.ObservableCollection<ZenmeDor.ScheduleTimingInformation>> GetChangesSynchronizeTimingsAsync(System.Guid linkId);

        System.Threading.Tasks.Task<System.Collections.ObjectModel.ObservableCollection<ZenmeDor.ScheduleTimingInformation>> GetChangesSynchronizeTimingsAsync(System.Guid linkId, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<System.Collections.ObjectModel.ObservableCollection<System.DateTime>> GetChangesSynchronizeNextRunAsync(System.Guid id);

        System.Threading.Tasks.Task<System.Collections.ObjectModel.ObservableCollection<System.DateTime>> GetChangesSynchronizeNextRunAsync(System.Guid id, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<System.Collections.ObjectModel.ObservableCollection<System.DateTime>> GetChangesSynchronizeSpecificNextRunAsync(System.Guid id, System.Guid timingId);

        System.Threading.Tasks.Task<System.Collections.ObjectModel.ObservableCollection<System.DateTime>> GetChangesSynchronizeSpecificNextRunAsync(System.Guid id, System.Guid timingId, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task AddChangesSynchronizeTimingAsync(System.Guid linkId, ZenmeDor.ScheduleTimingInformation timing);

        System.Threading.Tasks.Task AddChangesSynchronizeTimingAsync(System.Guid linkId, ZenmeDor.ScheduleTimingInformation timing, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task UpdateChangesSynchronizeTimingAsync(System.Guid linkId, ZenmeDor.ScheduleTimingInformation timing);

        System.Threading.Tasks.Task UpdateChangesSynchronizeTimingAsync(System.Guid linkId, ZenmeDor.ScheduleTimingInformation timing, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task DeleteChangesSynchronizeTimingAsync(System.Guid linkId, System.Guid timingId);

        System.Threading.Tasks.Task DeleteChangesSynchronizeTimingAsync(System.Guid linkId, System.Guid timingId, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<Elmerio.Product.Plus.SyncOperationResult> IsChangesSynchronizeFailingAsync(System.Guid linkId);

        System.Threading.Tasks.Task<Elmerio.Product.Plus.SyncOperationResult> IsChangesSynchronizeFailingAsync(System.Guid linkId, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<System.Collections.ObjectModel.ObservableCollection<Elmerio.Product.Plus.ChangeInformation>> GetIncomingChangesAsync(System.Guid linkId);

        System.Threading.Tasks.Task<System.Collections.ObjectModel.ObservableCollection<Elmerio.Product.Plus.ChangeInformation>> GetIncomingChangesAsync(System.Guid linkId, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<System.Collections.ObjectModel.ObservableCollection<Elmerio.Product.Plus.ChangeInformation>> GetOutgoingChangesAsync(System.Guid linkId);

        System.Threading.Tasks.Task<System.Collections.ObjectModel.ObservableCollection<Elmerio.Product.Plus.ChangeInformation>> GetOutgoingChangesAsync(System.Guid linkId, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task AddIncomingFilterAsync(System.Guid linkId, Elmerio.Product.Plus.FilterRemotingInformation filter);

        System.Threading.Tasks.Task AddIncomingFilterAsync(System.Guid linkId, Elmerio.Product.Plus.FilterRemotingInformation filter, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task UpdateIncomingFilterAsync(System.Guid linkId, Elmerio.Product.Plus.FilterRemotingInformation filter);

        System.Threading.Tasks.Task UpdateIncomingFilterAsync(System.Guid linkId, Elmerio.Product.Plus.FilterRemotingInformation filter, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task DeleteIncomingFilterAsync(System.Guid linkId, System.Guid filterId);

        System.Threading.Tasks.Task DeleteIncomingFilterAsync(System.Guid linkId, System.Guid filterId, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task DeleteIncomingFiltersAsync(System.Guid linkId, System.Collections.Generic.IEnumerable<System.Guid> filterIds);

        System.Threading.Tasks.Task DeleteIncomingFiltersAsync(System.Guid linkId, System.Collections.Generic.IEnumerable<System.Guid> filterIds, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<System.Collections.ObjectModel.ObservableCollection<Elmerio.Product.Plus.FilterRemotingInformation>> GetIncomingFiltersAsync(System.Guid linkId);

        System.Threading.Tasks.Task<System.Collections.ObjectModel.ObservableCollection<Elmerio.Product.Plus.FilterRemotingInformation>> GetIncomingFiltersAsync(System.Guid linkId, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task AddOutgoingFilterAsync(System.Guid linkId, Elmerio.Product.Plus.FilterRemotingInformation filter);

        System.Threading.Tasks.Task AddOutgoingFilterAsync(System.Guid linkId, Elmerio.Product.Plus.FilterRemotingInformation filter, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task UpdateOutgoingFilterAsync(System.Guid linkId, Elmerio.Product.Plus.FilterRemotingInformation filter);

        System.Threading.Tasks.Task UpdateOutgoingFilterAsync(System.Guid linkId, Elmerio.Product.Plus.FilterRemotingInformation filter, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task DeleteOutgoingFilterAsync(System.Guid linkId, System.Guid filterId);

        System.Threading.Tasks.Task DeleteOutgoingFilterAsync(System.Guid linkId, System.Guid filterId, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task DeleteOutgoingFiltersAsync(System.Guid linkId, System.Collections.Generic.IEnumerable<System.Guid> filterIds);

        System.Threading.Tasks.Task DeleteOutgoingFiltersAsync(System.Guid linkId, System.Collections.Generic.IEnumerable<System.Guid> filterIds, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<System.Collections.ObjectModel.ObservableCollection<Elmerio.Product.Plus.FilterRemotingInformation>> GetOutgoingFiltersAsync(System.Guid linkId);

        System.Threading.Tasks.Task<System.Collections.ObjectModel.ObservableCollection<Elmerio.Product.Plus.FilterRemotingInformation>> GetOutgoingFiltersAsync(System.Guid linkId, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task AddJoinAsync(System.Guid linkId, Elmerio.Product.Plus.JoinRemotingInformation join);

        System.Threading.Tasks.Task AddJoinAsync(System.Guid linkId, Elmerio.Product.Plus.JoinRemotingInformation join, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task UpdateJoinAsync(System.Guid linkId, Elmerio.Product.Plus.JoinRemotingInformation join);

        System.Threading.Tasks.Task UpdateJoinAsync(System.Guid linkId, Elmerio.Product.Plus.JoinRemotingInformation join, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task DeleteJoinAsync(System.Guid linkId, System.Guid joinId);

        System.Threading.Tasks.Task DeleteJoinAsync(System.Guid linkId, System.Guid joinId, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task DeleteJoinsAsync(System.Guid linkId, System.Collections.Generic.IEnumerable<System.Guid> joinIds);

        System.Threading.Tasks.Task DeleteJoinsAsync(System.Guid linkId, System.Collections.Generic.IEnumerable<System.Guid> joinIds, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<System.Collections.ObjectModel.ObservableCollection<Elmerio.Product.Plus.JoinRemotingInformation>> GetJoinsAsync(System.Guid linkId);

        System.Threading.Tasks.Task<System.Collections.ObjectModel.ObservableCollection<Elmerio.Product.Plus.JoinRemotingInformation>> GetJoinsAsync(System.Guid linkId, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task AddMappingAsync(System.Guid linkId, Elmerio.Product.Plus.MappingRemotingInformation mapping);

        System.Threading.Tasks.Task AddMappingAsync(System.Guid linkId, Elmerio.Product.Plus.MappingRemotingInformation mapping, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task UpdateMappingAsync(System.Guid linkId, Elmerio.Product.Plus.MappingRemotingInformation mapping);

        System.Threading.Tasks.Task UpdateMappingAsync(System.Guid linkId, Elmerio.Product.Plus.MappingRemotingInformation mapping, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task DeleteMappingAsync(System.Guid linkId, System.Guid mappingId);

        System.Threading.Tasks.Task DeleteMappingAsync(System.Guid linkId, System.Guid mappingId, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task DeleteMappingsAsync(System.Guid linkId, System.Collections.Generic.IEnumerable<System.Guid> mappingIds);

        System.Threading.Tasks.Task DeleteMappingsAsync(System.Guid linkId, System.Collections.Generic.IEnumerable<System.Guid> mappingIds, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<System.Collections.ObjectModel.ObservableCollection<Elmerio.Product.Plus.MappingRemotingInformation>> GetMappingsAsync(System.Guid linkId);

        System.Threading.Tasks.Task<System.Collections.ObjectModel.ObservableCollection<Elmerio.Product.Plus.MappingRemotingInformation>> GetMappingsAsync(System.Guid linkId, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task SaveMappingsAsync(System.Guid linkId, System.Collections.Generic.IEnumerable<Elmerio.Product.Plus.MappingRemotingInformation> mappings);

        System.Threading.Tasks.Task SaveMappingsAsync(System.Guid linkId, System.Collections.Generic.IEnumerable<Elmerio.Product.Plus.MappingRemotingInformation> mappings, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<Elmerio.Product.Plus.PriorityRemotingInformation> GetPartitionPriorityAsync(System.Guid partitionId);

        System.Threading.Tasks.Task<Elmerio.Product.Plus.PriorityRemotingInformation> GetPartitionPriorityAsync(System.Guid partitionId, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<Elmerio.Product.Plus.ProvisioningRemotingInformation> GetProvisioningInformationAsync(System.Guid linkId);

        System.Threading.Tasks.Task<Elmerio.Product.Plus.ProvisioningRemotingInformation> GetProvisioningInformationAsync(System.Guid linkId, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<System.Collections.ObjectModel.ObservableCollection<Elmerio.Product.Plus.BasicProvisioningTaskInformation>> GetAllProvisioningTaskInformationAsync(System.Guid linkId, bool incoming, Elmerio.Product.Plus.ProvisioningStep step);

        System.Threading.Tasks.Task<System.Collections.ObjectModel.ObservableCollection<Elmerio.Product.Plus.BasicProvisioningTaskInformation>> GetAllProvisioningTaskInformationAsync(System.Guid linkId, bool incoming, Elmerio.Product.Plus.ProvisioningStep step, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task SetProvisioningStatusAsync(System.Guid linkId, bool incoming, bool provisioning, bool enabled);

        System.Threading.Tasks.Task SetProvisioningStatusAsync(System.Guid linkId, bool incoming, bool provisioning, bool enabled, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<Elmerio.Product.Plus.BasicProvisioningTaskInformation> GetProvisioningTaskInformationAsync(System.Guid linkId, bool incoming, Elmerio.Product.Plus.ProvisioningStep step, System.Guid taskId);

        System.Threading.Tasks.Task<Elmerio.Product.Plus.BasicProvisioningTaskInformation> GetProvisioningTaskInformationAsync(System.Guid linkId, bool incoming, Elmerio.Product.Plus.ProvisioningStep step, System.Guid taskId, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task DeleteProvisioningTaskAsync(System.Guid linkId, bool incoming, Elmerio.Product.Plus.ProvisioningStep step, System.Guid taskId);

        System.Threading.Tasks.Task DeleteProvisioningTaskAsync(System.Guid linkId, bool incoming, Elmerio.Product.Plus.ProvisioningStep step, System.Guid taskId, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task MoveProvisioningTaskUpAsync(System.Guid linkId, bool incoming, Elmerio.Product.Plus.ProvisioningStep step, System.Guid taskId);

        System.Threading.Tasks.Task MoveProvisioningTaskUpAsync(System.Guid linkId, bool incoming, Elmerio.Product.Plus.ProvisioningStep step, System.Guid taskId, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task MoveProvisioningTaskDownAsync(System.Guid linkId, bool incoming, Elmerio.Product.Plus.ProvisioningStep step, System.Guid taskId);

        System.Threading.Tasks.Task MoveProvisioningTaskDownAsync(System.Guid linkId, bool incoming, Elmerio.Product.Plus.ProvisioningStep step, System.Guid taskId, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task SetPartitionFieldPriorityAsync(System.Guid partitionId, string field, System.Collections.Generic.IEnumerable<System.Guid> priorities);

        System.Threading.Tasks.Task SetPartitionFieldPriorityAsync(System.Guid partitionId, string field, System.Collections.Generic.IEnumerable<System.Guid> priorities, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task SetPartitionPriorityAsync(Elmerio.Product.Plus.PriorityRemotingInformation priorityConfiguration);

        System.Threading.Tasks.Task SetPartitionPriorityAsync(Elmerio.Product.Plus.PriorityRemotingInformation priorityConfiguration, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<Elmerio.Product.Plus.PriorityFieldRemotingInformation> GetPartitionFieldPriorityAsync(System.Guid partitionId, System.Collections.Generic.IEnumerable<string> field);

        System.Threading.Tasks.Task<Elmerio.Product.Plus.PriorityFieldRemotingInformation> GetPartitionFieldPriorityAsync(System.Guid partitionId, System.Collections.Generic.IEnumerable<string> field, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<System.Collections.ObjectModel.ObservableCollection<Elmerio.Product.Plus.LinkRemotingInformation>> GetLinksWithMappingOperatorTypeAsync(System.Type type);

        System.Threading.Tasks.Task<System.Collections.ObjectModel.ObservableCollection<Elmerio.Product.Plus.LinkRemotingInformation>> GetLinksWithMappingOperatorTypeAsync(System.Type type, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<FileResponse> GetLinkImageAsync(System.Guid linkId);

        System.Threading.Tasks.Task<FileResponse> GetLinkImageAsync(System.Guid linkId, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task ToggleBaselineTimingEnabledAsync(System.Guid linkId, System.Guid timingId, bool enabled);

        System.Threading.Tasks.Task ToggleBaselineTimingEnabledAsync(System.Guid linkId, System.Guid timingId, bool enabled, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task ToggleChangePollingTimingEnabledAsync(System.Guid linkId, System.Guid timingId, bool enabled);

        System.Threading.Tasks.Task ToggleChangePollingTimingEnabledAsync(System.Guid linkId, System.Guid timingId, bool enabled, System.Threading.CancellationToken cancellationToken);
    }
}

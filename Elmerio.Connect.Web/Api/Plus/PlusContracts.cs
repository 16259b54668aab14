namespace Elmerio.Product.Plus
{
    using System;
    using System.Collections.Generic;
    using Elmerio.Product.IdentityBroker;

    /// <summary>
    /// How a filter compares an adapter value with its filter value.
    /// </summary>
    public enum FilterOperatorType
    {
        /// <summary>No operator.</summary>
        None,

        /// <summary>Every entity passes.</summary>
        All,

        /// <summary>The field has a value.</summary>
        Exist,

        /// <summary>The field is null.</summary>
        IsNull,

        /// <summary>The field is not null.</summary>
        IsNotNull,

        /// <summary>The value equals the filter value.</summary>
        Equal,

        /// <summary>The value differs from the filter value.</summary>
        NotEqual,
    }

    /// <summary>
    /// How a mapping treats its target value.
    /// </summary>
    public enum MappingOperatorType
    {
        /// <summary>The target value is replaced.</summary>
        Modify,
    }

    /// <summary>
    /// When a provisioning task runs.
    /// </summary>
    public enum ProvisioningTaskRunType
    {
        /// <summary>Every time its step runs.</summary>
        Always,

        /// <summary>Only the first time its step runs for an entity.</summary>
        RunOnceOnly,
    }

    /// <summary>
    /// The kind of a synchronisation request failure.
    /// </summary>
    public enum SyncOpFailureResultType
    {
        /// <summary>Information only.</summary>
        Info,

        /// <summary>The synchronisation is already running.</summary>
        MultipleRun,

        /// <summary>An error.</summary>
        Error,
    }

    /// <summary>
    /// The branding of the Connect (Plus) product.
    /// </summary>
    public interface IPlusBranding
    {
    }

    /// <summary>
    /// The branding of the Connect (Plus) product.
    /// </summary>
    public class PlusBranding : IPlusBranding
    {
        private static readonly PlusBranding _Instance = new PlusBranding();

        /// <summary>
        /// Gets the branding instance.
        /// </summary>
        public static IPlusBranding Instance
        {
            get { return _Instance; }
        }
    }

    /// <summary>
    /// The core configuration of a link.
    /// </summary>
    public interface ILinkCoreInformation
    {
        /// <summary>
        /// Gets the Key.
        /// </summary>
        Guid Key { get; }

        /// <summary>
        /// Gets the DisplayName.
        /// </summary>
        string DisplayName { get; }

        /// <summary>
        /// Gets the Enabled.
        /// </summary>
        bool Enabled { get; }
    }

    /// <summary>
    /// The statistics of one synchronisation job of a link.
    /// </summary>
    public interface ILinkJobInformation
    {
        /// <summary>
        /// Gets the Started.
        /// </summary>
        DateTime? Started { get; }

        /// <summary>
        /// Gets the Completed.
        /// </summary>
        DateTime? Completed { get; }

        /// <summary>
        /// Gets the Duration.
        /// </summary>
        TimeSpan? Duration { get; }

        /// <summary>
        /// Gets the Running.
        /// </summary>
        bool Running { get; }

        /// <summary>
        /// Gets the Errored.
        /// </summary>
        DateTime? Errored { get; }

        /// <summary>
        /// Gets the ErrorMessage.
        /// </summary>
        string ErrorMessage { get; }

        /// <summary>
        /// Gets the TotalCount.
        /// </summary>
        long TotalCount { get; }

        /// <summary>
        /// Gets the DelayedCount.
        /// </summary>
        long DelayedCount { get; }

        /// <summary>
        /// Gets the DeniedCount.
        /// </summary>
        long DeniedCount { get; }

        /// <summary>
        /// Gets the IncompleteCount.
        /// </summary>
        long IncompleteCount { get; }
    }

    /// <summary>
    /// The statistics of a link.
    /// </summary>
    public interface ILinkStatistics
    {
        /// <summary>
        /// Gets the Key.
        /// </summary>
        Guid Key { get; }

        /// <summary>
        /// Gets the AdapterToLockerBaselineRun.
        /// </summary>
        ILinkJobInformation AdapterToLockerBaselineRun { get; }

        /// <summary>
        /// Gets the AdapterToLockerChangesRun.
        /// </summary>
        ILinkJobInformation AdapterToLockerChangesRun { get; }

        /// <summary>
        /// Gets the LockerToAdapterBaselineRun.
        /// </summary>
        ILinkJobInformation LockerToAdapterBaselineRun { get; }

        /// <summary>
        /// Gets the LockerToAdapterChangesRun.
        /// </summary>
        ILinkJobInformation LockerToAdapterChangesRun { get; }

        /// <summary>
        /// Gets the PendingIncomingSyncChangesCount.
        /// </summary>
        int PendingIncomingSyncChangesCount { get; }

        /// <summary>
        /// Gets the PendingOutgoingSyncChangesCount.
        /// </summary>
        int PendingOutgoingSyncChangesCount { get; }
    }

    /// <summary>
    /// The statistics of a locker.
    /// </summary>
    public interface ILockerStatistics
    {
        /// <summary>
        /// Gets the Key.
        /// </summary>
        Guid Key { get; }

        /// <summary>
        /// Gets the EntityCount.
        /// </summary>
        int EntityCount { get; }

        /// <summary>
        /// Gets the last update run.
        /// </summary>
        LockerUpdateInformation LastUpdateRun { get; }
    }

    /// <summary>
    /// A filter of a link.
    /// </summary>
    public interface IFilterInformation
    {
        /// <summary>
        /// Gets the Key.
        /// </summary>
        Guid Key { get; }

        /// <summary>
        /// Gets the Field.
        /// </summary>
        AdapterEntityValueCollectionKey Field { get; }

        /// <summary>
        /// Gets the FilterOperatorType.
        /// </summary>
        FilterOperatorType FilterOperatorType { get; }

        /// <summary>
        /// Gets the FilterValue.
        /// </summary>
        string FilterValue { get; }
    }

    /// <summary>
    /// A join rule of a link.
    /// </summary>
    public interface IJoinInformation
    {
        /// <summary>
        /// Gets the Key.
        /// </summary>
        Guid Key { get; }

        /// <summary>
        /// Gets the AdapterField.
        /// </summary>
        AdapterEntityValueCollectionKey AdapterField { get; }

        /// <summary>
        /// Gets the LockerField.
        /// </summary>
        AdapterEntityValueCollectionKey LockerField { get; }
    }

    /// <summary>
    /// A mapping of a link.
    /// </summary>
    public interface IMappingInformation
    {
        /// <summary>
        /// Gets the Key.
        /// </summary>
        Guid Key { get; }

        /// <summary>
        /// Gets the AdapterField.
        /// </summary>
        AdapterEntityValueCollectionKey AdapterField { get; }

        /// <summary>
        /// Gets the LockerField.
        /// </summary>
        AdapterEntityValueCollectionKey LockerField { get; }

        /// <summary>
        /// Gets the MappingOperatorType.
        /// </summary>
        MappingOperatorType MappingOperatorType { get; }
    }

    /// <summary>
    /// The priorities of one field of a partition.
    /// </summary>
    public interface IPriorityFieldInformation
    {
        /// <summary>
        /// Gets the Field.
        /// </summary>
        AdapterEntityValueCollectionKey Field { get; }

        /// <summary>
        /// Gets the Priorities.
        /// </summary>
        List<Guid> Priorities { get; }

        /// <summary>
        /// Gets the UnsetPriorities.
        /// </summary>
        List<Guid> UnsetPriorities { get; }
    }

    /// <summary>
    /// The description of a provisioning task factory.
    /// </summary>
    public interface IProvisioningTaskFactoryDescriptionInformation
    {
        /// <summary>
        /// Gets the Name.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Gets the ProvisionDisplayName.
        /// </summary>
        string ProvisionDisplayName { get; }

        /// <summary>
        /// Gets the ProvisionDescription.
        /// </summary>
        string ProvisionDescription { get; }
    }
}

namespace Elmerio.Product.Plus
{
    /// <summary>
    /// An entity of a locker, as the locker entity searches name its type.
    /// </summary>
    public interface ILockerEntity
    {
    }

    /// <summary>
    /// An entity of a locker, as the locker entity searches name its type.
    /// </summary>
    public class LockerEntity : ILockerEntity
    {
    }
}

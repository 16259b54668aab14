namespace Elmerio.Product.Plus
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// The last update run of a locker (API data contract).
    /// </summary>
    public class LockerUpdateInformation
    {
        /// <summary>
        /// Gets or sets when the run started.
        /// </summary>
        public DateTime? Started { get; set; }

        /// <summary>
        /// Gets or sets when the run completed.
        /// </summary>
        public DateTime? Completed { get; set; }

        /// <summary>
        /// Gets or sets how long the run took.
        /// </summary>
        public TimeSpan? Duration { get; set; }

        /// <summary>
        /// Gets or sets whether the run succeeded; null before any run.
        /// </summary>
        public bool? Succeeded { get; set; }

        /// <summary>
        /// Gets or sets the number of entities the run updated.
        /// </summary>
        public long UpdatedCount { get; set; }

        /// <summary>
        /// Gets or sets the error of a failed run.
        /// </summary>
        public string ErrorMessage { get; set; }
    }

    /// <summary>
    /// The priorities of one field of a partition: the partitions whose values it takes, in order.
    /// </summary>
    public class PriorityFieldInformation : IPriorityFieldInformation
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PriorityFieldInformation"/> class.
        /// </summary>
        public PriorityFieldInformation(Guid partitionId, Elmerio.Product.IdentityBroker.AdapterEntityValueCollectionKey field, IEnumerable<Guid> priorities)
        {
            PartitionId = partitionId;
            Field = field;
            Priorities = new List<Guid>(priorities ?? new Guid[0]);
            UnsetPriorities = new List<Guid>();
        }

        /// <summary>
        /// Gets the partition the field belongs to.
        /// </summary>
        public Guid PartitionId { get; private set; }

        /// <summary>
        /// Gets the field.
        /// </summary>
        public Elmerio.Product.IdentityBroker.AdapterEntityValueCollectionKey Field { get; private set; }

        /// <summary>
        /// Gets the partitions in priority order.
        /// </summary>
        public List<Guid> Priorities { get; private set; }

        /// <summary>
        /// Gets the partitions without priority.
        /// </summary>
        public List<Guid> UnsetPriorities { get; private set; }
    }
}

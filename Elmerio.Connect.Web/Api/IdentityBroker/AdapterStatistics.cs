namespace Elmerio.Product.IdentityBroker
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// The statistics of an adapter (API data contract).
    /// </summary>
    public class AdapterStatistics
    {
        /// <summary>
        /// Gets or sets the adapter.
        /// </summary>
        public Guid AdapterId { get; set; }

        /// <summary>
        /// Gets or sets the current operation.
        /// </summary>
        public AdapterOperationStatistics CurrentOperationStatistics { get; set; }

        /// <summary>
        /// Gets or sets the last import of all entities.
        /// </summary>
        public AdapterImportAllInformation LastImportAllRun { get; set; }

        /// <summary>
        /// Gets or sets the last import of changes.
        /// </summary>
        public AdapterImportChangesInformation LastImportChangesRun { get; set; }

        /// <summary>
        /// Gets or sets the last add of entities.
        /// </summary>
        public AdapterAddEntitiesInformation LastAddEntitiesRun { get; set; }

        /// <summary>
        /// Gets or sets the last update of entities.
        /// </summary>
        public AdapterUpdateEntitiesInformation LastUpdateEntitiesRun { get; set; }

        /// <summary>
        /// Gets or sets the last delete of entities.
        /// </summary>
        public AdapterDeleteEntitiesInformation LastDeleteEntitiesRun { get; set; }

        /// <summary>
        /// Gets or sets the last clear of entities.
        /// </summary>
        public AdapterClearEntitiesInformation LastClearEntitiesRun { get; set; }
    }
}

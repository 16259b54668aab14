namespace Elmerio.Connect.Web
{
    using System;
    using ZenmeDor.Web.Shared;
    using Elmerio.Plus.Link.Api.Shared;
    using Elmerio.Plus.Locker.Api.Shared;
    using Elmerio.Product.Plus;
    using Elmerio.Product.Plus.Configuration;

    /// <summary>
    /// Model object for LinkSyncChangeSearchViewInformation
    /// </summary>
    public class LinkSyncChangeSearchViewInformation
    {
        /// <summary>
        /// Gets or sets the link id.
        /// </summary>
        /// <value>
        /// The link id.
        /// </value>
        public Guid LinkId { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is incoming.
        /// </summary>
        /// <value>
        ///   <c>true</c> if incoming; otherwise, <c>false</c>.
        /// </value>
        public bool Incoming { get; set; }

        /// <summary>
        /// Gets or sets the change number min filter.
        /// </summary>
        /// <value>
        /// The change number min filter.
        /// </value>
        public long? ChangeNumberMinFilter { get; set; }

        /// <summary>
        /// Gets or sets the change number max filter.
        /// </summary>
        /// <value>
        /// The change number max filter.
        /// </value>
        public long? ChangeNumberMaxFilter { get; set; }

        /// <summary>
        /// Gets or sets the entity id filter.
        /// </summary>
        /// <value>
        /// The entity id filter.
        /// </value>
        public Guid? EntityIdFilter { get; set; }

        /// <summary>
        /// Gets or sets the change time min filter.
        /// </summary>
        /// <value>
        /// The change time min filter.
        /// </value>
        public DateTime? ChangeTimeMinFilter { get; set; }

        /// <summary>
        /// Gets or sets the change time max filter.
        /// </summary>
        /// <value>
        /// The change time max filter.
        /// </value>
        public DateTime? ChangeTimeMaxFilter { get; set; }

        /// <summary>
        /// Gets or sets the delayed min filter.
        /// </summary>
        /// <value>
        /// The delayed min filter.
        /// </value>
        public int? DelayedMinFilter { get; set; }

        /// <summary>
        /// Gets or sets the delayed max filter.
        /// </summary>
        /// <value>
        /// The delayed max filter.
        /// </value>
        public int? DelayedMaxFilter { get; set; }

        /// <summary>
        /// Gets or sets the changed fields filter.
        /// </summary>
        /// <value>
        /// The changed fields filter.
        /// </value>
        public string ChangedFieldsFilter { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [changed fields include all filter].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [changed fields include all filter]; otherwise, <c>false</c>.
        /// </value>
        public bool ChangedFieldsIncludeAllFilter { get; set; }
    }
}

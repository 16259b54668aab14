namespace Elmerio.Connect.Web
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Elmerio.Product.IdentityBroker;
    using Elmerio.Product.Plus.Configuration;
    using Elmerio.Product.Plus.Resources;
    using Elmerio.Product.Plus.Security;

    /// <summary>
    /// Model object for LockerEntitySearchTermsViewInformation
    /// </summary>
    public class LockerEntitySearchTermsViewInformation
    {
        /// <summary>
        /// Gets or sets the search contexts.
        /// </summary>
        /// <value>
        /// The search contexts.
        /// </value>
        public IDictionary<Guid, IIdentifierEntitySearchInformation> SearchContexts { get; set; }
        /// <summary>
        /// Gets or sets the partition id.
        /// </summary>
        /// <value>
        /// The partition id.
        /// </value>
        public Guid PartitionId { get; set; }
        /// <summary>
        /// Gets or sets the link id.
        /// </summary>
        /// <value>
        /// The link id.
        /// </value>
        public Guid LinkId { get; set; }

        /// <summary>
        /// Gets or sets the name of the parent view.
        /// </summary>
        /// <value>
        /// The name of the parent view.
        /// </value>
        public string ParentViewName { get; set; }

        /// <summary>
        /// Gets or sets the extra information.
        /// </summary>
        /// <value>
        /// The extra information.
        /// </value>
        public string ExtraInformation { get; set; }

        /// <summary>
        /// Gets or sets the name of the parent view controller.
        /// </summary>
        /// <value>
        /// The name of the parent view controller.
        /// </value>
        public string ParentViewController { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [from adapter].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [from adapter]; otherwise, <c>false</c>.
        /// </value>
        public bool? FromAdapter { get; set; }
    }
}

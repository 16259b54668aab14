using System;
using Elmerio.Product.IdentityBroker;
using System.Collections.Generic;

namespace Elmerio.Connect.Web
{

    /// <summary>
    ///   Contains the basic presentation state for the index view.
    /// </summary>
    public class EntitySearchTermsViewInformation
    {

        /// <summary>
        ///   Gets or sets the search contexts.
        /// </summary>
        public IDictionary<Guid, IIdentifierEntitySearchInformation> SearchContexts { get; set; }

        /// <summary>
        ///   Gets or sets the id of the partition.
        /// </summary>
        public Guid PartitionId { get; set; }

        /// <summary>
        /// Gets are sets the search context.
        /// </summary>
        /// <value>
        /// The search context.
        /// </value>
        public string SearchContext { get; set; }

        /// <summary>
        /// Gets are sets the extra information field.
        /// </summary>
        /// <value>
        /// The extra information field.
        /// </value>
        public string ExtraInformation { get; set; }

        /// <summary>
        /// Gets are sets the name of the parent view.
        /// </summary>
        /// <value>
        /// The name of the parent view.
        /// </value>
        public string ParentViewName { get; set; }

        /// <summary>
        /// Gets or sets the name of the parent view controller.
        /// </summary>
        /// <value>
        /// The name of the parent view controller.
        /// </value>
        public string ParentViewController { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="EntitySearchTermsViewInformation"/> is from adapter.
        /// </summary>
        /// <value>
        ///   <c>true</c> if from adapter; otherwise, <c>false</c>.
        /// </value>
        public Boolean? FromAdapter { get; set; }
    }
}

using System;
using System.Collections.Generic;
using System.Web.UI.WebControls;

namespace Elmerio.Connect.Web
{

    /// <summary>
    ///   Contains the basic presentation state for the index view.
    /// </summary>
    public class EntitySearchSortDirectionsViewInformation
    {

        /// <summary>
        ///   Gets or sets the current sort directions.
        /// </summary>
        public IDictionary<string, SortDirection> CurrentSortDirections { get; set; }

        /// <summary>
        ///   Gets or sets the id of the partition.
        /// </summary>
        public Guid PartitionId { get; set; }
    }
}

namespace Elmerio.Connect.Web
{
    using System;

    /// <summary>
    /// Model object for DataTableViewInformation
    /// </summary>
    public class DataTableViewInformation
    {
        /// <summary>
        /// Gets or sets the partition id.
        /// </summary>
        /// <value>
        /// The partition id.
        /// </value>
        public Guid PartitionId { get; set; }

        /// <summary>
        /// Gets or sets the size of the page.
        /// </summary>
        /// <value>
        /// The size of the page.
        /// </value>
        public int? PageSize { get; set; }

        /// <summary>
        /// Gets or sets the page number.
        /// </summary>
        /// <value>
        /// The page number.
        /// </value>
        public int? PageNumber { get; set; }

        /// <summary>
        /// Gets or sets the group column.
        /// </summary>
        /// <value>
        /// The group column.
        /// </value>
        public string GroupColumn { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [ascending].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [ascending]; otherwise, <c>false</c>.
        /// </value>
        public bool? Ascending { get; set; }
    }
}

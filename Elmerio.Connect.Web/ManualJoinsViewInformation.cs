namespace Elmerio.Connect.Web
{
    using System.Linq;

    /// <summary>
    /// Model object for ManualJoinsViewInformation
    /// </summary>
    public class ManualJoinsViewInformation
    {
        /// <summary>
        /// Gets or sets a value indicating whether [from adapter].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [from adapter]; otherwise, <c>false</c>.
        /// </value>
        public bool FromAdapter { get; set; }

        /// <summary>
        /// Gets or sets the name of the parent view.
        /// </summary>
        /// <value>
        /// The name of the parent view.
        /// </value>
        public string ParentViewName { get; set; }

        /// <summary>
        /// Gets or sets the link view information.
        /// </summary>
        /// <value>
        /// The link view information.
        /// </value>
        public LinkViewInformation LinkViewInformation { get; set; }

        /// <summary>
        /// Gets or sets the locker data table.
        /// </summary>
        /// <value>
        /// The locker data table.
        /// </value>
        public DataTableViewInformation LockerDataTable { get; set; }

        /// <summary>
        /// Gets or sets the adapter data table.
        /// </summary>
        /// <value>
        /// The adapter data table.
        /// </value>
        public DataTableViewInformation AdapterDataTable { get; set; }

        /// <summary>
        /// Gets or sets the extra information.
        /// </summary>
        /// <value>
        /// The extra information.
        /// </value>
        public string ExtraInformation { get; set; }
    }
}

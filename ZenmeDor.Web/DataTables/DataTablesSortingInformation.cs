namespace ZenmeDor.Web
{
    using System.Collections.Generic;
    using System.Web.UI.WebControls;

    /// <summary>
    /// The sorting a DataTables request asks for: for each sort position, the column sorted, its
    /// direction and whether that column may be sorted.
    /// </summary>
    public class DataTablesSortingInformation
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DataTablesSortingInformation"/> class.
        /// </summary>
        public DataTablesSortingInformation()
        {
            Columns = new Dictionary<int, int>();
            Directions = new Dictionary<int, SortDirection>();
            AreSortable = new Dictionary<int, bool>();
        }

        /// <summary>Gets the column index sorted at each sort position.</summary>
        public IDictionary<int, int> Columns { get; private set; }

        /// <summary>Gets the direction of each sort position.</summary>
        public IDictionary<int, SortDirection> Directions { get; private set; }

        /// <summary>Gets whether the column of each sort position may be sorted.</summary>
        public IDictionary<int, bool> AreSortable { get; private set; }
    }
}

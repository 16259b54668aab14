namespace ZenmeDor.Web
{
    using System.Collections.Generic;

    /// <summary>
    /// The paging, columns and sorting of a server-side DataTables request.
    /// </summary>
    public class DataTablesInformation
    {
        /// <summary>Gets or sets the index of the first row asked for.</summary>
        public int Start { get; set; }

        /// <summary>Gets or sets the number of rows asked for.</summary>
        public int Length { get; set; }

        /// <summary>Gets or sets the column names, in table order.</summary>
        public IList<string> Columns { get; set; }

        /// <summary>Gets or sets the sorting.</summary>
        public DataTablesSortingInformation Sorting { get; set; }
    }
}

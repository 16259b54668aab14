namespace ZenmeDor.Web
{
    using System;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.Globalization;
    using System.Linq;
    using System.Web;
    using System.Web.UI.WebControls;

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

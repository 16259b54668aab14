/*
 * Builds a DataTablesSortingInformation from DataTables' legacy request parameters: it reads how
 * many sort columns there are, then for each sort position the column number, its direction and
 * whether that column allows sorting.
 */
namespace ZenmeDor.Web
{
    using System;
    using System.Collections.Specialized;
    using System.Web.UI.WebControls;

    /// <summary>
    /// Reads the sorting of a DataTables request (iSortingCols, iSortCol_N, sSortDir_N, bSortable_N).
    /// </summary>
    public class DataTablesSortingInformationFactory : IPlugInFactory<DataTablesSortingInformation, NameValueCollection>
    {
        /// <summary>
        /// Reads the sorting of a request.
        /// </summary>
        /// <param name="factoryInformation">The request parameters.</param>
        /// <returns>The sorting.</returns>
        public DataTablesSortingInformation CreateComponent(NameValueCollection factoryInformation)
        {
            if (factoryInformation == null)
            {
                throw new ArgumentNullException("factoryInformation");
            }

            var sorting = new DataTablesSortingInformation();
            // With a count of zero or below the loop never runs, and the sorting comes back with
            // nothing set.
            var count = DataTablesInformationFactory.ReadInt(factoryInformation, "iSortingCols", 0);
            for (var position = 0; position < count; position++)
            {
                var column = DataTablesInformationFactory.ReadInt(factoryInformation, "iSortCol_" + position, 0);
                sorting.Columns[position] = column;
                // Only "desc", in any letter case, gives Descending; a missing or other value
                // gives Ascending.
                sorting.Directions[position] = string.Equals(factoryInformation["sSortDir_" + position], "desc", StringComparison.OrdinalIgnoreCase) ? SortDirection.Descending : SortDirection.Ascending;
                // Keyed by the column number, not the position: for iSortCol_0=3 the flag read is
                // bSortable_3; only "false" in any case marks it unsortable, so a missing flag
                // counts as sortable.
                sorting.AreSortable[position] = !string.Equals(factoryInformation["bSortable_" + column], "false", StringComparison.OrdinalIgnoreCase);
            }

            return sorting;
        }
    }
}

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
            var count = DataTablesInformationFactory.ReadInt(factoryInformation, "iSortingCols", 0);
            for (var position = 0; position < count; position++)
            {
                var column = DataTablesInformationFactory.ReadInt(factoryInformation, "iSortCol_" + position, 0);
                sorting.Columns[position] = column;
                sorting.Directions[position] = string.Equals(factoryInformation["sSortDir_" + position], "desc", StringComparison.OrdinalIgnoreCase) ? SortDirection.Descending : SortDirection.Ascending;
                sorting.AreSortable[position] = !string.Equals(factoryInformation["bSortable_" + column], "false", StringComparison.OrdinalIgnoreCase);
            }

            return sorting;
        }
    }

    /// <summary>
    /// Reads a server-side DataTables request (iDisplayStart, iDisplayLength, sColumns or mDataProp_N, and its sorting).
    /// </summary>
    public class DataTablesInformationFactory : IPlugInFactory<DataTablesInformation, HttpRequestBase>
    {
        private readonly IPlugInFactory<DataTablesSortingInformation, NameValueCollection> _SortingFactory;

        /// <summary>
        /// Initializes a new instance of the <see cref="DataTablesInformationFactory"/> class.
        /// </summary>
        /// <param name="sortingFactory">Reads the sorting of a request.</param>
        public DataTablesInformationFactory(IPlugInFactory<DataTablesSortingInformation, NameValueCollection> sortingFactory)
        {
            if (sortingFactory == null)
            {
                throw new ArgumentNullException("sortingFactory");
            }

            _SortingFactory = sortingFactory;
        }

        /// <summary>
        /// Reads a request.
        /// </summary>
        /// <param name="factoryInformation">The request.</param>
        /// <returns>Its paging, columns and sorting.</returns>
        public DataTablesInformation CreateComponent(HttpRequestBase factoryInformation)
        {
            if (factoryInformation == null)
            {
                throw new ArgumentNullException("factoryInformation");
            }

            var parameters = factoryInformation.Params;
            var columnCount = ReadInt(parameters, "iColumns", 0);
            IList<string> columns = string.IsNullOrEmpty(parameters["sColumns"])
                                        ? Enumerable.Range(0, columnCount).Select(index => parameters["mDataProp_" + index]).ToList()
                                        : parameters["sColumns"].Split(',').ToList();
            return new DataTablesInformation
            {
                Start = ReadInt(parameters, "iDisplayStart", 0),
                Length = ReadInt(parameters, "iDisplayLength", 10),
                Columns = columns,
                Sorting = _SortingFactory.CreateComponent(parameters),
            };
        }

        internal static int ReadInt(NameValueCollection parameters, string name, int defaultValue)
        {
            int value;
            return int.TryParse(parameters[name], NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : defaultValue;
        }
    }

    /// <summary>
    /// DataTables helpers on the request context.
    /// </summary>
    public static class DataTablesExtensions
    {
        /// <summary>
        /// Gets the echo number (sEcho) a DataTables request sent, to return with its answer.
        /// </summary>
        /// <param name="httpContext">The request context.</param>
        /// <returns>The echo number; 0 when the request has none.</returns>
        public static int GetDataTablesEcho(this HttpContextBase httpContext)
        {
            if (httpContext == null)
            {
                throw new ArgumentNullException("httpContext");
            }

            return DataTablesInformationFactory.ReadInt(httpContext.Request.Params, "sEcho", 0);
        }
    }
}

namespace ZenmeDor.Web
{
    using System;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.Globalization;
    using System.Linq;
    using System.Web;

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
}

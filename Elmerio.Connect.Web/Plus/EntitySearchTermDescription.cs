namespace Elmerio.Connect.Web
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// The names the entity search tables show for their special columns (identifiers that are not
    /// schema fields); a column not named here is shown by its own name.
    /// </summary>
    public static class EntitySearchIdentifierKeys
    {
        private static readonly IDictionary<string, string> _Keys = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Gets the names of the special columns by identifier.
        /// </summary>
        public static IDictionary<string, string> Keys
        {
            get { return _Keys; }
        }
    }

    /// <summary>
    /// Describes a search term of an entity search in one line: its column, its operator and, when
    /// the term takes one, its value ("mail == a@b"), or its kind when it takes none ("mail Is-Null").
    /// </summary>
    public class IdentifierEntitySearchInformationAdapter
    {
        private readonly IDictionary<string, string> _ColumnNames;

        /// <summary>
        /// Initializes a new instance of the <see cref="IdentifierEntitySearchInformationAdapter"/> class.
        /// </summary>
        /// <param name="columnNames">The names of the special columns by identifier.</param>
        public IdentifierEntitySearchInformationAdapter(IDictionary<string, string> columnNames)
        {
            if (columnNames == null)
            {
                throw new ArgumentNullException("columnNames");
            }

            _ColumnNames = columnNames;
        }

        /// <summary>
        /// Describes a search term.
        /// </summary>
        /// <param name="sourceValue">The term.</param>
        /// <returns>The description.</returns>
        public string Transform(IIdentifierEntitySearchInformation sourceValue)
        {
            if (sourceValue == null)
            {
                throw new ArgumentNullException("sourceValue");
            }

            string column;
            if (sourceValue.Identifier == null || !_ColumnNames.TryGetValue(sourceValue.Identifier, out column))
            {
                column = sourceValue.Identifier;
            }

            return string.IsNullOrEmpty(sourceValue.Value) && string.IsNullOrEmpty(sourceValue.Operator)
                       ? column + " " + sourceValue.Attribute
                       : column + " " + sourceValue.Operator + " " + sourceValue.Value;
        }
    }
}

namespace Elmerio.Connect.Web
{
    using System;

    /// <summary>
    /// A search term on a column of an entity search.
    /// </summary>
    [Serializable]
    public class IdentifierEntitySearchInformation : IIdentifierEntitySearchInformation
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="IdentifierEntitySearchInformation"/> class.
        /// </summary>
        public IdentifierEntitySearchInformation(string identifier, string searchOperator, string value, string attribute)
        {
            Identifier = identifier;
            Operator = searchOperator;
            Value = value;
            Attribute = attribute;
        }

        /// <inheritdoc/>
        public string Identifier { get; private set; }

        /// <inheritdoc/>
        public string Operator { get; private set; }

        /// <inheritdoc/>
        public string Value { get; private set; }

        /// <inheritdoc/>
        public string Attribute { get; private set; }
    }
}

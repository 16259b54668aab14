namespace Elmerio.Connect.Web
{
    /// <summary>
    /// One search term on a column of an entity search: the column, the kind of term (attribute,
    /// e.g. "Value" or "Is-Null"), the operator and the value.
    /// </summary>
    public interface IIdentifierEntitySearchInformation
    {
        /// <summary>Gets the column (field) searched.</summary>
        string Identifier { get; }

        /// <summary>Gets the operator.</summary>
        string Operator { get; }

        /// <summary>Gets the value.</summary>
        string Value { get; }

        /// <summary>Gets the kind of term.</summary>
        string Attribute { get; }
    }
}

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>One change of a change log item, split into its parts.</summary>
    public interface IChangeFormatConvertionInformation
    {
        /// <summary>The schema field, or null for attributes outside the schema.</summary>
        IEntitySchemaFieldDefinition FieldDefinition { get; }
        /// <summary>The field name.</summary>
        string FieldName { get; }
        /// <summary>The separator: ":+ ", ":= ", ":- " or ":-".</summary>
        string Seperator { get; }
        /// <summary>The value.</summary>
        string Value { get; }
        /// <summary>The previous value of a replace.</summary>
        string OldValue { get; }
    }
}

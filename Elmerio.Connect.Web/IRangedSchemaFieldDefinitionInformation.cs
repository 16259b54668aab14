/*
 * Adds typed minimum and maximum values to a schema field, each paired with its own enable flag.
 */
namespace Elmerio.Connect.Web
{
    public interface IRangedSchemaFieldDefinitionInformation<TValueType> : ISchemaFieldDefinitionInformation
    {
        TValueType MinValue { get; set; }

        bool EnableMinValueFlag { get; set; }

        TValueType MaxValue { get; set; }

        bool EnableMaxValueFlag { get; set; }
    }
}

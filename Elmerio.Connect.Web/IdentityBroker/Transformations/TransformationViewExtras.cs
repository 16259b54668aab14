namespace Elmerio.Connect.Web
{
    using System.Collections.Generic;
    using System.Linq;
    using Elmerio.Product.IdentityBroker;
    using ZenmeDor;

    /// <summary>
    /// The mappings text of the rename transformation form (named by its model errors).
    /// </summary>
    public class RenameTransformationViewMappingsInformation
    {
        /// <summary>Gets or sets the mappings text.</summary>
        public string Text { get; set; }
    }

    /// <summary>
    /// The field look-ups the transformation forms make on a schema.
    /// </summary>
    public static class TransformationSchemaExtensions
    {
        /// <summary>
        /// Tells whether a schema has a field.
        /// </summary>
        public static bool ContainsKey(this IEntitySchemaConfiguration schema, GroupedNameValueCollectionKey fieldName)
        {
            return schema != null && fieldName != null && schema.GroupedKeys.Contains(fieldName);
        }
    }
}

namespace Elmerio.Connect.Web
{
    using Elmerio.Product.IdentityBroker;

    /// <summary>
    /// Represents the view information for the column mapping.
    /// </summary>
    public class ColumnMappingsViewInformation
    {
        /// <summary>
        /// Gets the schema.
        /// </summary>
        public IEntitySchemaConfiguration Schema
        {
            // The schema whose columns are mapped.
            get;
            set;
        }

        /// <summary>
        /// Free text shown with the mapping.
        /// </summary>
        public string Text { get; set; }
    }
}

namespace Elmerio.Product.IdentityBroker
{
    using ZenmeDor;

    /// <summary>
    /// A field read and the field written from it.
    /// </summary>
    public class AttributeMappingInformation
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AttributeMappingInformation"/> class.
        /// </summary>
        public AttributeMappingInformation()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AttributeMappingInformation"/> class.
        /// </summary>
        /// <param name="sourceColumn">The field read.</param>
        /// <param name="targetColumn">The field written.</param>
        public AttributeMappingInformation(GroupedNameValueCollectionKey sourceColumn, GroupedNameValueCollectionKey targetColumn)
        {
            SourceColumn = sourceColumn;
            TargetColumn = targetColumn;
        }

        /// <summary>Gets or sets the field read.</summary>
        public GroupedNameValueCollectionKey SourceColumn { get; set; }

        /// <summary>Gets or sets the field written.</summary>
        public GroupedNameValueCollectionKey TargetColumn { get; set; }
    }
}

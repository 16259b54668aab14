namespace Elmerio.Product.IdentityBroker
{
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// The configuration of a rename (move) transformation.
    /// </summary>
    public class RenameFieldsTransformationInformation : IRenameFieldsTransformationInformation
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RenameFieldsTransformationInformation"/> class.
        /// </summary>
        public RenameFieldsTransformationInformation(IEnumerable<AttributeMappingInformation> columnMappings)
        {
            ColumnMappings = (columnMappings ?? Enumerable.Empty<AttributeMappingInformation>()).ToList();
        }

        /// <inheritdoc/>
        public IEnumerable<AttributeMappingInformation> ColumnMappings { get; private set; }
    }
}

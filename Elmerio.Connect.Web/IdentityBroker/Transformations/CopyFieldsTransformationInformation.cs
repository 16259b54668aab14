namespace Elmerio.Product.IdentityBroker
{
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// The configuration of a copy transformation.
    /// </summary>
    public class CopyFieldsTransformationInformation : ICopyFieldsTransformationInformation
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CopyFieldsTransformationInformation"/> class.
        /// </summary>
        public CopyFieldsTransformationInformation(IEnumerable<AttributeMappingInformation> attributeMappings)
        {
            AttributeMappings = (attributeMappings ?? Enumerable.Empty<AttributeMappingInformation>()).ToList();
        }

        /// <inheritdoc/>
        public IEnumerable<AttributeMappingInformation> AttributeMappings { get; private set; }

        /// <inheritdoc/>
        public bool Validate()
        {
            return AttributeMappings.Select(mapping => mapping.SourceColumn).Distinct().Count() == AttributeMappings.Count();
        }
    }
}

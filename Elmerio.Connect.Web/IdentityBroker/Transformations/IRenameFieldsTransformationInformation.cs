namespace Elmerio.Product.IdentityBroker
{
    using System.Collections.Generic;

    /// <summary>
    /// The configuration of a rename (move) transformation.
    /// </summary>
    public interface IRenameFieldsTransformationInformation
    {
        /// <summary>Gets the fields renamed and their new names.</summary>
        IEnumerable<AttributeMappingInformation> ColumnMappings { get; }
    }
}

namespace Elmerio.Product.IdentityBroker
{
    using System.Collections.Generic;

    /// <summary>
    /// The configuration of a copy transformation.
    /// </summary>
    public interface ICopyFieldsTransformationInformation
    {
        /// <summary>Gets the fields copied and where to.</summary>
        IEnumerable<AttributeMappingInformation> AttributeMappings { get; }

        /// <summary>
        /// Checks the mappings: no field is copied twice.
        /// </summary>
        /// <returns>True when no two mappings read the same field.</returns>
        bool Validate();
    }
}

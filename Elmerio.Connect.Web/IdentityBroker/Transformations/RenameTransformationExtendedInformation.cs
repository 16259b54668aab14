namespace Elmerio.Product.IdentityBroker
{
    using System.Collections.Generic;

    /// <summary>
    /// Identity Broker API data contract: the configuration of a rename (move) transformation.
    /// </summary>
    public class RenameTransformationExtendedInformation
    {
        /// <summary>Gets or sets the fields renamed and their new names.</summary>
        public List<AttributeMappingInformation> ColumnMappings { get; set; }
    }
}

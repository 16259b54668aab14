namespace Elmerio.Product.IdentityBroker
{
    using System.Collections.Generic;

    /// <summary>
    /// Identity Broker API data contract: the configuration of a copy transformation.
    /// </summary>
    public class CopyTransformationExtendedInformation
    {
        /// <summary>Gets or sets the fields copied and where to.</summary>
        public List<AttributeMappingInformation> AttributeMappings { get; set; }
    }
}

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>
    /// Identity Broker API data contract: the configuration of a PowerShell transformation.
    /// </summary>
    public class PowerShellTransformationExtendedInformation
    {
        /// <summary>Gets or sets the script run on the entities read.</summary>
        public string TransformationScript { get; set; }

        /// <summary>Gets or sets the script run on the entities written.</summary>
        public string ReverseTransformationScript { get; set; }

        /// <summary>Gets or sets the script that gives the fields the transformation adds.</summary>
        public string SchemaScript { get; set; }
    }
}

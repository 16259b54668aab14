namespace Elmerio.Product.IdentityBroker
{
    /// <summary>
    /// Identity Broker API data contract of one transformation's configuration: the part its type adds.
    /// </summary>
    /// <typeparam name="TExtended">The type's part of the configuration.</typeparam>
    public class TransformationApiInformation<TExtended>
    {
        /// <summary>Gets or sets the type's part of the configuration.</summary>
        public TExtended Extended { get; set; }
    }
}

namespace Elmerio.Product.IdentityBroker
{
    using ZenmeDor;

    /// <summary>
    /// Identity Broker API data contract: the configuration of a constant value transformation.
    /// </summary>
    public class ConstantTransformationExtendedInformation
    {
        /// <summary>Gets or sets the field written.</summary>
        public GroupedNameValueCollectionKey TargetKey { get; set; }

        /// <summary>Gets or sets the type of the value.</summary>
        public ZenmeDor.ValueType ValueType { get; set; }

        /// <summary>Gets or sets the value.</summary>
        public string Value { get; set; }
    }
}

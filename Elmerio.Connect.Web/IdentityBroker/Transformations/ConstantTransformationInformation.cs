namespace Elmerio.Product.IdentityBroker
{
    using ZenmeDor;

    /// <summary>
    /// The configuration of a constant value transformation.
    /// </summary>
    public class ConstantTransformationInformation : IConstantTransformationInformation
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ConstantTransformationInformation"/> class.
        /// </summary>
        public ConstantTransformationInformation(string value, ZenmeDor.ValueType valueType, GroupedNameValueCollectionKey targetKey)
        {
            Value = value;
            ValueType = valueType;
            TargetKey = targetKey;
        }

        /// <inheritdoc/>
        public GroupedNameValueCollectionKey TargetKey { get; private set; }

        /// <inheritdoc/>
        public ZenmeDor.ValueType ValueType { get; private set; }

        /// <inheritdoc/>
        public string Value { get; private set; }
    }
}

namespace Elmerio.Product.IdentityBroker
{
    using ZenmeDor;

    /// <summary>
    /// The configuration of a constant value transformation.
    /// </summary>
    public interface IConstantTransformationInformation
    {
        /// <summary>Gets the field written.</summary>
        GroupedNameValueCollectionKey TargetKey { get; }

        /// <summary>Gets the type of the value.</summary>
        ZenmeDor.ValueType ValueType { get; }

        /// <summary>Gets the value.</summary>
        string Value { get; }
    }
}

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>The value types the change log formats test.</summary>
    public static class EntityValueTypes
    {
        /// <summary>Binary values (base64 in the change log).</summary>
        public const ZenmeDor.ValueType Binary = ZenmeDor.ValueType.Binary;
    }
}

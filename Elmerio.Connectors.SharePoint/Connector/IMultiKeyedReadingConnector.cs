namespace Elmerio.Product.IdentityBroker
{
    using ZenmeDor;

    /// <summary>
    /// A connector that reads by key, reports changed keys and moves an entity to a new key.
    /// </summary>
    public interface IMultiKeyedReadingConnector : IMultiKeyedSelectiveReadingConnector, IMultiKeyedIdPollingConnector
    {
        /// <summary>Moves an entity to a new key.</summary>
        void ModifyAnchor(MultiKeyValue<GroupedNameValueCollectionKey> oldKey, MultiKeyValue<GroupedNameValueCollectionKey> newKey);
    }
}

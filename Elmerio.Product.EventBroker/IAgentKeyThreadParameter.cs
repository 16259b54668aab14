/*
 * Exposes, read-only, an agent paired with a GroupedNameValueCollectionKey.
 */
using ZenmeDor;

namespace Elmerio.Product.EventBroker
{
    public interface IAgentKeyThreadParameter
    {
        GroupedNameValueCollectionKey StoredValuesKey { get; }

        IAgent Agent { get; }
    }
}

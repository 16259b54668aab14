namespace Elmerio.Product.IdentityBroker
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// The outcome of a save by key: the keys that failed, each with its error.
    /// </summary>
    public interface ISaveKeyedResults<TKey>
    {
        /// <summary>Records that the save of the key failed.</summary>
        void SetFailed(TKey key, Exception exception);

        /// <summary>Records that the save of each of the keys failed with the one error.</summary>
        void SetFailed(IEnumerable<TKey> keys, Exception exception);
    }
}

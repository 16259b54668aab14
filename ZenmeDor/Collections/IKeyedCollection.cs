namespace ZenmeDor
{
    using System.Collections.Generic;

    /// <summary>
    /// This interface is an item that carries its own key.
    /// </summary>
    /// <typeparam name="TKey">The type of the key.</typeparam>
    public interface IKeyedItem<out TKey>
    {
        /// <summary>
        /// This property returns the key of the item.
        /// </summary>
        TKey Key
        {
            get;
        }
    }

    /// <summary>
    /// This interface is a collection of items that can be looked up by their own keys.
    /// </summary>
    /// <typeparam name="TKey">The type of the keys.</typeparam>
    /// <typeparam name="TItem">The type of the items.</typeparam>
    public interface IKeyedCollection<TKey, TItem> : ICollection<TItem>
        where TItem : IKeyedItem<TKey>
    {
        /// <summary>
        /// This indexer returns the item of a key.
        /// </summary>
        /// <param name="key">The key.</param>
        TItem this[TKey key]
        {
            get;
        }

        /// <summary>
        /// This method gets the item of a key.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <param name="value">The item found, or the default value.</param>
        /// <returns>True when the key is present.</returns>
        bool TryGetValue(TKey key, out TItem value);

        /// <summary>
        /// This method removes the item of a key.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <returns>True when an item was removed.</returns>
        bool Remove(TKey key);

        /// <summary>
        /// This method returns whether a key is present.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <returns>True when the key is present.</returns>
        bool ContainsKey(TKey key);
    }
}

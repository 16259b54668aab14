namespace ZenmeDor
{
    using System.Collections.Generic;

    /// <summary>
    /// This interface is a dictionary guarded by a lock that can give snapshots of its keys and values.
    /// </summary>
    /// <typeparam name="TKey">The type of the keys.</typeparam>
    /// <typeparam name="TValue">The type of the values.</typeparam>
    public interface IThreadsafeDictionary<TKey, TValue> : IDictionary<TKey, TValue>, IThreadsafeCollection<KeyValuePair<TKey, TValue>>
    {
        /// <summary>
        /// This method returns a snapshot of the keys.
        /// </summary>
        /// <returns>An array of the keys.</returns>
        TKey[] GetKeysArray();

        /// <summary>
        /// This method returns a snapshot of the values.
        /// </summary>
        /// <returns>An array of the values.</returns>
        TValue[] GetValuesArray();
    }
}

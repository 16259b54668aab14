namespace ZenmeDor
{
    using System.Collections.Generic;

    /// <summary>
    /// This interface is a collection guarded by a lock that can give a snapshot of its items.
    /// </summary>
    /// <typeparam name="T">The type of the items.</typeparam>
    public interface IThreadsafeCollection<T> : ICollection<T>
    {
        /// <summary>
        /// This method returns a snapshot of the items.
        /// </summary>
        /// <returns>An array of the items.</returns>
        T[] GetArray();
    }

    /// <summary>
    /// This interface is a list guarded by a lock.
    /// </summary>
    /// <typeparam name="T">The type of the items.</typeparam>
    public interface IThreadsafeList<T> : IList<T>, IThreadsafeCollection<T>
    {
    }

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

    /// <summary>
    /// This interface is a dictionary whose values are unique and can be looked up in reverse.
    /// </summary>
    /// <typeparam name="T1">The type of the keys.</typeparam>
    /// <typeparam name="T2">The type of the values.</typeparam>
    public interface ITwoWayDictionary<T1, T2> : IDictionary<T1, T2>
    {
        /// <summary>
        /// This method returns whether a value is present.
        /// </summary>
        /// <param name="reverseKey">The value to look for.</param>
        /// <returns>True when the value is present.</returns>
        bool ContainsReverseKey(T2 reverseKey);

        /// <summary>
        /// This method gets the key of a value.
        /// </summary>
        /// <param name="reverseKey">The value to look for.</param>
        /// <param name="reverseValue">The key found, or the default value.</param>
        /// <returns>True when the value is present.</returns>
        bool TryGetReverseValue(T2 reverseKey, out T1 reverseValue);
    }

    /// <summary>
    /// This interface is a two-way dictionary guarded by a lock.
    /// </summary>
    /// <typeparam name="T1">The type of the keys.</typeparam>
    /// <typeparam name="T2">The type of the values.</typeparam>
    public interface IThreadsafeTwoWayDictionary<T1, T2> : ITwoWayDictionary<T1, T2>, IThreadsafeDictionary<T1, T2>
    {
    }

    /// <summary>
    /// This interface creates dictionaries.
    /// </summary>
    /// <typeparam name="TDictionary">The type of the dictionary created.</typeparam>
    /// <typeparam name="TKey">The type of the keys.</typeparam>
    /// <typeparam name="TValue">The type of the values.</typeparam>
    /// <typeparam name="TFactoryInfo">The type of the information used to create the dictionary.</typeparam>
    public interface IDictionaryFactory<out TDictionary, TKey, TValue, in TFactoryInfo> : IPlugInFactory<TDictionary, TFactoryInfo>
        where TDictionary : IDictionary<TKey, TValue>
    {
    }
}

namespace ZenmeDor
{
    using System;

    /// <summary>
    /// This interface is an identified bag of values keyed by group and value name, which reports
    /// each change.
    /// </summary>
    public interface IStoredValueCollection
    {
        /// <summary>
        /// This event is raised after a value is set or removed, or the values are cleared.
        /// </summary>
        event Action<IStoredValueCollection> ItemChanged;

        /// <summary>
        /// This property returns the identifier of the collection.
        /// </summary>
        Guid StoredValueCollectionId
        {
            get;
        }

        /// <summary>
        /// This property returns the number of values.
        /// </summary>
        int Count
        {
            get;
        }

        /// <summary>
        /// This method returns a copy of the collection with the same identifier.
        /// </summary>
        /// <returns>The copy.</returns>
        IStoredValueCollection Clone();

        /// <summary>
        /// This method gets a value, which must be present and of the type asked for.
        /// </summary>
        /// <typeparam name="T">The type of the value.</typeparam>
        /// <param name="key">The key.</param>
        /// <returns>The value.</returns>
        T GetValue<T>(GroupedNameValueCollectionKey key);

        /// <summary>
        /// This method gets a value, or the default value when it is not present.
        /// </summary>
        /// <typeparam name="T">The type of the value.</typeparam>
        /// <param name="key">The key.</param>
        /// <returns>The value.</returns>
        T GetValueOrDefault<T>(GroupedNameValueCollectionKey key);

        /// <summary>
        /// This method sets a value.
        /// </summary>
        /// <typeparam name="T">The type of the value.</typeparam>
        /// <param name="key">The key.</param>
        /// <param name="value">The value.</param>
        void SetValue<T>(GroupedNameValueCollectionKey key, T value);

        /// <summary>
        /// This method removes a value.
        /// </summary>
        /// <param name="key">The key.</param>
        void RemoveValue(GroupedNameValueCollectionKey key);

        /// <summary>
        /// This method returns whether a value is present.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <returns>True when present.</returns>
        bool Contains(GroupedNameValueCollectionKey key);

        /// <summary>
        /// This method removes every value.
        /// </summary>
        void ClearAllValues();
    }
}

namespace ZenmeDor
{
    /// <summary>
    /// This interface is a typed bag of values keyed by group and value name.
    /// </summary>
    /// <typeparam name="TBaseValue">The type every value derives from.</typeparam>
    public interface IGroupedNameValueCollection<TBaseValue>
    {
        /// <summary>
        /// This property returns the number of values.
        /// </summary>
        int Count
        {
            get;
        }

        /// <summary>
        /// This method returns a copy of the collection.
        /// </summary>
        /// <returns>The copy.</returns>
        IGroupedNameValueCollection<TBaseValue> Clone();

        /// <summary>
        /// This method gets a value, which must be present and of the type asked for.
        /// </summary>
        /// <typeparam name="T">The type of the value.</typeparam>
        /// <param name="key">The key.</param>
        /// <returns>The value.</returns>
        T GetValue<T>(GroupedNameValueCollectionKey key) where T : TBaseValue;

        /// <summary>
        /// This method gets a value, or the default value when it is not present.
        /// </summary>
        /// <typeparam name="T">The type of the value.</typeparam>
        /// <param name="key">The key.</param>
        /// <returns>The value.</returns>
        T GetValueOrDefault<T>(GroupedNameValueCollectionKey key) where T : TBaseValue;

        /// <summary>
        /// This method sets a value.
        /// </summary>
        /// <typeparam name="T">The type of the value.</typeparam>
        /// <param name="key">The key.</param>
        /// <param name="value">The value.</param>
        void SetValue<T>(GroupedNameValueCollectionKey key, T value) where T : TBaseValue;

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

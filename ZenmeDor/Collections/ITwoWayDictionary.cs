namespace ZenmeDor
{
    using System.Collections.Generic;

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
}

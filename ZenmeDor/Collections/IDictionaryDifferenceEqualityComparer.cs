namespace ZenmeDor
{
    using System.Collections.Generic;

    /// <summary>
    /// This interface compares two dictionaries and reports their differences.
    /// </summary>
    /// <typeparam name="TKey">The type of the keys.</typeparam>
    /// <typeparam name="TValue">The type of the values.</typeparam>
    public interface IDictionaryDifferenceEqualityComparer<TKey, TValue> :
        IDifferenceEqualityComparer<IDictionary<TKey, TValue>, TKey, TValue>
    {
    }
}

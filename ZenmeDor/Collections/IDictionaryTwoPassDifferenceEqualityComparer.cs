namespace ZenmeDor
{
    using System.Collections.Generic;

    /// <summary>
    /// This interface compares two dictionaries and, for each value that differs, the inside of
    /// the two values.
    /// </summary>
    /// <typeparam name="TKey">The type of the keys.</typeparam>
    /// <typeparam name="TValue">The type of the values.</typeparam>
    /// <typeparam name="TInnerKey">The type of the keys inside the values.</typeparam>
    /// <typeparam name="TInnerValue">The type of the values inside the values.</typeparam>
    public interface IDictionaryTwoPassDifferenceEqualityComparer<TKey, TValue, TInnerKey, TInnerValue> :
        IDifferenceEqualityComparerBase<IDictionary<TKey, TValue>, TKey, TValue, IDictionaryTwoPassDifferenceReport<TKey, TValue, TInnerKey, TInnerValue>, IDictionaryTwoPassDifference<TKey, TValue, TInnerKey, TInnerValue>>
    {
    }
}

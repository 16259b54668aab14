namespace ZenmeDor
{
    /// <summary>
    /// This interface compares two objects and reports their plain differences.
    /// </summary>
    /// <typeparam name="TObject">The type of the objects compared.</typeparam>
    /// <typeparam name="TKey">The type of the keys.</typeparam>
    /// <typeparam name="TValue">The type of the values.</typeparam>
    public interface IDifferenceEqualityComparer<TObject, TKey, TValue> :
        IDifferenceEqualityComparerBase<TObject, TKey, TValue, IDifferenceReport<TKey, TValue>, IDifference<TKey, TValue>>
    {
    }
}

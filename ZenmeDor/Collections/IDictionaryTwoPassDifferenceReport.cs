namespace ZenmeDor
{
    /// <summary>
    /// This interface is a report of two-pass differences.
    /// </summary>
    /// <typeparam name="TKey">The type of the keys.</typeparam>
    /// <typeparam name="TValue">The type of the values.</typeparam>
    /// <typeparam name="TInnerKey">The type of the keys inside the values.</typeparam>
    /// <typeparam name="TInnerValue">The type of the values inside the values.</typeparam>
    public interface IDictionaryTwoPassDifferenceReport<TKey, TValue, TInnerKey, TInnerValue> :
        IDifferenceReportBase<TKey, TValue, IDictionaryTwoPassDifference<TKey, TValue, TInnerKey, TInnerValue>, IDictionaryTwoPassDifferenceReport<TKey, TValue, TInnerKey, TInnerValue>>
    {
    }
}

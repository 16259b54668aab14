namespace ZenmeDor
{
    /// <summary>
    /// This interface is a report of plain differences.
    /// </summary>
    /// <typeparam name="TKey">The type of the keys.</typeparam>
    /// <typeparam name="TValue">The type of the values.</typeparam>
    public interface IDifferenceReport<TKey, TValue> :
        IDifferenceReportBase<TKey, TValue, IDifference<TKey, TValue>, IDifferenceReport<TKey, TValue>>
    {
    }
}

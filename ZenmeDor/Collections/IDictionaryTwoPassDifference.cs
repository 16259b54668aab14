namespace ZenmeDor
{
    /// <summary>
    /// This interface is a difference of value that also reports the differences inside the two values.
    /// </summary>
    /// <typeparam name="TKey">The type of the key.</typeparam>
    /// <typeparam name="TValue">The type of the values.</typeparam>
    /// <typeparam name="TInnerKey">The type of the keys inside the values.</typeparam>
    /// <typeparam name="TInnerValue">The type of the values inside the values.</typeparam>
    public interface IDictionaryTwoPassDifference<TKey, TValue, TInnerKey, TInnerValue> : IDifference<TKey, TValue>
    {
        /// <summary>
        /// This property returns the differences inside the two values.
        /// </summary>
        IDifferenceReport<TInnerKey, TInnerValue> Differences
        {
            get;
        }
    }
}

namespace ZenmeDor
{
    using System.Collections.Generic;

    /// <summary>
    /// This interface is the report of the differences between an original and a changed object.
    /// </summary>
    /// <typeparam name="TKey">The type of the keys.</typeparam>
    /// <typeparam name="TValue">The type of the values.</typeparam>
    /// <typeparam name="TDifferenceValue">The type of each difference of value.</typeparam>
    /// <typeparam name="TDifferenceReport">The type of the report itself.</typeparam>
    public interface IDifferenceReportBase<TKey, TValue, TDifferenceValue, TDifferenceReport>
        where TDifferenceValue : IDifference<TKey, TValue>
    {
        /// <summary>
        /// This property returns the keys whose values differ.
        /// </summary>
        ICollection<TDifferenceValue> DifferentValues
        {
            get;
        }

        /// <summary>
        /// This property returns the keys of the original object missing from the changed object.
        /// </summary>
        ICollection<IMissingValueDifference<TKey, TValue>> MissingFromChanged
        {
            get;
        }

        /// <summary>
        /// This property returns the keys of the changed object missing from the original object.
        /// </summary>
        ICollection<IMissingValueDifference<TKey, TValue>> MissingFromOriginal
        {
            get;
        }
    }
}

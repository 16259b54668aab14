namespace ZenmeDor
{
    using System.Collections.Generic;

    /// <summary>
    /// This interface compares two objects and reports their differences.
    /// </summary>
    /// <typeparam name="TObject">The type of the objects compared.</typeparam>
    /// <typeparam name="TKey">The type of the keys.</typeparam>
    /// <typeparam name="TValue">The type of the values.</typeparam>
    /// <typeparam name="TDifferenceReport">The type of the report.</typeparam>
    /// <typeparam name="TDifferenceValue">The type of each difference of value.</typeparam>
    public interface IDifferenceEqualityComparerBase<TObject, TKey, TValue, TDifferenceReport, TDifferenceValue> : IEqualityComparer<TObject>
    {
        /// <summary>
        /// This method reports the differences between an original and a changed object.
        /// </summary>
        /// <param name="original">The original object.</param>
        /// <param name="changed">The changed object.</param>
        /// <returns>The report.</returns>
        TDifferenceReport GetDifferences(TObject original, TObject changed);
    }
}

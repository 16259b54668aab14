namespace ZenmeDor
{
    using System.Collections.Generic;

    /// <summary>
    /// This interface is a key whose value differs between an original and a changed object.
    /// </summary>
    /// <typeparam name="TKey">The type of the key.</typeparam>
    /// <typeparam name="TValue">The type of the values.</typeparam>
    public interface IDifference<out TKey, out TValue>
    {
        /// <summary>
        /// This property returns the key.
        /// </summary>
        TKey Key
        {
            get;
        }

        /// <summary>
        /// This property returns the value in the original object.
        /// </summary>
        TValue OriginalValue
        {
            get;
        }

        /// <summary>
        /// This property returns the value in the changed object.
        /// </summary>
        TValue ChangedValue
        {
            get;
        }
    }

    /// <summary>
    /// This interface is a key present in only one of an original and a changed object.
    /// </summary>
    /// <typeparam name="TKey">The type of the key.</typeparam>
    /// <typeparam name="TValue">The type of the value.</typeparam>
    public interface IMissingValueDifference<out TKey, out TValue>
    {
        /// <summary>
        /// This property returns the key.
        /// </summary>
        TKey Key
        {
            get;
        }

        /// <summary>
        /// This property returns the value of the object that has the key.
        /// </summary>
        TValue MissingValue
        {
            get;
        }
    }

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

    /// <summary>
    /// This interface is a report of plain differences.
    /// </summary>
    /// <typeparam name="TKey">The type of the keys.</typeparam>
    /// <typeparam name="TValue">The type of the values.</typeparam>
    public interface IDifferenceReport<TKey, TValue> :
        IDifferenceReportBase<TKey, TValue, IDifference<TKey, TValue>, IDifferenceReport<TKey, TValue>>
    {
    }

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

    /// <summary>
    /// This interface compares two dictionaries and reports their differences.
    /// </summary>
    /// <typeparam name="TKey">The type of the keys.</typeparam>
    /// <typeparam name="TValue">The type of the values.</typeparam>
    public interface IDictionaryDifferenceEqualityComparer<TKey, TValue> :
        IDifferenceEqualityComparer<IDictionary<TKey, TValue>, TKey, TValue>
    {
    }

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

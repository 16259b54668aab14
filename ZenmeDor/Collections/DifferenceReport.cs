namespace ZenmeDor
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// This class holds the differences found between an original and a changed object.
    /// </summary>
    /// <typeparam name="TKey">The type of the keys.</typeparam>
    /// <typeparam name="TValue">The type of the values.</typeparam>
    /// <typeparam name="TDifferenceValue">The type of each difference of value.</typeparam>
    /// <typeparam name="TDifferenceReport">The type of the report itself.</typeparam>
    [Serializable]
    public abstract class DifferenceReportBase<TKey, TValue, TDifferenceValue, TDifferenceReport> :
        IDifferenceReportBase<TKey, TValue, TDifferenceValue, TDifferenceReport>
        where TDifferenceValue : IDifference<TKey, TValue>
    {
        private readonly List<TDifferenceValue> _DifferentValues = new List<TDifferenceValue>();

        private readonly List<IMissingValueDifference<TKey, TValue>> _MissingFromChanged = new List<IMissingValueDifference<TKey, TValue>>();

        private readonly List<IMissingValueDifference<TKey, TValue>> _MissingFromOriginal = new List<IMissingValueDifference<TKey, TValue>>();

        /// <summary>
        /// This property returns the keys whose values differ.
        /// </summary>
        public ICollection<TDifferenceValue> DifferentValues
        {
            get
            {
                return this._DifferentValues;
            }
        }

        /// <summary>
        /// This property returns the keys of the original object missing from the changed object.
        /// </summary>
        public ICollection<IMissingValueDifference<TKey, TValue>> MissingFromChanged
        {
            get
            {
                return this._MissingFromChanged;
            }
        }

        /// <summary>
        /// This property returns the keys of the changed object missing from the original object.
        /// </summary>
        public ICollection<IMissingValueDifference<TKey, TValue>> MissingFromOriginal
        {
            get
            {
                return this._MissingFromOriginal;
            }
        }
    }

    /// <summary>
    /// This class holds the plain differences found between an original and a changed object.
    /// </summary>
    /// <typeparam name="TKey">The type of the keys.</typeparam>
    /// <typeparam name="TValue">The type of the values.</typeparam>
    [Serializable]
    public class DifferenceReport<TKey, TValue> :
        DifferenceReportBase<TKey, TValue, IDifference<TKey, TValue>, IDifferenceReport<TKey, TValue>>,
        IDifferenceReport<TKey, TValue>
    {
    }

    /// <summary>
    /// This class holds the two-pass differences found between an original and a changed dictionary.
    /// </summary>
    /// <typeparam name="TKey">The type of the keys.</typeparam>
    /// <typeparam name="TValue">The type of the values.</typeparam>
    /// <typeparam name="TInnerKey">The type of the keys inside the values.</typeparam>
    /// <typeparam name="TInnerValue">The type of the values inside the values.</typeparam>
    [Serializable]
    public class DictionaryTwoPassDifferenceReport<TKey, TValue, TInnerKey, TInnerValue> :
        DifferenceReportBase<TKey, TValue, IDictionaryTwoPassDifference<TKey, TValue, TInnerKey, TInnerValue>, IDictionaryTwoPassDifferenceReport<TKey, TValue, TInnerKey, TInnerValue>>,
        IDictionaryTwoPassDifferenceReport<TKey, TValue, TInnerKey, TInnerValue>
    {
    }
}

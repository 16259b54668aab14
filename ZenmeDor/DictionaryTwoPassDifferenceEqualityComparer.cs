/*
 * Compares dictionaries of dictionary-like values in two passes. The base class walks the outer
 * keys. An injected inner comparer decides whether the values under a shared key are equal and,
 * when they are not, reports how they differ. The resulting report holds
 * DictionaryTwoPassDifference entries, each carrying that nested report.
 */
using System;
using System.Collections.Generic;

namespace ZenmeDor
{
    public class DictionaryTwoPassDifferenceEqualityComparer<TKey, TValue, TInnerKey, TInnerValue> : EnumerableObjectDifferenceEqualityComparerBase<IDictionary<TKey, TValue>, TKey, TValue, IDictionaryTwoPassDifferenceReport<TKey, TValue, TInnerKey, TInnerValue>, IDictionaryTwoPassDifference<TKey, TValue, TInnerKey, TInnerValue>>,
                                                                                                         IDictionaryTwoPassDifferenceEqualityComparer<TKey, TValue, TInnerKey, TInnerValue>
    {
        private readonly IDifferenceEqualityComparer<TValue, TInnerKey, TInnerValue> _InternalDifferenceComparer;

        public DictionaryTwoPassDifferenceEqualityComparer(IDifferenceEqualityComparer<TValue, TInnerKey, TInnerValue> innerDifferenceEqualityComparer)
        {
            if (innerDifferenceEqualityComparer == null)
            {
                throw new ArgumentNullException("innerDifferenceEqualityComparer");
            }

            _InternalDifferenceComparer = innerDifferenceEqualityComparer;
        }

        protected override IDictionaryTwoPassDifferenceReport<TKey, TValue, TInnerKey, TInnerValue> CreateDifferenceReport()
        {
            return new DictionaryTwoPassDifferenceReport<TKey, TValue, TInnerKey, TInnerValue>();
        }

        protected override bool ContainsKey(IDictionary<TKey, TValue> original, TKey changedKey)
        {
            return original.ContainsKey(changedKey);
        }

        /// <summary>
        /// The base calls this only for keys present in both dictionaries whose values ObjectsEqual
        /// rejected, so the inner GetDifferences runs once per changed key. Keys missing on one
        /// side go through CreateMissingDifference instead and get no nested report.
        /// </summary>
        protected override IDictionaryTwoPassDifference<TKey, TValue, TInnerKey, TInnerValue> CreateDifference(TKey originalKey, TValue originalValue, TValue changedValue)
        {
            return new DictionaryTwoPassDifference<TKey, TValue, TInnerKey, TInnerValue>(originalKey, originalValue, changedValue, _InternalDifferenceComparer.GetDifferences(originalValue, changedValue));
        }

        /// <summary>
        /// Value equality uses the inner comparer rather than object.Equals, so the comparer that
        /// builds the nested reports also decides which keys need one.
        /// </summary>
        protected override bool ObjectsEqual(TValue originalValue, TValue changedValue)
        {
            return _InternalDifferenceComparer.Equals(originalValue, changedValue);
        }

        protected override bool GetValue(IDictionary<TKey, TValue> objectToRetrieve, TKey originalKey, out TValue changedValue)
        {
            return objectToRetrieve.TryGetValue(originalKey, out changedValue);
        }
    }
}

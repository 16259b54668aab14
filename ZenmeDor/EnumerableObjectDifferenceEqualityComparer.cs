/*
 * Supplies the plain-report form of the key/value difference comparer: differing values become
 * Difference records in a DifferenceReport, and values are compared with object.Equals. Subclasses
 * still provide key presence and value lookup for their container type.
 */
using System;
using System.Collections.Generic;

namespace ZenmeDor
{
    public abstract class EnumerableObjectDifferenceEqualityComparer<TObject, TKey, TValue> : EnumerableObjectDifferenceEqualityComparerBase<TObject, TKey, TValue, IDifferenceReport<TKey, TValue>, IDifference<TKey, TValue>>,
                                                                                               IDifferenceEqualityComparer<TObject, TKey, TValue>
        where TObject : IEnumerable<KeyValuePair<TKey, TValue>>
    {
        protected override IDifference<TKey, TValue> CreateDifference(TKey originalKey, TValue originalValue, TValue changedValue)
        {
            // The record holds only the key and the two values, with no nested detail about how
            // the values differ.
            return new Difference<TKey, TValue>(originalKey, originalValue, changedValue);
        }

        protected override IDifferenceReport<TKey, TValue> CreateDifferenceReport()
        {
            return new DifferenceReport<TKey, TValue>();
        }

        protected override bool ObjectsEqual(TValue originalValue, TValue changedValue)
        {
            // Null values are compared without calling Equals on them.
            return object.Equals(originalValue, changedValue);
        }
    }
}

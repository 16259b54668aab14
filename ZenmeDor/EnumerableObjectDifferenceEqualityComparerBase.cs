/*
 * Computes differences and tests equality between two key/value collections, leaving container
 * access, value equality and result objects to subclasses through abstract hooks. GetDifferences
 * walks the original's pairs to find changed and removed keys, then walks the changed object's
 * pairs to find added keys, filling a report the subclass creates. Equals and GetHashCode rely on
 * the same hooks, so the class can also serve as an equality comparer for whole collections.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace ZenmeDor
{
    public abstract class EnumerableObjectDifferenceEqualityComparerBase<TObject, TKey, TValue, TDifferenceReport, TDifferenceValue> : IDifferenceEqualityComparerBase<TObject, TKey, TValue, TDifferenceReport, TDifferenceValue>
        where TObject : IEnumerable<KeyValuePair<TKey, TValue>>
        where TDifferenceReport : IDifferenceReportBase<TKey, TValue, TDifferenceValue, TDifferenceReport>
        where TDifferenceValue : IDifference<TKey, TValue>
    {
        protected abstract TDifferenceReport CreateDifferenceReport();
        protected abstract bool ContainsKey(TObject original, TKey changedKey);
        protected abstract TDifferenceValue CreateDifference(TKey originalKey, TValue originalValue, TValue changedValue);
        protected abstract bool ObjectsEqual(TValue originalValue, TValue changedValue);
        protected abstract bool GetValue(TObject objectToRetrieve, TKey originalKey, out TValue changedValue);

        #region IDictionaryDifferenceEqualityComparer<TKey,TValue,IDictionaryDifferenceReport<TKey,TValue>,IDictionaryValueDifference<TKey,TValue>> Members

        /// <summary>
        /// Example: original {a:1, b:2} and changed {a:1, b:3, c:4} give DifferentValues b (2 to
        /// 3), an empty MissingFromChanged, and MissingFromOriginal c with 4. Key a produces
        /// nothing.
        /// </summary>
        public TDifferenceReport GetDifferences(TObject original, TObject changed)
        {
            // Both arguments must be non-null. Either null throws ArgumentNullException before any
            // report is created.
            if (Equals(original, null))
            {
                throw new ArgumentNullException("original");
            }

            if (Equals(changed, null))
            {
                throw new ArgumentNullException("changed");
            }

            TDifferenceReport ret = CreateDifferenceReport();

            foreach (var comparisonToObject in original)
            {
                TKey originalKey = comparisonToObject.Key;
                TValue originalValue = comparisonToObject.Value;

                TValue changedValue;
                // GetValue does the presence check and the lookup in one call, so a key stored
                // with a default value in changed still counts as present.
                if (GetValue(changed, originalKey, out changedValue))
                {
                    if (!ObjectsEqual(originalValue, changedValue))
                    {
                        ret.DifferentValues.Add(CreateDifference(originalKey, originalValue, changedValue));
                    }
                }
                else
                {
                    ret.MissingFromChanged.Add(CreateMissingDifference(originalKey, originalValue));
                }
            }

            // This pass only looks for keys absent from original, because shared keys were already
            // handled in the first pass.
            foreach (var keyValuePair in changed)
            {
                TKey changedKey = keyValuePair.Key;
                if (!ContainsKey(original, changedKey))
                {
                    ret.MissingFromOriginal.Add(CreateMissingDifference(changedKey, keyValuePair.Value));
                }
            }

            return ret;
        }

        #endregion

        #region IEqualityComparer Members

        public virtual bool Equals(TObject x, TObject y)
        {
            bool ret = true;

            // Two nulls leave ret true. Exactly one null makes the collections unequal.
            if (ReferenceEquals(x, null) && !ReferenceEquals(y, null))
            {
                ret = false;
            }
            else if (!ReferenceEquals(x, null) && ReferenceEquals(y, null))
            {
                ret = false;
            }
            else if (!ReferenceEquals(x, null))
            {
                // LINQ Count() uses the collection's Count when it has one and enumerates
                // otherwise. For collections with unique keys, equal counts plus every key of x
                // being found in y mean the key sets match.
                if (x.Count() != y.Count())
                {
                    ret = false;
                }
                else
                {
                    foreach (var originalValue in x)
                    {
                        TKey key = originalValue.Key;
                        if (!ContainsKey(y, key))
                        {
                            ret = false;
                            break;
                        }

                        TValue referenceValue;
                        // The bool result is ignored because ContainsKey has already confirmed the
                        // key. ObjectsEqual then receives y's value first and x's value second.
                        GetValue(y, key, out referenceValue);

                        ret = ObjectsEqual(referenceValue, originalValue.Value);

                        if (ret == false)
                        {
                            break;
                        }
                    }
                }
            }

            return ret;
        }

        public virtual int GetHashCode(TObject obj)
        {
            if (Equals(obj, null))
            {
                throw new ArgumentNullException("obj");
            }

            int hashCode = 0;

            foreach (var pair in obj)
            {
                // Each pair contributes the XOR of its key and value hashes, and the pairs are
                // XORed together, so enumeration order does not change the result.
                hashCode = hashCode ^ (pair.Key.GetHashCode() ^ pair.Value.GetHashCode());
            }

            return hashCode;
        }

        #endregion

        /// <summary>
        /// This is used for both missing directions, so overriding it changes the entries in
        /// MissingFromChanged and MissingFromOriginal alike.
        /// </summary>
        protected virtual IMissingValueDifference<TKey, TValue> CreateMissingDifference(TKey key, TValue value)
        {
            return new MissingValueDifference<TKey, TValue>(key, value);
        }
    }
}

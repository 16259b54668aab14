/*
 * Specializes the key/value difference comparer for dictionaries, supplying key presence and value
 * lookup through the dictionary's ContainsKey and TryGetValue. Value equality, report building and
 * the difference walk come from EnumerableObjectDifferenceEqualityComparer and its base.
 */
using System.Collections.Generic;

namespace ZenmeDor
{
    public class DictionaryDifferenceEqualityComparer<TKey, TValue> : EnumerableObjectDifferenceEqualityComparer<IDictionary<TKey, TValue>, TKey, TValue>,
                                                                      IDictionaryDifferenceEqualityComparer<TKey, TValue>
    {
        protected override bool ContainsKey(IDictionary<TKey, TValue> original, TKey changedKey)
        {
            return original.ContainsKey(changedKey);
        }

        protected override bool GetValue(IDictionary<TKey, TValue> objectToRetrieve, TKey originalKey, out TValue changedValue)
        {
            return objectToRetrieve.TryGetValue(originalKey, out changedValue);
        }
    }
}

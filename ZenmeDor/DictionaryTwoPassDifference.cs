/*
 * A difference record for one dictionary key whose value changed. Alongside the original and
 * changed values, it carries a nested report of how those inner values differ.
 */
using System;

namespace ZenmeDor
{
    public class DictionaryTwoPassDifference<TKey, TValue, TInnerKey, TInnerValue> : Difference<TKey, TValue>, IDictionaryTwoPassDifference<TKey, TValue, TInnerKey, TInnerValue>
    {
        private readonly IDifferenceReport<TInnerKey, TInnerValue> _Differences;

        public DictionaryTwoPassDifference(TKey key, TValue originalValue, TValue changedValue, IDifferenceReport<TInnerKey, TInnerValue> differences)
            : base(key, originalValue, changedValue)
        {
            // The nested report is required. A null report throws after the base constructor has
            // already run.
            if (differences == null)
            {
                throw new ArgumentNullException("differences");
            }
            
            _Differences = differences;
        }
        
        #region Implementation of IDictionaryTwoPassDifference<TKey,TValue,TInnerKey,TInnerValue>

        public IDifferenceReport<TInnerKey, TInnerValue> Differences
        {
            get { return _Differences; }
        }

        #endregion
    }
}

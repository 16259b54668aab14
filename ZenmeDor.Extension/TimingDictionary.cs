/*
 * Dictionary of timings keyed by each timing's own Key, letting callers add, test, remove and
 * enumerate ITiming values directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZenmeDor;

namespace ZenmeDor.Extension {
    public class TimingDictionary : Dictionary<Guid, ITiming>, ITimingDictionary {
        #region ITimingDictionary Members

        public void Add(ITiming timing) {
         // A second timing with the same key makes Dictionary.Add throw ArgumentException.
         base.Add(timing.Key, timing);
        }

        public bool Contains(ITiming item) {
            // Membership is by key only, so a different instance that shares the key counts as
            // contained.
            return Keys.Contains(item.Key);
        }

        public void CopyTo(ITiming[] array, int arrayIndex) {
            if (array == null) {
                throw new ArgumentNullException("array");
            }

            if (arrayIndex < 0) {
                throw new ArgumentOutOfRangeException("arrayIndex");
            }

            Values.CopyTo(array, arrayIndex);
        }

        public bool Remove(ITiming item) {
           return Remove(item.Key);
        }

        public bool IsReadOnly {
            get {
               return false;
            }
        }

        /// <summary>
        /// Enumerating as ITiming yields the values, not key-value pairs.
        /// </summary>
        IEnumerator<ITiming> IEnumerable<ITiming>.GetEnumerator() {
            return Values.GetEnumerator();
        }

        #endregion
    }
}

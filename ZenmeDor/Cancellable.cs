/*
 * Holds a one-way cancel flag: Cancel sets it, nothing resets it, and volatile makes the write
 * visible to other threads.
 */
using System;

namespace ZenmeDor
{
    [Serializable]
    public class Cancellable : ICancellable
    {
        volatile bool _Cancelled;

        public bool Cancelled
        {
            get
            {
                return _Cancelled;
            }
        }

        public void Cancel()
        {
            _Cancelled = true;
        }
    }
}

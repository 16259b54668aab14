/*
 * Fires once, at the first check at or after a given time, then expires so every later check
 * returns false.
 */
using System;

namespace ZenmeDor
{
    public class OnceOffTiming : TimingBase
    {
        private readonly DateTime _PerformTimeStamp;

        public OnceOffTiming(DateTime performTimeStamp)
        {
            _PerformTimeStamp = performTimeStamp;
        }

        protected override bool CheckTimingDueBase()
        {
            bool Result;

            if (TimingExpired)
                Result = false;
            else if (CurrentTime >= _PerformTimeStamp)
            {
                Result = true;
                this.SetTimingExpired();
            }
            else Result = false;

            return Result;
        }
    }
}

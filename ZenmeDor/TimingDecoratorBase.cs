/*
 * Wraps another timing and by default forwards CheckDue and TimingExpired to it. Subclasses
 * override CheckDue to return false in some cases without asking the inner timing.
 */
using System;

namespace ZenmeDor
{
    public abstract class TimingDecoratorBase : ITiming
    {
        private readonly ITiming _Timing;

        protected TimingDecoratorBase(ITiming timing)
        {
            if (timing == null)
                throw new ArgumentNullException("timing");

            _Timing = timing;
        }

        protected ITiming Timing { get { return _Timing; } }

        public virtual bool CheckDue()
        {
            return _Timing.CheckDue();
        }

        /// <summary>
        /// Independent of any UseLocalTime on the wrapped timing; only this decorator's CurrentTime
        /// reads it.
        /// </summary>
        public bool UseLocalTime { get; set; }

        protected DateTime CurrentTime
        {
            get
            {
                if (this.UseLocalTime)
                    return TimeZoneInfo.ConvertTime(DateTime.UtcNow, TimeZoneInfo.Local);
                else
                    return DateTime.UtcNow;
            }
        }

        /// <summary>
        /// Virtual so that a decorator which expires on its own, like the expiry decorator, can
        /// report that.
        /// </summary>
        public virtual bool TimingExpired
        {
            get { return _Timing.TimingExpired; }
        }
    }
}

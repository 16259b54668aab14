/*
 * Base for timings that wrap another ITiming and change how it behaves. It keeps the key and the
 * wrapped timing and supplies the current time in UTC or local time. By default it forwards
 * CheckDue, Increment and TimingExpired to the wrapped timing, and it leaves NextRun, DisplayValue
 * and Clone to subclasses.
 */
using System;
using ZenmeDor;

namespace ZenmeDor.Extension
{
    public abstract class TimingDecoratorBase : ITiming
    {
        private Guid _ID;
        private readonly ITiming _Timing;

        protected TimingDecoratorBase(Guid id, ITiming timing, bool useLocalTime)
        {
            if (timing == null) 
            {
                throw new ArgumentNullException("timing"); 
            }

            _ID = id;
            _Timing = timing;
            UseLocalTime = useLocalTime;
        }

        public ITiming Timing { get { return _Timing; } }

        internal bool UseLocalTime { get; set; }

        protected DateTime CurrentTime
        {
            get
            {
                // Local time comes from converting the current UTC time to the machine's local
                // zone.
                if (UseLocalTime) {return TimeZoneInfo.ConvertTime(DateTime.UtcNow, TimeZoneInfo.Local);}
                else {return DateTime.UtcNow;}
            }
        }

        public virtual bool CheckDue()
        {
            return Timing.CheckDue();
        }

        public virtual TimeSpan Increment { get { return Timing.Increment; } }

        /// <summary>
        /// Found by subtraction, so it is negative once the run has passed, and it runs the
        /// subclass's NextRun getter along with any side effects that getter has.
        /// </summary>
        public TimeSpan TimeToNextRun
        {
            get
            {
                return NextRun - CurrentTime;
            }
        }

        /// <summary>
        /// Replaces the key given at construction; Key returns the new value from then on.
        /// </summary>
        public void SetKey(Guid id)
        {
            _ID = id;
        }

        #region ITiming Members

        public abstract DateTime NextRun { get; }

        public abstract string DisplayValue();

        public virtual bool TimingExpired { get { return Timing.TimingExpired; } }
        #endregion

        #region IKeyedItem<Guid> Members

        public Guid Key
        {
            get { return _ID; }
        }

        #endregion

        #region ICloneable<ITiming> Members
        
        public abstract ITiming Clone();
        #endregion
    }
}

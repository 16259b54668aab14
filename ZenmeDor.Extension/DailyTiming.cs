/*
 * A repeating timing that is due at a fixed time of day every given number of days. Each
 * constructor checks its inputs and places the first run at or after the current time, counted
 * either from today or from a start date. CheckTimingDueBase then reports due once the clock
 * reaches that run and moves it forward in whole steps of the interval. Increment exposes the
 * interval, and Clone rebuilds the timing through the constructor that matches how it was made.
 */
using System;

namespace ZenmeDor.Extension
{
    public class DailyTiming : TimingBase
    {
        private readonly int _NumberOfDays;
        private readonly TimeSpan _TimeOfDay;
        private DateTime _NextRun;

        #region Constructors

        public DailyTiming(Guid id, TimeSpan timeOfDay, int numberOfDays, bool useLocalTime) 
            : base(id)
        {
            // Zero is a timing at midnight.
            if (timeOfDay < TimeSpan.Zero)
            {
                throw new ArgumentOutOfRangeException("timeOfDay", TimingResources.TimeSpanNotGreaterThanZeroErrorMessage);
            }

            // An interval below one day is refused, which also keeps the forward-stepping loops
            // below from running forever.
            if (numberOfDays < 1)
            {
                throw new ArgumentOutOfRangeException("numberOfDays");
            }

            UseLocalTime = useLocalTime;
            _TimeOfDay = timeOfDay;
            _NumberOfDays = numberOfDays;

            DateTime currentDate = CurrentTime;

            DateTime timeOfDayOnCurrentDate = currentDate.Date.Add(_TimeOfDay);

            // If today's time has already passed, the first run moves one interval on. Example: at
            // 10:00, with a time of 08:00 and an interval of 2, the first run is 08:00 two days
            // later.
            _NextRun = timeOfDayOnCurrentDate < CurrentTime ? timeOfDayOnCurrentDate.AddDays(_NumberOfDays) : timeOfDayOnCurrentDate;

            // Steps forward until the run is not before the clock, reading CurrentTime again on
            // each test.
            while (_NextRun < CurrentTime)
            {
                _NextRun = _NextRun.AddDays(_NumberOfDays);
            }
        }

        /// <summary>
        /// Anchors the schedule to startFromDate, so runs fall on that date plus whole multiples of
        /// the interval. Example: start on day 1 at 08:00, every 3 days, with the clock at 10:00 on
        /// day 5. Day 1 and day 4 are past, so the first run is 08:00 on day 7. A start date in the
        /// future is used as it is.
        /// </summary>
        public DailyTiming(Guid id, TimeSpan timeOfDay, int numberOfDays, bool useLocalTime, DateTime startFromDate)
            : base(id)
        {
            if (timeOfDay < TimeSpan.Zero)
            {
                throw new ArgumentOutOfRangeException("timeOfDay", TimingResources.TimeSpanNotGreaterThanZeroErrorMessage);
            }

            if (numberOfDays < 1)
            {
                throw new ArgumentOutOfRangeException("numberOfDays");
            }

            UseLocalTime = useLocalTime;
            _TimeOfDay = timeOfDay;
            _NumberOfDays = numberOfDays;
            StartFrom = startFromDate;

            // Only the date part of startFromDate is used; its time is replaced by the configured
            // time of day.
            DateTime timeOfDayOnStartFromDate = startFromDate.Date.Add(_TimeOfDay);
            
            _NextRun = timeOfDayOnStartFromDate < CurrentTime ? timeOfDayOnStartFromDate.AddDays(_NumberOfDays) : timeOfDayOnStartFromDate;

            while (_NextRun < CurrentTime)
            {
                _NextRun = _NextRun.AddDays(_NumberOfDays);
            }
        }
        #endregion

        public DateTime StartFrom { get; private set; }
        public int NumberOfDays { get { return _NumberOfDays; } }
        public TimeSpan TimeOfDay { get { return _TimeOfDay; } }

        public override TimeSpan Increment
        {
            // ExclusionTimingDecoratorBase adds this span to step from one run to the next when
            // skipping excluded runs.
            get { return new TimeSpan(_NumberOfDays,0,0,0); }
        }

        #region ITiming Members

        public override string DisplayValue()
        {
            return String.Format(TimingResources.DailyTimingDisplayValueTemplate, NumberOfDays, TimeOfDay, StartFrom.ToShortDateString());
        }

        public override DateTime NextRun
        {
            get { return _NextRun; }
        }
        #endregion

        #region TimingBase Abstract Methods

        /// <summary>
        /// Reports due when the clock has reached the pending run, then moves that run past the
        /// clock. Several missed runs give a single true: with a daily interval and three runs
        /// missed, one call returns true and moves the run to the first occurrence at or after now.
        /// </summary>
        protected override bool CheckTimingDueBase()
        {
            bool checkDue;
            if (CurrentTime >= _NextRun)
            {
                while (_NextRun < CurrentTime)
                {
                    _NextRun = _NextRun.AddDays(_NumberOfDays);
                }
                checkDue = true;
            }
            else
            {
                checkDue = false;
            }
            return checkDue;
        }
        #endregion

        #region ICloneable<ITiming> Overridden Methods
        public override ITiming Clone()
        {
            // StartFrom keeps its default DateTime.MinValue when the first constructor was used.
            // Either way, the clone works out its next run from the current clock rather than
            // copying this timing's pending run.
            if (!StartFrom.Equals(DateTime.MinValue))
            {
                return new DailyTiming(Key, _TimeOfDay, _NumberOfDays, UseLocalTime, StartFrom);
            }

            return new DailyTiming(Key, _TimeOfDay, _NumberOfDays, UseLocalTime);
        }
        #endregion
    }
}

using System;


namespace ZenmeDor.Extension
{
    /// <summary>
    /// A Timing Event that will repeat at a specified <see cref="TimeSpan"/>
    /// </summary>
    public class RecurringTimespanTiming : TimingBase
    {
        private const string TimeSpanNotGreaterThanZeroError = "Must be greater than zero.";
        private readonly TimeSpan _TimeSpan;
        private DateTime _NextRun;

        /// <summary>
        /// Initializes a new instance of the <see cref="RecurringTimespanTiming"/> class.
        /// </summary>
        /// <param name="id">The ID of this Timing</param>
        /// <param name="timeSpan">The time span.</param>
        public RecurringTimespanTiming(Guid id, TimeSpan timeSpan)
            : this(id, timeSpan, true)
        {
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="RecurringTimespanTiming"/> class.
        /// </summary>
        /// <param name="id">The ID of this Timing</param>
        /// <param name="timeSpan">The time span.</param>
        /// <param name="useLocalTime">Whether the local time should be used.</param>
        public RecurringTimespanTiming(Guid id, TimeSpan timeSpan, bool useLocalTime)
            : this(id, timeSpan, DateTime.UtcNow.Add(timeSpan), useLocalTime, false)
        {
        }
        /// <summary>
        /// Initializes a new instance of a <see cref="RecurringTimespanTiming"/>
        /// </summary>
        /// <param name="id">The ID of this Timing</param>
        /// <param name="timeSpan">Recurring timespan</param>
        /// <param name="firstDue">The first due time.</param>
        /// <param name="useLocalTime">Whether the local time should be used to perform the timing</param>
        /// <param name="startFromSpecified">Whether a start time was actually supplied or not.</param>
        public RecurringTimespanTiming(Guid id, TimeSpan timeSpan, DateTime firstDue, bool useLocalTime, bool startFromSpecified) : base(id)
        {
            // A zero or negative span is rejected because the catch-up loop below and each later
            // step would never move forward.
            if (timeSpan <= TimeSpan.Zero)
            {
                throw new ArgumentOutOfRangeException("timeSpan", TimeSpanNotGreaterThanZeroError);
            }
            UseLocalTime = useLocalTime;
            _TimeSpan = timeSpan;
            // In local time without a start, the first run is now plus one span by CurrentTime;
            // otherwise it is the given first due time.
            _NextRun = (UseLocalTime && !startFromSpecified) ? CurrentTime.Add(timeSpan) : firstDue;
            // MinValue here records "no start supplied", and Clone relies on that.
            StartFrom = startFromSpecified ? firstDue : DateTime.MinValue;
            // These should all be in the future.
            while (_NextRun < CurrentTime)
            {
                _NextRun = _NextRun.Add(_TimeSpan);
            }
        }

        /// <summary>
        /// Gets the increment of the timing.
        /// </summary>
        /// <value>Value of type <see cref="TimeSpan"/></value>
        public override TimeSpan Increment
        {
            get { return _TimeSpan; }
        }

        /// <summary>
        /// Displays the properties of the Timing instance.
        /// </summary>
        /// <returns>An <see cref="string"/> representing the Timing instance</returns>
        public override string DisplayValue()
        {
            return string.Format(TimingResources.RecurringTimeSpanTimingDisplayValueTemplate, Increment, StartFrom, StartFrom.TimeOfDay);
        }

        /// <summary>
        /// Gets the time stamp from which the timing to commence
        /// </summary>
        public DateTime StartFrom { get; private set; }

        /// <summary>
        /// Method to be implemented by <see cref="TimingBase"/> extenders.
        /// </summary>
        /// <returns>Whether the timing is due.</returns>
        protected override bool CheckTimingDueBase()
        {
            if (CurrentTime >= _NextRun)
            {
                // The next run advances exactly one span from the last due time, not from now, so
                // after a long gap several checks in a row return true until the schedule catches
                // up.
                _NextRun = _NextRun.Add(_TimeSpan);
                return true;
            }
            return false;
        }

        public override ITiming Clone()
        {
            // A clone with a start keeps the original phase; a clone without one restarts one span
            // from now.
            if (!StartFrom.Equals(DateTime.MinValue))
            {
                return new RecurringTimespanTiming(Key, _TimeSpan, StartFrom, UseLocalTime, true);
            }
            else
            {
                return new RecurringTimespanTiming(Key, _TimeSpan, UseLocalTime);
            }
        }

        /// <summary>
        /// Gets the next run for the Timing. Should only be called after <see cref="ITiming.CheckDue"/> returns true.
        /// </summary>
        /// <value>Value of type <see cref="DateTime"/></value>
        public override DateTime NextRun
        {
            get { return _NextRun; }
        }
    }
}

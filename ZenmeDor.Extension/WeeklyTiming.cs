namespace ZenmeDor.Extension
{
    using System;
    using Elmerio.Product.EventBroker;

    /// <summary>
    /// Defines a timing that runs on a weekly basis.
    /// </summary>
    public class WeeklyTiming : TimingBase
    {
        private const int DaysInAWeek = 7;
        private readonly DayOfWeek _DayOfWeek;
        private readonly int _NumberOfWeeks;
        private readonly TimeSpan _TimeOfDay;
        private readonly int _IncrementInDays;
        private DateTime _NextRun;

        /// <summary>
        /// Initialises an instance of the <see cref="WeeklyTiming" /> class.
        /// </summary>
        /// <param name="id"><see cref="Guid" /> value that is the key for this instance.</param>
        /// <param name="dayOfWeek"><see cref="DayOfWeek" /> to do the time look up.</param>
        /// <param name="timeOfDay"><see cref="TimeSpan" /> the time of day the run should take place.</param>
        /// <param name="numberOfWeeks">Number of weeks to increment by every run.</param>
        public WeeklyTiming(Guid id, DayOfWeek dayOfWeek, TimeSpan timeOfDay, int numberOfWeeks, bool useLocalTime)
            : base(id)
        {
            this._NumberOfWeeks = numberOfWeeks;
            this._DayOfWeek = dayOfWeek;
            this._TimeOfDay = timeOfDay;
            this.UseLocalTime = useLocalTime;

            // This constructor has no start date, so the first run is worked out from the current
            // time.
            var currentDayOfWeek = this.CurrentTime.DayOfWeek;
            // The day difference can be negative, for example -2 when Wednesday is wanted on a
            // Friday; the loop below then moves the date forward by whole increments.
            this._NextRun = ((currentDayOfWeek != this.DayOfWeek)
                                  ? this.CurrentTime.Date.AddDays(
                                        (int)this.DayOfWeek - (int)currentDayOfWeek).Add(
                                            timeOfDay)
                                  : this.CurrentTime.Date.Add(timeOfDay));
            // With one week the increment is 7 days, with three weeks it is 21 days.
            this._IncrementInDays = WeeklyTiming.DaysInAWeek * this.NumberOfWeeks;
            if (this._IncrementInDays <= 0)
            {
                throw new ArgumentOutOfRangeException("numberOfWeeks");
            }

            // The increment is positive, so the loop ends.
            while (this._NextRun < this.CurrentTime)
            {
                this._NextRun = this._NextRun.AddDays(this._IncrementInDays);
            }
        }

        /// <summary>
        /// Initialises an instance of the <see cref="WeeklyTiming" /> class.
        /// </summary>
        /// <param name="id"><see cref="Guid" /> value that is the key for this instance.</param>
        /// <param name="dayOfWeek"><see cref="DayOfWeek" /> to do the time look up.</param>
        /// <param name="timeOfDay"><see cref="TimeSpan" /> the time of day the run should take place.</param>
        /// <param name="numberOfWeeks">Number of weeks to increment by every run.</param>
        /// <param name="useLocalTime">Value specifies whether the local time of the machine is used.</param>
        /// <param name="startFromDate">Value indicates the start date to perform the calculations from and the first time the
        /// timing will run from.</param>
        public WeeklyTiming(Guid id, DayOfWeek dayOfWeek, TimeSpan timeOfDay, int numberOfWeeks, bool useLocalTime, DateTime startFromDate)
            : base(id)
        {
            this._NumberOfWeeks = numberOfWeeks;
            this._DayOfWeek = dayOfWeek;
            this._TimeOfDay = timeOfDay;
            this.UseLocalTime = useLocalTime;

            // Here the week day of the start date is used instead of today's.
            var currentDayOfWeek = startFromDate.DayOfWeek;
            this.StartFrom = startFromDate;
            // Adding 7 and taking the remainder gives a forward offset from 0 to 6, for example (3
            // - 5 + 7) % 7 = 2 days from a Friday start to the next Wednesday.
            this._NextRun = ((currentDayOfWeek != this.DayOfWeek)
                                  ? startFromDate.Date.AddDays((((int)this.DayOfWeek - (int)currentDayOfWeek + WeeklyTiming.DaysInAWeek) % WeeklyTiming.DaysInAWeek)).Add(timeOfDay)
                                  : startFromDate.Date.Add(timeOfDay));
            this._IncrementInDays = WeeklyTiming.DaysInAWeek * this.NumberOfWeeks;
            if (this._IncrementInDays <= 0)
            {
                throw new ArgumentOutOfRangeException("numberOfWeeks");
            }

            // A start date in the past is moved forward in steps of the increment, so runs stay on
            // the original cycle.
            while (this._NextRun < this.CurrentTime)
            {
                this._NextRun = this._NextRun.AddDays(this._IncrementInDays);
            }
        }

        /// <summary>
        /// Gets a value that indicates the start from date.
        /// </summary>
        public DateTime StartFrom { get; private set; }

        /// <summary>
        /// <see cref="TimeSpan" /> that represents the days to increment by.
        /// </summary>
        public override TimeSpan Increment
        {
            // Built from whole days only, so the increment is always a multiple of seven days.
            get { return new TimeSpan(this._IncrementInDays, 0, 0, 0); }
        }

        /// <summary>
        /// Returns a value that describes the timing in a format compatible for display purposes.
        /// </summary>
        /// <returns>A <see cref="String" /> that describes the timing.</returns>
        public override string DisplayValue()
        {
            return String.Format(TimingResources.WeeklyTimingDisplayValueTemplate, this.NumberOfWeeks, this.DayOfWeek, this.TimeOfDay, this.StartFrom.ToShortDateString());
        }

        /// <summary>
        /// <see cref="DateTime" /> this wishes to be run next.
        /// </summary>
        public override DateTime NextRun { get { return this._NextRun; } }

        /// <summary>
        /// Gets the <see cref="DayOfWeek" />.
        /// </summary>
        public DayOfWeek DayOfWeek
        {
            get { return this._DayOfWeek; }
        }

        /// <summary>
        /// Gets the number of weeks to run and increment by.
        /// </summary>
        public int NumberOfWeeks
        {
            get { return this._NumberOfWeeks; }
        }

        /// <summary>
        /// Gets the <see cref="TimeSpan" /> that represents the time on the specified day on the
        /// week.
        /// </summary>
        public TimeSpan TimeOfDay
        {
            get { return this._TimeOfDay; }
        }

        /// <summary>
        /// Returns true if the logic of the timing component is true.
        /// </summary>
        /// <returns>
        /// True if the logic to determine the timing component being true returns true, false otherwise.
        /// </returns>
        protected override bool CheckTimingDueBase()
        {
            // The first call at or after the due time returns true; NextRun is then moved past
            // now, so the same run is not reported twice.
            if (this.CurrentTime >= this._NextRun)
            {
                while (this._NextRun < this.CurrentTime)
                {
                    // This repeats the increment calculation instead of using _IncrementInDays;
                    // both must stay the same.
                    this._NextRun = this._NextRun.AddDays(WeeklyTiming.DaysInAWeek * this.NumberOfWeeks);
                }
                return true;
            }
            return false;
        }

        public override ITiming Clone()
        {
            // MinValue marks that no start date was given, which matches the factory's default, so
            // the clone picks the same constructor.
            if (this.StartFrom.Equals(DateTime.MinValue))
                return new WeeklyTiming(this.Key, this._DayOfWeek, this._TimeOfDay, this._NumberOfWeeks, this.UseLocalTime);
            else
                return new WeeklyTiming(this.Key, this._DayOfWeek, this._TimeOfDay, this._NumberOfWeeks, this.UseLocalTime, this.StartFrom);
        }
    }
}

using System;


namespace ZenmeDor.Extension
{
    /// <summary>
    /// Timing that will never run
    /// </summary>
    public class NeverTiming : ITiming
    {
        /// <summary>
        /// Changed only by SetKey.
        /// </summary>
        private Guid _ID;

        /// <summary>
        /// Initializes a new instance of the <see cref="NeverTiming"/> class.
        /// </summary>
        /// <param name="id">The ID.</param>
        public NeverTiming(Guid id)
        {
            _ID = id;
        }

         #region ITiming Members
        /// <summary>
        /// Gets whether the Timing has expired.
        /// </summary>
        public bool TimingExpired
        {
            get
            {
                // Always expired and never due, whatever the key.
                return true;
            }
        }
        /// <summary>
        /// Determine if the Run is Due
        /// </summary>
        /// <returns>Whether the timing is due</returns>
        public bool CheckDue()
        {
            return false;
        }
        /// <summary>
        /// Gets the next run for the Timing. Should only be called after <see cref="ITiming.CheckDue"/> returns true.
        /// </summary>
        /// <value>Value of type <see cref="DateTime"/></value>
        public DateTime NextRun
        {
            // MaxValue keeps this timing last in any ordering by next run.
            get { return DateTime.MaxValue; }
        }
        /// <summary>
        /// Gets the increment of the timing.<br/>
        /// Not Relevant to this timing type
        /// </summary>
        /// <value>Value of type <see cref="TimeSpan"/></value>
        public TimeSpan Increment
        {
            get { return new TimeSpan(); }
        }
        /// <summary>
        /// Gets TimeToNextRun
        /// </summary>
        /// <value>Value of type <see cref="TimeSpan"/></value>
        public TimeSpan TimeToNextRun
        {
            get
            {
                // TimeSpan.MaxValue, meaning effectively never.
                return TimeSpan.MaxValue;
            }
        }
        /// <summary>
        /// Displays the properties of the Timing instance.
        /// </summary>
        /// <returns>An <see cref="string"/> representing the Timing instance</returns>
        public string DisplayValue()
        {
            return TimingResources.NeverTimingDisplayValue;
        }
        #endregion
        #region Implementation of IKeyedItem<Guid>
        /// <summary>
        /// Sets the key.
        /// </summary>
        /// <param name="id">The key.</param>
        public void SetKey(Guid id)
        {
            _ID = id;
        }
        /// <summary>
        ///  Gets the key or identifier of the instance.
        /// </summary>
        /// <value>An instance of type <see cref="Guid"/></value>
        /// <remarks>Implementation should have a method of ensuring uniqueness.</remarks>
        public Guid Key
        {
            get { return _ID; }
        }
        #endregion

        public ITiming Clone()
        {
            return new NeverTiming(_ID);
        }
    }
}

using System;
using ZenmeDor.Extension;

namespace ZenmeDor.Extension
{
    /// <summary>
    /// Summary for the client
    /// </summary>
    public class TimingClientStatus : ITimingStatus
    {
        /// <summary>
        /// This is a fixed snapshot; its values never change after construction.
        /// </summary>
        private readonly DateTime _NextRun;
        private readonly bool _Running;
        private readonly TimeSpan _TimeToNextRun;
        /// <summary>
        /// Initializes a new instance of <see cref="TimingClientStatus"/>
        /// </summary>
        /// <param name="nextRun">The next run</param>
        /// <param name="running">Whether it currently running</param>
        /// <param name="timeToNextRun">The time to next run.</param>
        public TimingClientStatus(DateTime nextRun, bool running, TimeSpan timeToNextRun)
        {
            // The values are stored as given; they are not checked against each other.
            _NextRun = nextRun;
            _TimeToNextRun = timeToNextRun;
            _Running = running;
        }

        /// <summary>
        /// Gets NextRun
        /// </summary>
        /// <value>Value of type <see cref="DateTime"/></value>
        public DateTime NextRun
        {
            get { return _NextRun; }
        }

        /// <summary>
        /// Gets TimeToNextRun
        /// </summary>
        /// <value>Value of type <see cref="TimeSpan"/></value>
        public TimeSpan TimeToNextRun
        {
            get { return _TimeToNextRun; }
        }

        /// <summary>
        /// Gets Running
        /// </summary>
        /// <value>Value of type <see cref="bool"/></value>
        public bool Running
        {
            get { return _Running; }
        }
    }
}

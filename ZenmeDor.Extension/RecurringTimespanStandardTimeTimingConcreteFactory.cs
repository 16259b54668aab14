using System;

namespace ZenmeDor.Extension
{
    /// <summary>
    /// Timing Factory based on a <see cref="TimeSpan"/>
    /// </summary>
    public class RecurringTimespanStandardTimeTimingConcreteFactory : ITimingConcreteFactory
    {
        private readonly Guid _ID;
        private readonly TimeSpan _TimingDuration;

        /// <summary>
        /// Initializes a new instance of the <see cref="RecurringTimespanStandardTimeTimingConcreteFactory"/> class.
        /// </summary>
        /// <param name="id">The hard-coded ID of this Timing</param>
        /// <param name="timingDuration">The hard-coded timing duration.</param>
        public RecurringTimespanStandardTimeTimingConcreteFactory(Guid id, TimeSpan timingDuration)
        {
            _ID = id;
            _TimingDuration = timingDuration;
        }

        #region IPlugInFactory<ITiming,bool> Members
        /// <summary>
        /// Uses the supplied <see cref="bool"/> to create an instance of a <see cref="ITiming"/>.
        /// </summary>
        /// <param name="unused">The <see cref="bool"/> required to create a <see cref="ITiming"/>.</param>
        /// <returns>A component of type <see cref="ITiming"/></returns>
        public ITiming CreateComponent(bool unused)
        {
            // The bool argument is ignored; every timing uses UTC and starts one duration from
            // now.
            return new RecurringTimespanTiming(_ID, _TimingDuration, false);
        }
        #endregion
    }
}

namespace ZenmeDor.Extension
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Value adpater that progmatically creates <see cref="ITimingStatus" /> instances as opposed to using
    /// the properties where they are sourced from.
    /// </summary>
    public class TimingToTimingStatusAdapter : IValueAdapter<KeyValuePair<Guid, ITimingStatus>, ITiming>,
        IValueAdapter<IDictionary<Guid, ITimingStatus>, IEnumerable<ITiming>>
    {
        /// <summary>
        /// A timing counts as running from this long before its next run, for example from 09:55
        /// UTC when the next run is 10:00 and the buffer is five minutes.
        /// </summary>
        readonly TimeSpan _RunningBuffer;
        readonly KeyValueEqualityComparer<Guid, ITimingStatus> _GuidKeyValueComparer;

        /// <summary>
        /// Initialises an instance of the <see cref="TimingToTimingStatusAdapter" /> class.
        /// </summary>
        /// <param name="runningBuffer"><see cref="TimeSpan" /> of time which a timing is considered in a /running/ state.</param>
        public TimingToTimingStatusAdapter(TimeSpan runningBuffer)
        {
            this._RunningBuffer = runningBuffer;
            this._GuidKeyValueComparer = new KeyValueEqualityComparer<Guid, ITimingStatus>();
        }

        /// <summary>
        /// Transform an <see cref="ITiming" /> to a <see cref="KeyValuePair{TKey,TValue}" /> where the
        /// key is a <see cref="Guid" />.
        /// </summary>
        /// <param name="sourceValue">Timing to transform to a <see cref="KeyValuePair{TKey,TValue}" /> .</param>
        /// <returns>A <see cref="KeyValuePair{TKey,TValue}" /> instance.</returns>
        public KeyValuePair<Guid, ITimingStatus> Transform(ITiming sourceValue)
        {
            var nextRunComponent = sourceValue.NextRun;
            // TimeToNextRun is measured on the timing's own clock, local or UTC, so NextRun is
            // compared with the same clock it was set in.
            var isRunningComponent = (sourceValue.TimeToNextRun < this._RunningBuffer);
            var timeToNextRun = sourceValue.TimeToNextRun;
            return new KeyValuePair<Guid, ITimingStatus>(sourceValue.Key, new TimingClientStatus(nextRunComponent, isRunningComponent, timeToNextRun));
        }

        /// <summary>
        /// Transform an <see cref="IEnumerable{T}" /> of <see cref="ITiming" />s to a <see cref="IDictionary{TKey,TValue}" /><see cref="Guid" />s and <see cref="ITimingStatus" />.
        /// </summary>
        /// <param name="sourceValue"><see cref="IEnumerable{T}" /> of <see cref="ITiming" />s to transform.</param>
        /// <returns>A <see cref="IDictionary{TKey,TValue}" /> of <see cref="Guid" />s and <see cref="ITimingStatus" />.</returns>
        public IDictionary<Guid, ITimingStatus> Transform(IEnumerable<ITiming> sourceValue)
        {
            // Distinct uses the key-value comparer before ToDictionary because ToDictionary throws
            // on a repeated key; which of two timings sharing a key is kept depends on that
            // comparer.
            return sourceValue.Select(this.Transform)
                .Distinct(this._GuidKeyValueComparer)
                .ToDictionary(item => item.Key, item => item.Value);
        }
    }
}

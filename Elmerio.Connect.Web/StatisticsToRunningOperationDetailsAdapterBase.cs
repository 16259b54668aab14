/*
 * Builds running-operation details from one statistics value: subclasses supply the snapshot time,
 * the running flag and the orderers, and Transform reports the operation that sorts first with a
 * progress estimate.
 */
namespace Elmerio.Connect.Web
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using ZenmeDor;

    /// <summary>
    ///     Base class for adapters that convert various statistics types into <see cref="RunningOperationDetails" />.
    /// </summary>
    public abstract class StatisticsToRunningOperationDetailsAdapterBase<TStatistics> : IValueAdapter<IRunningOperationDetails, TStatistics>
    {
        private readonly TimeSpan _NoLastDurationDummyTime = new TimeSpan(0, 5, 0);

        private const double NoLastDurationMinimum = 0.05;
        private const double CompletionLowerBound = 0;
        private const double Complete = 1;

        /// <summary>
        /// Reported when running with a start time but no previous duration to compare against.
        /// </summary>
        public const double FirstRun = -1;

        /// <summary>
        ///     Gets the snapshot statistics timestamp.  This identifies consistency for the statistics intended for comparison and
        ///     percentage calculation.
        /// </summary>
        protected abstract DateTime GetSnapshotTime(TStatistics statistics);

        /// <summary>
        ///     Determines whether the statistics indicate the current operation is running or not.
        /// </summary>
        protected abstract bool IsRunning(TStatistics statistics);

        /// <summary>
        ///     Converts the statistics into <see cref="StatisticsOrderer{TStatistics}" /> collection.
        /// </summary>
        protected abstract IEnumerable<StatisticsOrderer<TStatistics>> PopulateStatisticsOrderers(TStatistics statistics);

        public IRunningOperationDetails Transform(TStatistics sourceValue)
        {
            var snapshotTime = GetSnapshotTime(sourceValue);

            var orderers = PopulateStatisticsOrderers(sourceValue);

            // CompareTo puts the most recent operation first; an empty orderer list makes First
            // throw.
            var currentOperationName = orderers.OrderBy(source => source).First();

            var operationName = currentOperationName.OperationName;
            var lastDuration = currentOperationName.GetLastDuration();
            var startedAt = currentOperationName.GetStartTime();
            var isRunning = IsRunning(sourceValue);

            // The result is 1 when not running or when the chosen operation has no start time, -1
            // when there is no last duration, and otherwise the elapsed fraction of the last
            // duration.
            var percentage = isRunning && startedAt != null ? lastDuration == null ? FirstRun : CalculatePercentage(lastDuration, snapshotTime, startedAt.Value) : Complete;

            return new RunningOperationDetails(operationName, snapshotTime, startedAt, percentage, isRunning, currentOperationName.GetFaulted(), currentOperationName.GetErrored(), currentOperationName.GetQueued(), currentOperationName.GetBlocked());
        }

        private double CalculatePercentage(TimeSpan? lastDuration, DateTime snapshotTime, DateTime startTime)
        {
            // The absolute gap between start and snapshot is divided by the last duration: 3
            // minutes against 6 gives 0.5, against 2 gives 1.5, with no upper clamp.
            var timeUsed = snapshotTime - startTime;

            var timeUsedAsLong = Convert.ToDouble(Math.Abs(timeUsed.Ticks));

            var durationAsLong = Convert.ToDouble(lastDuration == null ? _NoLastDurationDummyTime.Ticks : lastDuration.Value.Ticks);

            var percentage = timeUsedAsLong / durationAsLong;

            // With a known duration the result is floored at 0.05; without one a five-minute
            // duration and a floor of 0 apply.
            var lowerBound = lastDuration != null ? NoLastDurationMinimum : CompletionLowerBound;

            if (percentage < lowerBound) percentage = lowerBound;

            return percentage;
        }
    }
}

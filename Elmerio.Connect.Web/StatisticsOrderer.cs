/*
 * Wraps one statistics object with accessor delegates for a single named operation so operations
 * can be ranked by their run times. Each Get method applies its delegate to the stored statistics
 * on every call, so results follow the current state of that object. CompareTo sorts most recent
 * first, so after sorting the first element is the operation that finished or started latest.
 */
namespace Elmerio.Connect.Web
{
    using System;

    public class StatisticsOrderer<TStatistics> : IComparable<StatisticsOrderer<TStatistics>>
    {
        private readonly TStatistics _Statistics;
        private readonly Func<TStatistics, DateTime?> _GetStartTime;
        private readonly Func<TStatistics, TimeSpan?> _GetLastDuration;
        private readonly Func<TStatistics, DateTime?> _GetFinishTime;

        private readonly Func<TStatistics, bool> _GetFaulted;
        private readonly Func<TStatistics, bool> _GetErrored;
        private readonly Func<TStatistics, bool> _GetQueued;
        private readonly Func<TStatistics, bool> _GetBlocked;

        public StatisticsOrderer(TStatistics statistics, string operationName, Func<TStatistics, DateTime?> getStartTime, Func<TStatistics, TimeSpan?> getLastDuration, Func<TStatistics, DateTime?> getFinishTime, Func<TStatistics, bool> getFaulted, Func<TStatistics, bool> getErrored, Func<TStatistics, bool> getQueued, Func<TStatistics, bool> getBlocked)
        {
            if (operationName == null) throw new ArgumentNullException("operationName");
            if (getStartTime == null) throw new ArgumentNullException("getStartTime");
            if (getLastDuration == null) throw new ArgumentNullException("getLastDuration");
            if (getFinishTime == null) throw new ArgumentNullException("getFinishTime");
            if (getQueued == null) throw new ArgumentNullException("getQueued");
            if (getBlocked == null) throw new ArgumentNullException("getBlocked");

            _Statistics = statistics;
            OperationName = operationName;
            _GetStartTime = getStartTime;
            _GetLastDuration = getLastDuration;
            _GetFinishTime = getFinishTime;
            _GetFaulted = getFaulted;
            _GetErrored = getErrored;
            _GetQueued = getQueued;
            _GetBlocked = getBlocked;
        }

        /// <summary>
        /// Reported as given in the running-operation details.
        /// </summary>
        public string OperationName { get; }

        public DateTime? GetStartTime()
        {
            return _GetStartTime(_Statistics);
        }

        public TimeSpan? GetLastDuration()
        {
            return _GetLastDuration(_Statistics);
        }

        public DateTime? GetFinishTime()
        {
            return _GetFinishTime(_Statistics);
        }

        public bool GetFaulted()
        {
            return _GetFaulted(_Statistics);
        }

        public bool GetErrored()
        {
            return _GetErrored(_Statistics);
        }

        public bool GetQueued()
        {
            return _GetQueued(_Statistics);
        }

        public bool GetBlocked()
        {
            return _GetBlocked(_Statistics);
        }

        #region IComparable<StatisticsOrderer> Members

        public int CompareTo(StatisticsOrderer<TStatistics> other)
        {
            var otherStartTime = other.GetStartTime();
            var otherFinishTime = other.GetFinishTime();
            var startTime = GetStartTime();
            var finishTime = GetFinishTime();

            // When at least one finish time is set and the two differ, finish times are compared,
            // a missing finish counting as latest if the run started and earliest if it never
            // started; otherwise start times are compared, missing counting as earliest. The
            // operands are reversed, giving descending order: A started at 10:00 and unfinished
            // maps to MaxValue and sorts before B finished at 09:30.
            return (otherFinishTime != null || finishTime != null) && otherFinishTime != finishTime
                ? (otherFinishTime ?? (otherStartTime == null ? DateTime.MinValue : DateTime.MaxValue)).CompareTo(finishTime ?? (startTime == null ? DateTime.MinValue : DateTime.MaxValue))
                : (otherStartTime ?? DateTime.MinValue).CompareTo(startTime ?? DateTime.MinValue);
        }

        #endregion IComparable<StatisticsOrderer> Members
    }
}

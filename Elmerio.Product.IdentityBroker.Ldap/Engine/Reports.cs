using System;
using System.Collections.Generic;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>The key of a handler report.</summary>
    public interface IRequestHandlerReportKey
    {
        /// <summary>The adapter the report is about.</summary>
        Guid AdapterId { get; }
    }

    /// <summary>A report of handled requests.</summary>
    public interface IRequestHandlerReport
    {
        /// <summary>The adapter the report is about.</summary>
        Guid AdapterId { get; }
    }

    /// <summary>A report about one adapter.</summary>
    public interface IRequestHandlerAdapterReport : IRequestHandlerReport
    {
        /// <summary>Whether this is the last report of a sequence of pages.</summary>
        bool FinalSequentialReport { get; set; }
    }

    /// <summary>The counters of an adapter report.</summary>
    public enum RequestHandlerAdapterReportStatistics
    {
        /// <summary>Operations counted at validation.</summary>
        OperationCount,
        /// <summary>Entities returned by searches.</summary>
        SearchCount,
        /// <summary>Failed reads.</summary>
        TotalReadFailed,
        /// <summary>Successful reads.</summary>
        TotalReadSucceeded,
        /// <summary>Deletes confirmed.</summary>
        ConfirmedDelete,
        /// <summary>Deletes.</summary>
        Deleted,
        /// <summary>Failures.</summary>
        TotalFailures,
        /// <summary>Renames.</summary>
        TotalRenamed,
        /// <summary>Successes.</summary>
        TotalSuccessful,
        /// <summary>Errors.</summary>
        Error,
        /// <summary>Entities added.</summary>
        AddEntity,
        /// <summary>Entities modified.</summary>
        ModifyEntity,
        /// <summary>Entities renamed.</summary>
        RenameEntity,
        /// <summary>Entities deleted.</summary>
        DeleteEntity,
        /// <summary>Failures of grouped operations.</summary>
        Fail
    }

    /// <summary>The key of a report about one adapter; equal keys have equal adapter ids.</summary>
    public class RequestHandlerAdapterReportKey : IRequestHandlerReportKey, IEquatable<IRequestHandlerReportKey>
    {
        /// <summary>Creates the key.</summary>
        public RequestHandlerAdapterReportKey(Guid adapterId)
        {
            AdapterId = adapterId;
        }

        /// <summary>Creates a key for the adapter of another key.</summary>
        public RequestHandlerAdapterReportKey(IRequestHandlerReportKey key)
            : this(key == null ? Guid.Empty : key.AdapterId)
        {
        }

        /// <inheritdoc />
        public Guid AdapterId { get; private set; }

        /// <inheritdoc />
        public bool Equals(IRequestHandlerReportKey other)
        {
            return other != null && other.GetType() == GetType() && other.AdapterId == AdapterId;
        }

        /// <inheritdoc />
        public override bool Equals(object obj)
        {
            return Equals(obj as IRequestHandlerReportKey);
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            return AdapterId.GetHashCode() ^ GetType().GetHashCode();
        }
    }

    /// <summary>The key of a change log report about one adapter.</summary>
    public class RequestHandlerChangeLogReportKey : RequestHandlerAdapterReportKey
    {
        /// <summary>Creates the key.</summary>
        public RequestHandlerChangeLogReportKey(Guid adapterId)
            : base(adapterId)
        {
        }
    }

    /// <summary>The counters of handled requests for one adapter.</summary>
    public class RequestHandlerAdapterReport : IRequestHandlerAdapterReport
    {
        private readonly Dictionary<RequestHandlerAdapterReportStatistics, int> _Statistics = new Dictionary<RequestHandlerAdapterReportStatistics, int>();

        /// <summary>Creates the report.</summary>
        public RequestHandlerAdapterReport(Guid adapterId)
        {
            AdapterId = adapterId;
        }

        /// <summary>Creates the report for the adapter of a key.</summary>
        public RequestHandlerAdapterReport(IRequestHandlerReportKey key)
            : this(key == null ? Guid.Empty : key.AdapterId)
        {
        }

        /// <inheritdoc />
        public Guid AdapterId { get; private set; }

        /// <inheritdoc />
        public bool FinalSequentialReport { get; set; }

        /// <summary>Entities added.</summary>
        public int EntitiesAdded { get; set; }
        /// <summary>Entities deleted.</summary>
        public int EntitiesDeleted { get; set; }
        /// <summary>Entities modified.</summary>
        public int EntitiesModified { get; set; }
        /// <summary>Entities renamed or moved.</summary>
        public int EntitiesMoved { get; set; }
        /// <summary>Failures that did not end the operation.</summary>
        public int NonOpEndingFailures { get; set; }

        /// <summary>The value of a counter.</summary>
        public int this[RequestHandlerAdapterReportStatistics statistic]
        {
            get
            {
                int value;
                return _Statistics.TryGetValue(statistic, out value) ? value : 0;
            }
        }

        /// <summary>Adds to a counter.</summary>
        public void Increment(RequestHandlerAdapterReportStatistics statistic, int count)
        {
            _Statistics[statistic] = this[statistic] + count;
            switch (statistic)
            {
                case RequestHandlerAdapterReportStatistics.AddEntity: EntitiesAdded += count; break;
                case RequestHandlerAdapterReportStatistics.DeleteEntity: EntitiesDeleted += count; break;
                case RequestHandlerAdapterReportStatistics.ModifyEntity: EntitiesModified += count; break;
                case RequestHandlerAdapterReportStatistics.RenameEntity: EntitiesMoved += count; break;
                case RequestHandlerAdapterReportStatistics.Fail:
                case RequestHandlerAdapterReportStatistics.Error:
                case RequestHandlerAdapterReportStatistics.TotalFailures:
                case RequestHandlerAdapterReportStatistics.TotalReadFailed: NonOpEndingFailures += count; break;
            }
        }

        /// <summary>Sets every counter to zero.</summary>
        public void Clear()
        {
            _Statistics.Clear();
            EntitiesAdded = EntitiesDeleted = EntitiesModified = EntitiesMoved = NonOpEndingFailures = 0;
        }
    }

    /// <summary>The counts of change log items returned for one adapter.</summary>
    public class RequestHandlerChangeLogReport : IRequestHandlerReport
    {
        /// <summary>Creates the report.</summary>
        public RequestHandlerChangeLogReport(Guid adapterId)
        {
            AdapterId = adapterId;
        }

        /// <inheritdoc />
        public Guid AdapterId { get; private set; }
        /// <summary>Adds returned.</summary>
        public int AddCount { get; set; }
        /// <summary>Deletes returned.</summary>
        public int DeleteCount { get; set; }
        /// <summary>Modifies returned.</summary>
        public int ModifyCount { get; set; }
        /// <summary>Modify DNs returned.</summary>
        public int ModifyDNCount { get; set; }
    }

    /// <summary>Adds to the counters of adapter reports.</summary>
    public static class ReportIncrementer
    {
        /// <summary>Adds to a counter of the adapter's report, creating the report when needed.</summary>
        public static void UpdateAdapterReport(this IDictionary<IRequestHandlerReportKey, IRequestHandlerReport> reports, Guid adapterId, RequestHandlerAdapterReportStatistics statistic, int count = 1)
        {
            if (reports == null) throw new ArgumentNullException("reports");
            var key = new RequestHandlerAdapterReportKey(adapterId);
            IRequestHandlerReport report;
            if (!reports.TryGetValue(key, out report))
            {
                report = new RequestHandlerAdapterReport(adapterId);
                reports.Add(key, report);
            }
            var adapterReport = report as RequestHandlerAdapterReport;
            if (adapterReport != null) adapterReport.Increment(statistic, count);
        }
    }
}

using System;
using System.Collections.Generic;

namespace Elmerio.Product.IdentityBroker
{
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

/*
 * Fixes the generic statistics orderer to ConnectorStatistics and passes every accessor straight
 * to the base constructor, so the connector adapter can build a typed list of orderers without
 * adding state or behaviour.
 */
namespace Elmerio.Connect.Web
{
    using System;
    using Elmerio.Product.IdentityBroker;

    public class ConnectorStatisticsOrderer : StatisticsOrderer<ConnectorStatistics>
    {
        public ConnectorStatisticsOrderer(ConnectorStatistics statistics, string operationName, Func<ConnectorStatistics, DateTime?> getStartTime, Func<ConnectorStatistics, TimeSpan?> getLastDuration, Func<ConnectorStatistics, DateTime?> getFinishTime, Func<ConnectorStatistics, bool> getFaulted, Func<ConnectorStatistics, bool> getErrored, Func<ConnectorStatistics, bool> getQueued, Func<ConnectorStatistics, bool> getBlocked) 
            : base(statistics, operationName, getStartTime, getLastDuration, getFinishTime, getFaulted, getErrored, getQueued, getBlocked)
        {
        }
    }
}

/*
 * Connector delete-job view model that adds no members to its statistics base.
 */
using ZenmeDor;
using Elmerio.Product.IdentityBroker;
using ZenmeDor.Web;

namespace Elmerio.Connect.Web
{
    public class ConnectorStatisticsDeleteJobViewInformation : StatisticsDeleteJobViewInformation
    {
    }
}

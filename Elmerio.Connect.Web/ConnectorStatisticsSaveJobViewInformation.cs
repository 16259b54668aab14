/*
 * Connector save-job view model that adds no members to its statistics base.
 */
using ZenmeDor;
using Elmerio.Product.IdentityBroker;

namespace Elmerio.Connect.Web
{
    public class ConnectorStatisticsSaveJobViewInformation : StatisticsSaveJobViewInformation
    {
    }
}

/*
 * Builds management-agents request objects from request XML.
 */
using System.Xml.Linq;
using ZenmeDor;

namespace Elmerio.Product.EventBroker
{
    public class FIMAgentGetManagementAgentsRequestFactory : IPlugInFactory<IFIMAgentGetManagementAgentsRequest, XElement>
    {
        public IFIMAgentGetManagementAgentsRequest CreateComponent (XElement factoryInformation)
            {
            // The XML is ignored because this request carries no data.
            return new FIMAgentGetManagementAgentsRequest();
            }
        }
    }

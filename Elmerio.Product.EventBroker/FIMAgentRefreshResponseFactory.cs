/*
 * Each call returns a new, empty refresh response and never reads the supplied XML element.
 */
using System.Xml.Linq;
using ZenmeDor;

namespace Elmerio.Product.EventBroker
{
    public class FIMAgentRefreshResponseFactory : IPlugInFactory<IFIMAgentRefreshResponse, XElement>
    {
        public IFIMAgentRefreshResponse CreateComponent(XElement factoryInformation)
        {
            return new FIMAgentRefreshResponse();
        }
    }
}

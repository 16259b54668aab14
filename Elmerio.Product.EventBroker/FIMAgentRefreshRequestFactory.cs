/*
 * Each call returns a new, empty refresh request and never reads the supplied XML element.
 */
using System.Xml.Linq;
using ZenmeDor;

namespace Elmerio.Product.EventBroker
{
    public class FIMAgentRefreshRequestFactory : IPlugInFactory<IFIMAgentRefreshRequest, XElement>
    {
        public IFIMAgentRefreshRequest CreateComponent(XElement factoryInformation)
        {
            return new FIMAgentRefreshRequest();
        }
    }
}

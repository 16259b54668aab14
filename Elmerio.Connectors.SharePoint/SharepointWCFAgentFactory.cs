/*
 * Creates SharePoint WCF agents from agent configuration. The extended XML element is turned into
 * communicator information by a WcfCommunicatorInformationFactory, and the new agent keeps that
 * information for opening channels later.
 */
using System.Xml.Linq;
using ZenmeDor;
using ZenmeDor.Communicator;

namespace Elmerio.Product.IdentityBroker
{
    public class SharepointWCFAgentFactory : IAgentFactory
    {

        public SharepointWCFAgentFactory() 
        {
            _InformationFactory = new WcfCommunicatorInformationFactory();
        }

        public IAgent CreateComponent(IAgentConfiguration factoryInformation)
        {
            return new SharePointWCFAgent(_InformationFactory.CreateComponent(factoryInformation.Extended));
        }

        public string Name
        {
            get { return "Elmerio.Agents.SharepointWCF"; }
        }

        public string DisplayName
        {
            get { return "Microsoft Sharepoint WCF"; }
        }

        /// <summary>
        /// One information factory is created per agent factory and reused for every agent it
        /// creates.
        /// </summary>
        private readonly IPlugInFactory<IWcfCommunicatorInformation, XElement> _InformationFactory;
    }
}

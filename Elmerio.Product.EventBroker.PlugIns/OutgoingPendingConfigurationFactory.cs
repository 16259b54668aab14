using System.Xml.Linq;
using ZenmeDor;

namespace Elmerio.Product.EventBroker
{
    /// <summary>A component for producing outgoing pending objects.</summary>
    public class OutgoingPendingConfigurationFactory :
        OutgoingPendingAttributeBase,
        IPlugInFactory<OutgoingPendingConfiguration, XElement>
    {
        /// <summary>Creates a component defined by the factory information parameter.</summary>
        /// <param name="factoryInformation">Information describing the factory.</param>
        public OutgoingPendingConfiguration CreateComponent(XElement factoryInformation)
        {
            // Only the first OutgoingPending child is read; if none exists, the next line
            // dereferences null, so the element is required.
            var outgoingPendingDataElement = factoryInformation.Element(OutgoingPendingRootElementName);
            var ma_guid = outgoingPendingDataElement.AttributeGuidValue(ManagementAgentGuidAttributeName);

            // Only ManagementAgentId comes from the XML; AgentId keeps its default Guid because
            // nothing here reads or writes it.
            var result = new OutgoingPendingConfiguration
            {
                ManagementAgentId = ma_guid
            };
            return result;
        }
    }
}

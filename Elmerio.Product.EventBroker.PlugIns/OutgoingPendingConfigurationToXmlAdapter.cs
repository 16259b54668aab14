using System.Xml.Linq;
using ZenmeDor;

namespace Elmerio.Product.EventBroker
{
    /// <summary>A data holding object for outgoing pending transform type.</summary>
    public class OutgoingPendingConfigurationToXmlAdapter :
        OutgoingPendingAttributeBase,
        IValueAdapter<XElement, OutgoingPendingConfiguration>
    {
        /// <summary>Transforms the source value to destination value.</summary>
        /// <param name="sourceValue">The source value.</param>
        public XElement Transform(OutgoingPendingConfiguration sourceValue)
        {
            // The settings are wrapped in the base class's ExtendedElementName element, so the
            // factory must receive this outer element, not the OutgoingPending child.
            var result = new XElement(ExtendedElementName,
                new XElement(OutgoingPendingRootElementName,
                    new XAttribute(ManagementAgentGuidAttributeName, sourceValue.ManagementAgentId)
                ));
            return result;
        }
    }
}

/*
 * Writes an agent's common details as an Agent element with id, name and type attributes, then
 * appends the plug-in's Extended element, which is the layout AgentInformationFactory expects.
 */
using System.Xml.Linq;

using ZenmeDor;

namespace Elmerio.Product.EventBroker
{
    public class AgentInformationAdapter : AgentInformationAttributeBase, IValueAdapter<XElement, AgentInformation>
    {
        public XElement Transform(AgentInformation sourceValue)
        {
            var agent = new XElement(AgentElementName,
                new XAttribute(IdAttributeName, sourceValue.Id),
                new XAttribute(DisplayNameAttributeName, sourceValue.Name),
                new XAttribute(PlugInNameAttributeName, sourceValue.PlugInName));

            // The factory throws when the Extended child is missing, so this must be present for
            // the element to read back.
            agent.Add(sourceValue.ExtendedXmlConfiguration);

            return agent;
        }
    }
}

/*
 * Writes an adapters response as one Adapters element that holds an Adapter child per pair, with
 * the GUID in the id attribute and the text in the name attribute.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Elmerio.Product.EventBroker
{
    public class IdentityBrokerAgentGetAdaptersResponseAdapter : AgentResponseAdapterBase<IIdentityBrokerAgentGetAdaptersResponse>
    {
        protected override IEnumerable<XElement> CreateChildElements(IIdentityBrokerAgentGetAdaptersResponse sourceValue)
        {
            // The XNames here are the same ones the factory searches for, so this output can be
            // read back. An empty Adapters sequence still yields an empty Adapters element, and a
            // null name makes XAttribute throw.
            XElement adaptersElement = new XElement(IdentityBrokerAgentGetAdaptersResponseAttributes.AdaptersElementName,
                                                    sourceValue.Adapters.Select(item => new XElement(IdentityBrokerAgentGetAdaptersResponseAttributes.AdapterElementName,
                                                                                                     new XAttribute(IdentityBrokerAgentGetAdaptersResponseAttributes.
                                                                                                                        IdAttributeName, item.Key),
                                                                                                     new XAttribute(IdentityBrokerAgentGetAdaptersResponseAttributes.
                                                                                                                        NameAttributeName, item.Value))));

            return new[] {adaptersElement};
        }
    }
}

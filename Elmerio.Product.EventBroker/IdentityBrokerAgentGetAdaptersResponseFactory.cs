/*
 * Rebuilds an adapters response from XML by pairing each Adapter descendant's GUID id attribute
 * with its name attribute.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using ZenmeDor;

namespace Elmerio.Product.EventBroker
{
    public class IdentityBrokerAgentGetAdaptersResponseFactory : IPlugInFactory<IdentityBrokerAgentGetAdaptersResponse, XElement>
    {
        public IdentityBrokerAgentGetAdaptersResponse CreateComponent(XElement factoryInformation)
        {
            var descendants = factoryInformation.Descendants(IdentityBrokerAgentGetAdaptersResponseAttributes.AdapterElementName);
            // Select is lazy, so the attributes are read only when Adapters is enumerated, and any
            // parse error surfaces there. Duplicate ids are kept, as no dictionary is built.
            var adapters = descendants.Select(item => new KeyValuePair<Guid, string>(item.AttributeGuidValue(IdentityBrokerAgentGetAdaptersResponseAttributes.IdAttributeName),
                                                                                     item.AttributeValue(IdentityBrokerAgentGetAdaptersResponseAttributes.NameAttributeName)));
            return new IdentityBrokerAgentGetAdaptersResponse(adapters);
        }
    }
}

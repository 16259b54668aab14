/*
 * Maps operation names to handler functions that take an agent, XML details and a GUID.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using ZenmeDor;

namespace Elmerio.Product.EventBroker
{
    public class RequestDictionary : Dictionary<string, Func<IAgent, XElement, Guid, XElement>>
    {
        public void Add(Type type, Func<IAgent, XElement, Guid, XElement> function)
        {
            // The inherited Dictionary.Add throws when two types resolve to the same name.
            var key = type.GetAttributeName<AgentOperationNameAttributeBase>();
            base.Add(key, function);
        }
    }
}

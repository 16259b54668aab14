using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace Elmerio.Product.EventBroker
{
    /// <summary>
    /// Extension Class on a generic dictionary to presentify and auto-key the dictionary of job name and operation pair
    /// </summary>
    public class QueuedJobDictionary : Dictionary<string, Action<XElement>>
    {
        /// <summary>
        /// The key is taken from the type's QueuedJobAttribute name. Two types with the same name
        /// make the base Add throw on the duplicate key.
        /// </summary>
        public void Add(Type type, Action<XElement> action)
        {
            var key = type.GetAttributeName<QueuedJobAttribute>();
            base.Add(key, action);
        }
    }
}

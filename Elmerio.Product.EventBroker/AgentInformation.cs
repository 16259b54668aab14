/*
 * Read-only record of one configured agent, with its identifier, plug-in name, name and extended
 * XML configuration. The constructor validates the values, and callers see them through
 * IAgentInformation.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Linq;

namespace Elmerio.Product.EventBroker
{
    [DataContract]
    public class AgentInformation : IAgentInformation
    {
        [DataMember]
        public Guid Id { get; private set; }

        [DataMember]
        public string PlugInName { get; private set; }

        [DataMember]
        public string Name { get; private set; }

        [DataMember]
        public XElement ExtendedXmlConfiguration { get; private set; }

        /// <summary>
        /// Throws ArgumentNullException for a null plug-in name, name or configuration before
        /// assigning anything, so instances built here hold no nulls. Guid.Empty is still accepted
        /// for id.
        /// </summary>
        public AgentInformation(Guid id, string plugInName, string name, XElement extendedXmlConfiguration)
        {
            if (plugInName == null)
                throw new ArgumentNullException("plugInName");
            if (name == null)
                throw new ArgumentNullException("name");
            if (extendedXmlConfiguration == null)
                throw new ArgumentNullException("extendedXmlConfiguration");

            Id = id;
            PlugInName = plugInName;
            Name = name;
            ExtendedXmlConfiguration = extendedXmlConfiguration;
        }
    }
}

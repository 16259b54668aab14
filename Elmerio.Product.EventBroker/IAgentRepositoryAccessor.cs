/*
 * Lists the known agents' identity details, and sends an XML request to one agent by Guid, which
 * returns an XML reply.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace Elmerio.Product.EventBroker
{
    public interface IAgentRepositoryAccessor
    {
        XElement ExecuteAgainstAgent(Guid agentId, XElement details);

        IEnumerable<IAgentInformationDetails> GetAgents();
    }
}

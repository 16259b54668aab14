/*
 * Declares one call that runs XML details against an agent and returns XML.
 */
using System;
using System.Xml.Linq;

namespace Elmerio.Product.EventBroker
{
    public interface IAgentRequestResponseEngine
    {
        XElement ExecuteRequest(IAgent agent, XElement details, Guid agentId);
    }
}

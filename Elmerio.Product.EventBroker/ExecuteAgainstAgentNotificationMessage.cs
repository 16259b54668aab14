/*
 * Carries a plug-in name and an XML request to sinks; both properties stay publicly settable after
 * construction and are not validated.
 */
using System.Xml.Linq;
using ZenmeDor;

namespace Elmerio.Product.EventBroker
{
    public class ExecuteAgainstAgentNotificationMessage : IExecuteAgainstAgentNotificationMessage
    {
        public ExecuteAgainstAgentNotificationMessage(string agentPlugInName, XElement request)
        {
            AgentPlugInName = agentPlugInName;
            Request = request;
        }

        public string AgentPlugInName { get; set; }
        public XElement Request { get; set; }
    }
}

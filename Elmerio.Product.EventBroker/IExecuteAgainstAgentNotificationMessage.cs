/*
 * Contract for execute-against-agent notifications: the plug-in whose agents are targeted and the
 * XML request.
 */
using System.Xml.Linq;
using ZenmeDor;

namespace Elmerio.Product.EventBroker
{
    public interface IExecuteAgainstAgentNotificationMessage : INotificationMessage
    {
        string AgentPlugInName { get; set; }
        XElement Request { get; set; }
    }
}

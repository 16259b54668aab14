using System;
using ZenmeDor;

namespace Elmerio.Product.EventBroker
{
    /// <summary>
    /// Asks for the connection of an agent to be tested.
    /// </summary>
    public interface ITestAgentConnectionMessage : INotificationMessage
    {
        /// <summary>
        /// Gets the agent id.
        /// </summary>
        Guid AgentId { get; }
    }
}

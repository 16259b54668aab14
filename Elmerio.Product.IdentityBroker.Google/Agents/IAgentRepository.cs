namespace Elmerio.Product.IdentityBroker
{
    using System;

    /// <summary>
    /// The agents of the service, by identity.
    /// </summary>
    public interface IAgentRepository
    {
        /// <summary>
        /// The agent of the given identity, as the agent type the caller works with.
        /// </summary>
        TAgent GetAgent<TAgent>(Guid agentId)
            where TAgent : IAgent;
    }
}

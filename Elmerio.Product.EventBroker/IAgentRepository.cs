/*
 * Fetches an agent by Guid, typed as the requested IAgent-derived reference type.
 */
using System;

namespace Elmerio.Product.EventBroker
{
    public interface IAgentRepository
    {
        TAgent GetAgent<TAgent>(Guid agentId) where TAgent : class, IAgent;
    }
}

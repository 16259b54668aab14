/*
 * Identifying details of an agent: its Guid, plug-in name and name.
 */
using System;

namespace Elmerio.Product.EventBroker
{
    public interface IAgentInformationDetails
    {
        Guid Id { get; }

        string PlugInName { get; }

        string Name { get; }
    }
}

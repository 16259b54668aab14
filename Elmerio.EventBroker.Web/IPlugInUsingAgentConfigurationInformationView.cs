/*
 * Adds the Guid of the agent that a plug-in configuration uses.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Elmerio.EventBroker.Web
{
    public interface IPlugInUsingAgentConfigurationInformationView
    {
        Guid AgentId { get; set; }
    }
}

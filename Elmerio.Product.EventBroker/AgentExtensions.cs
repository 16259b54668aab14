using System;
using System.Linq;

namespace Elmerio.Product.EventBroker
{
    /// <summary>
    /// Helpers for narrowing agents to a specific type and reading operation names from attributes.
    /// </summary>
    public static class AgentExtensions
    {
        /// <summary>
        /// Returns the agent casted as the passed in agent type.
        /// </summary>
        /// <typeparam name="TAgent">The agent type.</typeparam>
        /// <param name="agent">The agent</param>
        /// <returns>The agent casted as the passed in type.</returns>
        public static TAgent GetTypedAgent<TAgent> (this IAgent agent)
            where TAgent : class, IAgent
            {
            var typedAgent = agent as TAgent;

            if (typedAgent == null)
                {
                // Fails loudly instead of returning null so callers can use the result without a
                // null check; the message names both the actual and the expected type.
                throw new InvalidCastException(string.Format(AgentEngineResources.AgentNotOfCorrectTypeTemplate, agent.GetType().Name, typeof(TAgent).Name));
                }

            return typedAgent;
            }

        public static string GetRequestName<TAttribute> (this Type requestType)
            where TAttribute : IAgentOperation
            {
            // Inherited attributes count, so a request interface's name can come from a base type.
            var attributes = requestType.GetCustomAttributes(typeof(TAttribute), true);
            if (!attributes.Any())
                {
                throw new ElmerioConfigurationException(string.Format(AgentEngineResources.MissingAttributeForOperationTemplate, typeof(TAttribute).Name, requestType.Name));
                }

            // With several matching attributes, only the first one returned by reflection supplies
            // the name.
            return ((TAttribute)attributes.First()).Name;
            }
        }
    }

/*
 * Builds keys for values stored about one FIM agent: the group is FIMAgent followed by the agent
 * id, and the name selects either management agents or run profiles.
 */
using ZenmeDor;

namespace Elmerio.Product.EventBroker
{
    static public class AgentStoredValueKeys
    {
        private const string FIMAgentKeyName = "FIMAgent";
        private const string FIMManagementAgentsValueName = "ManagementAgents";
        private const string FIMRunProfilesValueName = "RunProfiles";

        static public GroupedNameValueCollectionKey GetManagementAgentKeyForFIMAgent(System.Guid agentId)
        {
            // The Guid is appended in its default hyphenated form with no separator, and both keys
            // of one agent share that group.
            return new GroupedNameValueCollectionKey(string.Format("{0}{1}", FIMAgentKeyName, agentId), FIMManagementAgentsValueName);
        }

        static public GroupedNameValueCollectionKey GetRunProfileKeyForFIMAgent(System.Guid agentId)
        {
            return new GroupedNameValueCollectionKey(string.Format("{0}{1}", FIMAgentKeyName, agentId), FIMRunProfilesValueName);
        }
    }
}

/*
 * Constant names for the five agent plug-ins: IdentityBroker, FIM, AD, SQLServer and OpenLDAP,
 * each under the Elmerio.EventBroker.Agent prefix.
 */
namespace Elmerio.Product.EventBroker
{
    static public class AgentPlugInNames
    {
        public const string IdentityBrokerAgentPlugInName = "Elmerio.EventBroker.Agent.IdentityBroker";
        public const string FIMAgentPlugInName = "Elmerio.EventBroker.Agent.FIM";
        public const string ADAgentPlugInName = "Elmerio.EventBroker.Agent.AD";
        public const string SQLServerAgentPlugInName = "Elmerio.EventBroker.Agent.SQLServer";
        public const string OpenLDAPAgentPlugInName = "Elmerio.EventBroker.Agent.OpenLDAP";
    }
}

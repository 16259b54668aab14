// Stand-in for the Identity Broker service's HTTP API: the agent and gateway types (plug-in factories) it offers.
namespace Elmerio.Stubs.IdentityBrokerApi
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Newtonsoft.Json.Linq;

    /// <summary>
    /// The agent and gateway factories of the service: the types the stand-in can store.
    /// </summary>
    public partial class ApiStore
    {
        /// <summary>
        /// The agent factories by the operation suffix that adds such an agent: factory name and display name.
        /// </summary>
        private static readonly Dictionary<string, KeyValuePair<string, string>> AgentFactoryNames = new Dictionary<string, KeyValuePair<string, string>>
        {
            { "Ftp", new KeyValuePair<string, string>("Elmerio.Agent.FTP", "FTP agent") },
            { "Sql", new KeyValuePair<string, string>("Elmerio.Agent.SqlServerDatabase", "SQL Server agent") },
            { "Oracle", new KeyValuePair<string, string>("Elmerio.Agent.OracleDb", "Oracle agent") },
            { "Ole", new KeyValuePair<string, string>("Elmerio.Agent.OleDb", "OLE DB agent") }
        };

        /// <summary>
        /// The gateway factories: factory name and display name.
        /// </summary>
        private static readonly KeyValuePair<string, string>[] GatewayFactoryNames =
        {
            new KeyValuePair<string, string>("Elmerio.Gateway.Ldap", "LDAP gateway"),
            new KeyValuePair<string, string>("Elmerio.Gateway.OData", "OData gateway"),
            new KeyValuePair<string, string>("Elmerio.Gateway.SCIM", "SCIM gateway")
        };

        /// <summary>
        /// Lists the factories and gives each added agent its factory's name as its type.
        /// </summary>
        private void RegisterFactories()
        {
            RegisterAdapterOperations();
            RegisterImages();
            foreach (var factory in AgentFactoryNames)
            {
                var typeName = factory.Value.Key;
                var add = _Operations["Agent/Add" + factory.Key + "Agent"];
                On(Agents, "Add" + factory.Key + "Agent", a =>
                {
                    var id = add(a);
                    Find(Agents, (Guid)id)["Type"] = typeName;
                    return id;
                });
            }

            On(Agents, "AgentFactories", a => new JArray(AgentFactoryNames.Values.Select(factory => new JObject { { "Key", factory.Key }, { "Value", factory.Value } })));
            On(Gateways, "GetRegisteredGatewayFactories", a => new JArray(GatewayFactoryNames.Select(factory => new JObject { { "Name", factory.Key }, { "DisplayName", factory.Value } })));
        }
    }
}

// Stand-in for the Identity Broker service's HTTP API: what the connector, agent and gateway editors of the web need beyond the stored configurations.
namespace Elmerio.Stubs.IdentityBrokerApi
{
    using System;
    using Newtonsoft.Json.Linq;

    /// <summary>
    /// The SCIM attributes a SCIM gateway maps, and the identifiers of the stored database agents.
    /// </summary>
    public partial class ApiStore
    {
        /// <summary>
        /// The attributes of the SCIM core User resource (RFC 7643, section 4.1), with the sub-attributes of its complex attributes.
        /// </summary>
        private static readonly string[] ScimUserFields =
        {
            "userName", "name.formatted", "name.familyName", "name.givenName", "name.middleName", "name.honorificPrefix", "name.honorificSuffix",
            "displayName", "nickName", "profileUrl", "title", "userType", "preferredLanguage", "locale", "timezone", "active", "password",
            "emails", "phoneNumbers", "ims", "photos", "addresses", "groups", "entitlements", "roles", "x509Certificates", "externalId"
        };

        /// <summary>
        /// The attributes of the SCIM core Group resource (RFC 7643, section 4.2).
        /// </summary>
        private static readonly string[] ScimGroupFields = { "displayName", "members", "externalId" };

        /// <summary>
        /// Answers the SCIM attribute lists and keeps a database agent's id in its stored configuration (the web's forms read it back).
        /// </summary>
        private void RegisterPlugInEditors()
        {
            On(Gateways, "GetSCIMUserFields", a => new JArray(ScimUserFields));
            On(Gateways, "GetSCIMGroupFields", a => new JArray(ScimGroupFields));
            foreach (var kind in new[] { "Sql", "Oracle", "Ole" })
            {
                var add = _Operations["Agent/Add" + kind + "Agent"];
                var update = _Operations["Agent/Update" + kind + "Agent"];
                On(Agents, "Add" + kind + "Agent", a =>
                {
                    var id = add(a);
                    Find(AgentDetails, (Guid)id)["Id"] = id;
                    return id;
                });
                On(Agents, "Update" + kind + "Agent", a =>
                {
                    update(a);
                    Find(AgentDetails, Id(a, "agentId"))["Id"] = Id(a, "agentId");
                    return null;
                });
            }
        }
    }
}

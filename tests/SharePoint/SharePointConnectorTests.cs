/*
 * Runs each SharePoint connector from end to end. In each test a SharePointHost registers an agent
 * that points at a SharePointSite URL or a SharePointServiceHost address. It then creates a
 * connector by repository name from a HostSchema, an extended XML element and a map from agent
 * name to agent Guid. The test drives add, read, poll, update, delete and anchor calls and checks
 * the outcome both through the connector and directly on the site. The extern alias lets types
 * from the SharePoint connector assembly be named with the sharepoint:: prefix. Each test passes
 * its own port to NewSite, so the site state it resets and inspects is its own.
 */
extern alias sharepoint;

namespace Security.Tests.SharePoint
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;
    using System.Xml.Linq;
    using Elmerio.Communicators;
    using Elmerio.Product.IdentityBroker;
    using sharepoint::Elmerio.Connectors.SharePoint.Example;
    using sharepoint::Elmerio.Product.IdentityBroker;
    using Xunit;
    using ZenmeDor;
    using ZenmeDor.IO;
    using ZenmeDor.Value;
    using ValueType = ZenmeDor.ValueType;

    /// <summary>
    /// Each job through the connector its factory makes, as SharePointConnectorPlugInFactory registers
    /// it with the host's part (Elmerio.Connectors.SharePoint.Example), against the in-memory SharePoint
    /// stand-in (stubs/SharePoint).
    /// </summary>
    public class SharePointConnectorTests
    {
        /// <summary>
        /// Shared token passed to every read and poll call; it is never cancelled, so no test here
        /// covers cancellation.
        /// </summary>
        private static readonly CancellationToken None = CancellationToken.None;

        private static string NewSite(int port)
        {
            var url = "http://127.0.0.1:" + port;
            SharePointSite.Reset(url);
            return url;
        }

        private static DistinguishedName Account(string user, string domain)
        {
            return new DistinguishedName(new[] { new DistinguishedNameComponent(DNAttributeType.CommonName, user), new DistinguishedNameComponent(DNAttributeType.GivenName, domain) });
        }

        [Fact]
        public void Moss2007UserProfileConnectorAddsReadsPollsAndDeletesProfiles()
        {
            var url = NewSite(18751);
            var site = SharePointSite.For(url);
            // The profile schema is filled before the connector is created; the third argument is
            // true only for Skills, the one field the host schema declares as MultiValueString.
            site.ProfileSchema.Add(new SharePointPropertyDefinition("Department", "string", false));
            site.ProfileSchema.Add(new SharePointPropertyDefinition("Skills", "string", true));
            var host = new SharePointHost();
            // The uri is given with a trailing slash and nested inside a communicator element,
            // unlike the list and bulk tests, which put uri directly on the extended element.
            var agent = host.AddAgent("Elmerio.Agents.Moss2007", new XElement("extended", new XElement("communicator", new XAttribute("uri", url + "/"))));
            var schema = new HostSchema("AccountName", new HostField("AccountName", ValueType.DistinguishedName), new HostField("Department", ValueType.String), new HostField("Skills", ValueType.MultiValueString));
            // The agent map key "MOSS2007" ties the connector to the Guid that AddAgent returned.
            var connector = (IMultiKeyedReadingConnector)host.CreateConnector("Elmerio.Connectors.SharePoint.UserProfile", schema, new XElement("extended"), new Dictionary<string, Guid> { { "MOSS2007", agent } }, Guid.NewGuid());
            // This collection is the polling baseline: it is filled by the empty read below and
            // passed again to PollIdChanges after the add, which must then report exactly the one
            // new profile.
            var state = new StoredValueCollection();
            Assert.Empty(connector.GetAllEntities(state, None));

            var entity = new ConnectorEntity();
            entity.SetValue("AccountName", new DistinguishedNameValue(Account("jsmith", "CONTOSO")));
            entity.SetValue("Department", new StringValue("Sales"));
            entity.SetValue("Skills", new MultiValue<StringValue>(new[] { new StringValue("Negotiation"), new StringValue("French") }));
            var results = new HostResults();
            connector.AddEntity(entity, results);

            Assert.Empty(results.Failures);
            // The site keeps every property as an object array, so a single-valued field reads
            // back as a one-element array and a multi-valued one keeps its input order.
            Assert.Equal(new object[] { "Sales" }, site.GetProfile(@"CONTOSO\jsmith").Values["Department"]);
            Assert.Equal(new object[] { "Negotiation", "French" }, site.GetProfile(@"CONTOSO\jsmith").Values["Skills"]);
            // A fresh collection is used so this full read leaves the polling baseline in state
            // untouched.
            var read = connector.GetAllEntities(new StoredValueCollection(), None).Single();
            Assert.Equal("Sales", read.GetValue<StringValue>("Department").Value);
            Assert.Equal(new[] { "Negotiation", "French" }, read.GetValue<MultiValue<StringValue>>("Skills").Value.Select(value => value.Value));
            // The key comes from the entity just read, which checks that a key taken from
            // GetAllEntities round-trips through GetEntities.
            Assert.Equal("Sales", connector.GetEntities(new[] { read.GetMultiKeyValue(connector.Key) }, None).Single().GetValue<StringValue>("Department").Value);
            var changed = connector.PollIdChanges(state, None).Single();
            Assert.Equal("Sales", connector.GetEntities(new[] { changed }, None).Single().GetValue<StringValue>("Department").Value);

            // Deletion is checked on the site itself: FindProfile must return null once the
            // profile is gone.
            connector.DeleteEntity(read.GetMultiKeyValue(connector.Key), results);
            Assert.Null(site.FindProfile(@"CONTOSO\jsmith"));
        }

        [Fact]
        public void SharePoint2010UserProfileConnectorWritesPagesAndPollsThroughWcfWithClaimsSchema()
        {
            var url = NewSite(18752);
            using (var service = new SharePointServiceHost(url + "/sp"))
            {
                service.Site.ProfileSchema.Add(new SharePointPropertyDefinition("Department", "string", false));
                var host = new SharePointHost();
                // The WCF agent is configured only by the endpoint address that the service host
                // exposes for user profiles.
                var agent = host.AddAgent("Elmerio.Agents.SharepointWCF", new XElement("extended", new XAttribute("endpointAddress", service.UserProfileAddress)));
                var schema = new HostSchema("AccountName", new HostField("AccountName", ValueType.String), new HostField("Department", ValueType.String));
                // A page size of 1 forces the two profiles below to come back over separate pages,
                // so the full read must join the pages and keep the add order.
                var connector = (IMultiKeyedReadingConnector)host.CreateConnector("Elmerio.Connectors.SharePoint2010.User", schema, new XElement("extended", new XAttribute("pageSize", "1")), new Dictionary<string, Guid> { { "SharepointWCF", agent } }, Guid.NewGuid());

                // The claims schema provider is taken from the connector's repository and
                // evaluated against host.LastInformation; it must mark AccountName as the key and
                // type it as a string.
                var claims = host.GetRepository("Elmerio.Connectors.SharePoint2010.User").SchemaProviders.OfType<Sharepoint2013UserProfileClaimsSchemaProvider>().Single().GetSchema(host.LastInformation);
                Assert.True(claims["AccountName"].Key);
                Assert.Equal(ValueType.String.ToString(), claims["AccountName"].Type);

                var state = new StoredValueCollection();
                // This read is made only to set the polling baseline in state before anything is
                // added.
                connector.GetAllEntities(state, None);
                var results = new HostResults();
                connector.AddEntities(new[] { "i:0#.w|contoso\\jsmith", "i:0#.w|contoso\\adoe" }.Select(name =>
                {
                    var entity = new ConnectorEntity();
                    entity.SetValue("AccountName", new StringValue(name));
                    entity.SetValue("Department", new StringValue("Sales"));
                    return (IConnectorEntity)entity;
                }), results);

                var all = connector.GetAllEntities(new StoredValueCollection(), None).ToList();
                Assert.Equal(new[] { "i:0#.w|contoso\\jsmith", "i:0#.w|contoso\\adoe" }, all.Select(entity => entity.GetValue<StringValue>("AccountName").Value));
                // Both added profiles must appear as changes against the baseline taken before the
                // add.
                Assert.Equal(2, connector.PollIdChanges(state, None).Count());
            }
        }

        [Fact]
        public void MossListConnectorSavesReadsAndPollsListItems()
        {
            var url = NewSite(18753);
            // The list and its Title and Active fields must exist on the site before the connector
            // is created, because the connector is bound to it by the listName attribute.
            SharePointSite.For(url).Lists.Add("Contacts", new SharePointList("Contacts").AddField("Title", "Text").AddField("Active", "Boolean"));
            var host = new SharePointHost();
            var agent = host.AddAgent("Elmerio.Agents.Moss2007", new XElement("extended", new XAttribute("uri", url + "/")));
            // ID must be the schema's sole key; the last test shows that creation fails when it is
            // not.
            var schema = new HostSchema("ID", new HostField("ID", ValueType.Integer), new HostField("Title", ValueType.String), new HostField("Active", ValueType.Boolean), new HostField("Modified", ValueType.DateTime, true));
            var connector = (IMultiKeyedEntityPollingConnector)host.CreateConnector("Elmerio.Connectors.SharePoint.List", schema, new XElement("extended", new XAttribute("listName", "Contacts")), new Dictionary<string, Guid> { { "MOSS2007", agent } }, Guid.NewGuid());

            var first = new ConnectorEntity();
            first.SetValue("Title", new StringValue("Ann"));
            first.SetValue("Active", new BooleanValue(true));
            var results = new HostResults();
            // The entity is added without an ID; the connector writes the ID the list assigns back
            // into the same entity object, and the first item in an empty list gets 1.
            connector.AddEntities(new IConnectorEntity[] { first }, results);

            Assert.Empty(results.Failures);
            Assert.Equal(1, first.GetValue<IntegerValue>("ID").Value);
            var state = new StoredValueCollection();
            // This full read uses state as the baseline, so the later poll returns only items
            // changed after it.
            var read = connector.GetAllEntities(state, None).Single();
            Assert.Equal("Ann", read.GetValue<StringValue>("Title").Value);
            Assert.True(read.GetValue<BooleanValue>("Active").Value);

            first.SetValue("Title", new StringValue("Anne"));
            // UpdateEntity takes the changed entity and the previously read one; the poll right
            // after must return just that item with the new title.
            connector.UpdateEntity(first, read, results);
            Assert.Equal("Anne", connector.PollEntityChanges(state, None).Single().GetValue<StringValue>("Title").Value);
            connector.DeleteEntity(read.GetMultiKeyValue(connector.Key), results);
            Assert.Empty(connector.GetAllEntities(new StoredValueCollection(), None));
        }

        [Fact]
        public void SharePoint2010OrganizationProfileConnectorAddsOrganizationsAndLinksTheParent()
        {
            var url = NewSite(18754);
            using (var service = new SharePointServiceHost(url + "/sp"))
            {
                service.Site.OrganizationSchema.Add(new SharePointPropertyDefinition("OrgCode", "string", false));
                var host = new SharePointHost();
                var agent = host.AddAgent("Elmerio.Agents.SharepointWCF", new XElement("extended", new XAttribute("endpointAddress", service.OrganizationProfileAddress)));
                var schema = new HostSchema("OrganizationId", new HostField("OrganizationId", ValueType.Long), new HostField("DisplayName", ValueType.String), new HostField("OrgCode", ValueType.String), new HostField("ParentOrganizationId", ValueType.Long), new HostField("ParentDN", ValueType.DistinguishedName));
                var connectorId = Guid.NewGuid();
                // A stored value collection bearing the connector's Guid is registered with the
                // host before the connector is created with that same Guid.
                host.StoredValueCollections.Add(new StoredValueCollection(connectorId));
                // The two attributes name OrgCode as the field that identifies an organization and
                // ParentDN as the field that names its parent.
                var connector = (IMultiKeyedIdPollingConnector)host.CreateConnector("Elmerio.Connectors.SharePoint2010.Organization", schema, new XElement("extended", new XAttribute("idmReferenceField", "OrgCode"), new XAttribute("idmParentProfileReferenceField", "ParentDN")), new Dictionary<string, Guid> { { "SharepointWCF", agent } }, connectorId);
                var state = new StoredValueCollection();
                connector.GetAllEntities(state, None);

                var sales = new ConnectorEntity();
                sales.SetValue("DisplayName", new StringValue("Sales"));
                sales.SetValue("OrgCode", new StringValue("S1"));
                var results = new HostResults();
                connector.AddEntities(new IConnectorEntity[] { sales }, results);
                // The created parent is read back into host.Entities so that the child's ParentDN
                // (cn "S1") can be matched against an existing entity whose OrgCode is S1; the
                // assert below expects organization 2 to get ParentId 1.
                host.Entities.AddRange(connector.GetAllEntities(new StoredValueCollection(), None));
                var east = new ConnectorEntity();
                east.SetValue("DisplayName", new StringValue("Sales East"));
                east.SetValue("OrgCode", new StringValue("S2"));
                east.SetValue("ParentDN", new DistinguishedNameValue(new DistinguishedName(new[] { new DistinguishedNameComponent(DNAttributeType.cn, "S1") })));
                connector.AddEntities(new IConnectorEntity[] { east }, results);

                Assert.Empty(results.Failures);
                Assert.Equal(1L, service.Site.GetOrganization(2).ParentId);
                var all = connector.GetAllEntities(new StoredValueCollection(), None).ToList();
                Assert.Equal(new[] { "Sales", "Sales East" }, all.Select(entity => entity.GetValue<StringValue>("DisplayName").Value));
                // Each polled key holds the organization id as a LongValue in its first slot; the
                // ids are sorted because the poll's order is not part of the check.
                Assert.Equal(new long[] { 1, 2 }, connector.PollIdChanges(state, None).Select(key => ((LongValue)key.KeyValues[0]).Value).OrderBy(id => id));
            }
        }

        [Fact]
        public void WSS3ConnectorSavesReadsAndDeletesWebUserProfiles()
        {
            var url = NewSite(18755);
            // This connector is built directly through WSS3ConnectorFactory from a
            // WSS3FactoryInformation, not through the host's CreateConnector path.
            var information = new WSS3FactoryInformation(new SharePointHost(), new HostSchema("LoginName", new HostField("LoginName", ValueType.DistinguishedName), new HostField("Name", ValueType.String), new HostField("Email", ValueType.String), new HostField("Notes", ValueType.String)), new XElement("extended", new XElement("communicator", new XAttribute("uri", url + "/"))));
            var connector = (sharepoint::Elmerio.Connectors.IMultiKeyedReadingWritingAndDeletingConnector)new sharepoint::Elmerio.Connectors.WSS3ConnectorFactory().CreateComponent(information);

            var entity = new ConnectorEntity();
            entity.SetValue("LoginName", new DistinguishedNameValue(Account("jsmith", "CONTOSO")));
            entity.SetValue("Name", new StringValue("John Smith"));
            entity.SetValue("Email", new StringValue("jsmith@contoso.example"));
            // The same entity is saved twice, the second time with Notes added; the single read
            // below shows that the second save updates the existing user rather than adding one.
            connector.SaveEntities(new IConnectorEntity[] { entity });
            entity.SetValue("Notes", new StringValue("Sales"));
            connector.SaveEntity(entity);

            var read = connector.GetAllEntities(new StoredValueCollection()).Single();
            Assert.Equal("John Smith", read.GetValue<StringValue>("Name").Value);
            Assert.Equal("Sales", read.GetValue<StringValue>("Notes").Value);
            var key = new sharepoint::Elmerio.Connectors.MultiKeyValue(new IValue[] { new StringValue(@"CONTOSO\jsmith") });
            Assert.Equal("jsmith@contoso.example", connector.GetEntity(key).GetValue<StringValue>("Email").Value);
            connector.DeleteEntity(key);
            Assert.Empty(connector.GetAllEntities(new StoredValueCollection()));
        }

        [Fact]
        public void Moss2007UserProfileConnectorDeleteAllEntitiesRemovesEveryProfile()
        {
            var url = NewSite(18756);
            var site = SharePointSite.For(url);
            // The profiles are created directly on the site, so DeleteAllEntities must find them
            // itself rather than rely on anything the connector added.
            site.CreateProfile(@"CONTOSO\jsmith");
            site.CreateProfile(@"CONTOSO\adoe");
            var host = new SharePointHost();
            // The communicatorType "BulkTransfer" is set on both the agent and the connector
            // configuration.
            var agent = host.AddAgent("Elmerio.Agents.Moss2007", new XElement("extended", new XAttribute("uri", url + "/"), new XAttribute("communicatorType", "BulkTransfer")));
            var connector = host.CreateConnector("Elmerio.Connectors.SharePoint.UserProfile", new HostSchema("AccountName", new HostField("AccountName", ValueType.DistinguishedName)), new XElement("extended", new XAttribute("communicatorType", "BulkTransfer")), new Dictionary<string, Guid> { { "MOSS2007", agent } }, Guid.NewGuid());

            connector.DeleteAllEntities();

            Assert.Empty(site.Profiles);
        }

        [Fact]
        public void MossListConnectorRefusesASchemaWhoseKeyIsNotTheSingleIdField()
        {
            var host = new SharePointHost();
            var agent = host.AddAgent("Elmerio.Agents.Moss2007", new XElement("extended", new XAttribute("uri", "http://127.0.0.1:18757/")));

            // Creation must throw a plain Exception with this exact message when the key field is
            // Title rather than ID.
            var error = Assert.Throws<Exception>(() => host.CreateConnector("Elmerio.Connectors.SharePoint.List", new HostSchema("Title", new HostField("Title", ValueType.String)), new XElement("extended", new XAttribute("listName", "Contacts")), new Dictionary<string, Guid> { { "MOSS2007", agent } }, Guid.NewGuid()));

            Assert.Equal("The 'ID' key is required as the sole key value.", error.Message);
        }

        [Fact]
        public void SharePoint2010UserProfileConnectorModifyAnchorMovesTheProfileButNotOntoItsOwnName()
        {
            var url = NewSite(18758);
            using (var service = new SharePointServiceHost(url + "/sp"))
            {
                service.Site.CreateProfile(@"CONTOSO\jsmith");
                var host = new SharePointHost();
                var agent = host.AddAgent("Elmerio.Agents.SharepointWCF", new XElement("extended", new XAttribute("endpointAddress", service.UserProfileAddress)));
                var connector = (IMultiKeyedReadingConnector)host.CreateConnector("Elmerio.Connectors.SharePoint2010.User", new HostSchema("AccountName", new HostField("AccountName", ValueType.String)), new XElement("extended"), new Dictionary<string, Guid> { { "SharepointWCF", agent } }, Guid.NewGuid());
                // Builds a single-value key from an account name string for the ModifyAnchor
                // calls.
                Func<string, MultiKeyValue<GroupedNameValueCollectionKey>> key = name => new MultiKeyValue<GroupedNameValueCollectionKey>(new IValue[] { new StringValue(name) });

                // A new anchor that differs only in letter case from the current one must throw
                // and leave the profile as it was.
                Assert.Throws<Exception>(() => connector.ModifyAnchor(key(@"CONTOSO\jsmith"), key(@"contoso\JSMITH")));
                // A real rename must move the existing profile, so the site still holds exactly
                // one profile, now under the new name.
                connector.ModifyAnchor(key(@"CONTOSO\jsmith"), key(@"CONTOSO\john.smith"));

                Assert.Equal(@"CONTOSO\john.smith", service.Site.Profiles.Single().AccountName);
            }
        }

        [Fact]
        public void SharePointWcfAgentRetrievalUpgradesAnInlineCommunicatorToAWorkingAgent()
        {
            var url = NewSite(18759);
            using (var service = new SharePointServiceHost(url + "/sp"))
            {
                service.Site.CreateProfile(@"CONTOSO\jsmith");
                var host = new SharePointHost();
                var retrieval = host.GetRepository("Elmerio.Connectors.SharePoint2010.User").AgentRetrievals.OfType<SharePointWCFAgentRetrieval>().Single();

                // An extended element that carries only an inline communicator is turned into
                // agent settings, returned under the name "SharePointWCF".
                var upgraded = retrieval.GetAgents(new XElement("extended", new XElement("communicator", new XAttribute("endpointAddress", service.UserProfileAddress))))["SharePointWCF"];

                // The upgraded agent's display name is the endpoint address followed by "
                // (Upgraded)".
                Assert.Equal(service.UserProfileAddress + " (Upgraded)", upgraded.DisplayName);
                // The upgraded Extended element is used unchanged to register a real agent, and
                // the full read below proves that it reaches the service.
                var agent = host.AddAgent("Elmerio.Agents.SharepointWCF", upgraded.Extended);
                var connector = host.CreateConnector("Elmerio.Connectors.SharePoint2010.User", new HostSchema("AccountName", new HostField("AccountName", ValueType.String)), new XElement("extended"), new Dictionary<string, Guid> { { "SharepointWCF", agent } }, Guid.NewGuid());
                Assert.Equal(@"CONTOSO\jsmith", connector.GetAllEntities(new StoredValueCollection(), None).Single().GetValue<StringValue>("AccountName").Value);
            }
        }
    }
}


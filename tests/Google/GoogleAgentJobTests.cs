/*
 * Drives each Google agent job through an agent built by GoogleAgentFactory from XML
 * configuration. The jobs cover users, org units, groups with settings and members, calendar
 * resources with ACLs, domain contacts and mail settings. Results are checked through the agent's
 * own reads and by querying the directory and group-settings services directly with the test's
 * service account. A lazily started sandbox and its service-account key file are static, so every
 * test instance shares them, while each test gets a fresh agent from the constructor. Small
 * helpers build schemas, single-key entities and keys, wrapping strings in StringValue.
 */
extern alias gateway;

namespace Security.Tests.Google
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Security.Cryptography.X509Certificates;
    using System.Threading;
    using System.Xml.Linq;

    using Elmerio.IdentityBroker;
    using Elmerio.IdentityBroker.Entity;
    using Elmerio.Product.IdentityBroker;
    using global::Google.Apis.Admin.Directory.directory_v1;
    using global::Google.Apis.Admin.Directory.directory_v1.Data;
    using global::Google.Apis.Auth.OAuth2;
    using global::Google.Apis.Auth.OAuth2.Responses;
    using global::Google.Apis.Calendar.v3;
    using global::Google.Apis.Groupssettings.v1;
    using global::Google.Apis.Services;
    using global::Google.Stubs;
    using Xunit;
    using ZenmeDor;
    using ZenmeDor.Notification;
    using ZenmeDor.Value;
    using IdentityBrokerBranding = gateway::Elmerio.IdentityBroker.IdentityBrokerBranding;

    /// <summary>
    /// One test per job of the Google agent, through the agent as GoogleAgentFactory creates it,
    /// against the in-memory Google stand-in. The tests share the one domain, so they run one after
    /// another and each works on objects of its own.
    /// </summary>
    [Collection("Google domain")]
    public class GoogleAgentJobTests
    {
        /// <summary>
        /// Every user, group and calendar address below is built on this domain, and both the agent
        /// and the test's own credentials act as the admin account of it.
        /// </summary>
        private const string Domain = "example.com";
        /// <summary>
        /// The client id that the sandbox's service account is created for; an agent configured
        /// with any other id cannot get a token.
        /// </summary>
        private const string ClientId = "test-client-id";

        /// <summary>
        /// Lazy, so the sandbox starts on first use and only once per process, and every test
        /// instance sees the same one. Its data goes into a new GUID-named temp folder.
        /// </summary>
        private static readonly Lazy<GoogleSandbox> Sandbox = new Lazy<GoogleSandbox>(() => GoogleSandbox.Start(Path.Combine(Path.GetTempPath(), "google-agent-tests-" + Guid.NewGuid().ToString("N"))));
        /// <summary>
        /// Reading KeyFile.Value forces Sandbox.Value first, because the service account is created
        /// in the sandbox. The resulting path serves both the agent configuration and Initializer.
        /// </summary>
        private static readonly Lazy<string> KeyFile = new Lazy<string>(() => Sandbox.Value.CreateServiceAccount(ClientId));

        private readonly IGoogleAgent _Agent;

        public GoogleAgentJobTests()
        {
            // Every test gets its own agent, built with the shared client id and key file.
            _Agent = CreateAgent(ClientId);
        }

        private static IGoogleAgent CreateAgent(string clientId)
        {
            // The Google element sits inside Extended and carries the domain, customer, client id,
            // admin service account, key file path and password. It also sets a page size of 2,
            // while the tests flatten every paged read with SelectMany, so their assertions do not
            // depend on how results are split into pages.
            var configuration = new AgentConfiguration(Guid.NewGuid(), "Google", "Test Google agent", null,
                new XElement("Extended",
                    new XElement(GoogleAttributes.ConfigurationElementName,
                        new XAttribute(GoogleAttributes.DomainAttributeName, Domain),
                        new XAttribute(GoogleAttributes.CustomerAttributeName, "my_customer"),
                        new XAttribute(GoogleAttributes.ClientIdAttributeName, clientId),
                        new XAttribute(GoogleAttributes.ServiceAccountNameAttributeName, "admin@" + Domain),
                        new XAttribute(GoogleAttributes.KeyFileNameAttributeName, KeyFile.Value),
                        new XAttribute(GoogleAttributes.KeyPasswordAttributeName, GoogleSandbox.KeyPassword),
                        new XAttribute(GoogleAttributes.PageSizeAttributeName, "2"))));
            var factory = new GoogleAgentFactory(new NotificationMessageService(), new IdentityBrokerBranding("Elmerio", "Elmerio Identity Broker"));
            // The cast throws InvalidCastException if the created component does not implement
            // IGoogleAgent.
            return (IGoogleAgent)factory.CreateComponent(configuration);
        }

        [Fact]
        public void TestConnectionReadsTheDirectory()
        {
            // The job returns nothing: it returns normally when the directory answers its read.
            Assert.Null(Record.Exception(() => _Agent.TestConnection()));
        }

        [Fact]
        public void TestConnectionWithAClientIdTheTokenServerNeverIssuedFails()
        {
            // The token server never issued this id, so the agent's first request in
            // TestConnection fails with TokenResponseException.
            Assert.Throws<TokenResponseException>(() => CreateAgent("unknown-client-id").TestConnection());
        }

        [Fact]
        public void CreatingAnAgentWithoutItsConfigurationElementFails()
        {
            var factory = new GoogleAgentFactory(new NotificationMessageService(), new IdentityBrokerBranding("Elmerio", "Elmerio Identity Broker"));
            // The Extended element has no Google configuration child, so creating the agent throws
            // a configuration exception.
            Assert.Throws<ElmerioConfigurationException>(() => factory.CreateComponent(new AgentConfiguration(Guid.NewGuid(), "Google", "No settings", null, new XElement("Extended"))));
        }

        [Fact]
        public void UsersAreAddedListedUpdatedAndDeleted()
        {
            // The schema holds the primary email, both names, the id and the aliases; the entity
            // below is keyed by primary email.
            var schema = Schema(GoogleUserFields.PrimaryEmailField, GoogleUserFields.GivenNameField, GoogleUserFields.FamilyNameField, GoogleSharedFields.IdField, GoogleUserFields.AliasesField);
            IConnectorEntity user = Entity(GoogleUserFields.PrimaryEmailField, (GoogleUserFields.PrimaryEmailField, "grace@" + Domain), (GoogleUserFields.GivenNameField, "Grace"), (GoogleUserFields.FamilyNameField, "Hopper"));
            // Aliases are multi-valued, so they are set apart from the single strings that Entity
            // accepts.
            user.SetValue(GoogleUserFields.AliasesField, Aliases("amazing.grace@" + Domain));
            // One results object collects failures from both the add and the update and is checked
            // empty near the end.
            var results = new SaveEntityResults<IConnectorEntity, GroupedNameValueCollectionKey>();

            _Agent.UserAdd(new[] { user }, schema, null, results);
            // A customer-wide listing filtered by email:grace*; Single fails if the add left no
            // matching user or more than one.
            IConnectorEntity read = _Agent.UserGetPages(schema, ListRequestType.Customer, "email:grace*").SelectMany(page => page).Single();
            Assert.Equal("Hopper", read.GetValue<StringValue>(GoogleUserFields.FamilyNameField).Value);
            Assert.Equal(new[] { "amazing.grace@" + Domain }, read.GetValue<MultiValue<StringValue>>(GoogleUserFields.AliasesField).Value.Select(alias => alias.Value));

            // A second, separate read gives an entity to change, while read keeps the state before
            // the change.
            IConnectorEntity changed = _Agent.UserGetPages(schema, ListRequestType.Customer, "email:grace*").SelectMany(page => page).Single();
            changed.SetValue(GoogleUserFields.FamilyNameField, new StringValue("Murray Hopper"));
            changed.SetValue(GoogleUserFields.AliasesField, Aliases("admiral@" + Domain));
            // The dictionary pairs the changed entity's key with its earlier state from the first
            // read.
            _Agent.UserUpdate(new[] { changed }, schema, new Dictionary<MultiKeyValue<GroupedNameValueCollectionKey>, IEntity> { { changed.Key, read } }, results);
            // The user is checked through the directory service rather than the agent: the family
            // name is replaced, and the alias list holds only the new alias.
            User stored = Directory().Users.Get("grace@" + Domain).Execute();
            Assert.Equal("Murray Hopper", stored.Name.FamilyName);
            Assert.Equal(new[] { "admiral@" + Domain }, stored.Aliases);

            var keyedResults = new SaveKeyedResults<MultiKeyValue<GroupedNameValueCollectionKey>>();
            // The delete takes keys alone; here the key is the primary email.
            _Agent.UserDelete(new[] { Key("grace@" + Domain) }, keyedResults);
            Assert.Empty(results.Failures);
            Assert.Empty(keyedResults.Failures);
            // The same query now finding no user confirms the delete.
            Assert.Empty(_Agent.UserGetPages(schema, ListRequestType.Customer, "email:grace*").SelectMany(page => page));
        }

        [Fact]
        public void OrgUnitsAreAddedListedUpdatedAndDeleted()
        {
            // Org units are keyed by path; the etag field is in the schema but is not set on the
            // new unit.
            var schema = Schema(GoogleOrgUnitFields.OrgUnitPathField, GoogleOrgUnitFields.NameField, GoogleOrgUnitFields.ParentOrgUnitPathField, GoogleOrgUnitFields.DescriptionField, GoogleSharedFields.EtagField);
            IConnectorEntity unit = Entity(GoogleOrgUnitFields.OrgUnitPathField, (GoogleOrgUnitFields.OrgUnitPathField, "/Research"), (GoogleOrgUnitFields.NameField, "Research"), (GoogleOrgUnitFields.ParentOrgUnitPathField, "/"), (GoogleOrgUnitFields.DescriptionField, "Labs"));
            var results = new SaveEntityResults<IConnectorEntity, GroupedNameValueCollectionKey>();

            _Agent.OrgUnitAdd(new[] { unit }, schema, results);
            // The listing starts at the root and includes all units; /Research is picked out by
            // path.
            IConnectorEntity read = _Agent.OrgUnitGetPages(schema, "/", OrgUnitSearchType.All).SelectMany(page => page).Single(e => e.GetValue<StringValue>(GoogleOrgUnitFields.OrgUnitPathField).Value == "/Research");

            read.SetValue(GoogleOrgUnitFields.DescriptionField, new StringValue("Research labs"));
            // The read entity serves both as the new state and as its own previous state in the
            // dictionary.
            _Agent.OrgUnitUpdate(new[] { read }, schema, new Dictionary<MultiKeyValue<GroupedNameValueCollectionKey>, IEntity> { { read.Key, read } }, results);
            // The directory service is asked for the unit by its path without the leading slash,
            // the same form the delete key uses below.
            Assert.Equal("Research labs", Directory().Orgunits.Get("my_customer", "Research").Execute().Description);

            var keyedResults = new SaveKeyedResults<MultiKeyValue<GroupedNameValueCollectionKey>>();
            _Agent.OrgUnitDelete(new[] { Key("Research") }, keyedResults);
            Assert.Empty(results.Failures);
            Assert.Empty(keyedResults.Failures);
            // No listed unit with the /Research path confirms the delete.
            Assert.DoesNotContain(_Agent.OrgUnitGetPages(schema, "/", OrgUnitSearchType.All).SelectMany(page => page), e => e.GetValue<StringValue>(GoogleOrgUnitFields.OrgUnitPathField).Value == "/Research");
        }

        [Fact]
        public void AnOrgUnitsAnchorChangeRenamesItInTheDirectory()
        {
            var schema = Schema(GoogleOrgUnitFields.OrgUnitPathField, GoogleOrgUnitFields.NameField, GoogleOrgUnitFields.ParentOrgUnitPathField);
            IConnectorEntity unit = Entity(GoogleOrgUnitFields.OrgUnitPathField, (GoogleOrgUnitFields.OrgUnitPathField, "/Archive"), (GoogleOrgUnitFields.NameField, "Archive"), (GoogleOrgUnitFields.ParentOrgUnitPathField, "/"));
            var results = new SaveEntityResults<IConnectorEntity, GroupedNameValueCollectionKey>();
            _Agent.OrgUnitAdd(new[] { unit }, schema, results);

            // Moving the anchor from /Archive to /Records renames the unit, and the directory then
            // finds it under the new path.
            _Agent.OrgUnitModifyAnchor(schema, unit, Key("/Archive"), Key("/Records"));
            OrgUnit renamed = Directory().Orgunits.Get("my_customer", "Records").Execute();
            // The renamed unit is deleted before the assertions run; the failures of this delete
            // go to a results object that is never checked.
            _Agent.OrgUnitDelete(new[] { Key("Records") }, new SaveKeyedResults<MultiKeyValue<GroupedNameValueCollectionKey>>());

            Assert.Empty(results.Failures);
            Assert.Equal("/Records", renamed.OrgUnitPath);
            // The anchor change also writes the last segment of the new path into the entity's
            // name field.
            Assert.Equal("Records", unit.GetValue<StringValue>(GoogleOrgUnitFields.NameField).Value);
        }

        [Fact]
        public void UpdateStartedMessagesWithoutAMatchingCountAreWritten()
        {
            var schema = Schema(GoogleOrgUnitFields.OrgUnitPathField);
            IConnectorEntity[] entities = { Entity(GoogleOrgUnitFields.OrgUnitPathField, (GoogleOrgUnitFields.OrgUnitPathField, "/Research")) };
            var branding = new IdentityBrokerBranding("Elmerio", "Elmerio Identity Broker");
            // Three update notification factories, one each for org units, groups and users, all
            // given the same one-entity array and schema.
            ITaskNotificationFactory[] factories = { new OrgUnitUpdateNotificationFactory(entities, schema), new GroupUpdateNotificationFactory(entities, schema), new UserUpdateNotificationFactory(entities, schema) };

            foreach (ITaskNotificationFactory factory in factories)
            {
                // Each factory's started message, built for a new task id, must say that the
                // update started asynchronously.
                Assert.Contains("started asynchronously", factory.GetStartedMessage(branding, Guid.NewGuid()).GetLogEntry().LogEntryMessage);
            }
        }

        [Fact]
        public void GroupsAreAddedWithSettingsAndMembersUpdatedAndDeleted()
        {
            // The member user is inserted directly through the directory, and the id the directory
            // assigns goes into the member's distinguished name below.
            User member = Directory().Users.Insert(new User { PrimaryEmail = "member@" + Domain, Name = new UserName { GivenName = "M", FamilyName = "M" } }).Execute();
            var schema = Schema(GoogleGroupFields.EmailField, GoogleGroupFields.NameField, GoogleGroupFields.DescriptionField, GoogleSharedFields.IdField,
                GoogleGroupSettingsFields.WhoCanJoinField, GoogleGroupMembersFields.MemberMembersField, GoogleGroupMembersFields.ManagerMembersField);
            IConnectorEntity group = Entity(GoogleGroupFields.EmailField, (GoogleGroupFields.EmailField, "staff@" + Domain), (GoogleGroupFields.NameField, "Staff"), (GoogleGroupSettingsFields.WhoCanJoinField, "INVITED_CAN_JOIN"));
            // Members are given as CN=<Google id>,OU=users, the form
            // GroupMembersSaveMethod.GoogleId is paired with in the add call.
            group.SetValue(GoogleGroupMembersFields.MemberMembersField, new MultiValue<DistinguishedNameValue>(new[] { new DistinguishedNameValue("CN=" + member.Id + ",OU=users") }));
            var results = new SaveEntityResults<IConnectorEntity, GroupedNameValueCollectionKey>();

            // The boolean and null arguments are passed positionally as the signature requires,
            // and NoPartitions supplies adapter contexts with nothing in them.
            _Agent.GroupAdd(new[] { group }, schema, true, true, GroupMembersSaveMethod.GoogleId, new NoPartitions(), null, null, null, null, results);
            // The join setting and the single membership are checked through the settings and
            // directory services directly.
            Assert.Equal("INVITED_CAN_JOIN", Settings().Groups.Get("staff@" + Domain).Execute().WhoCanJoin);
            Assert.Equal(member.Id, Directory().Members.List("staff@" + Domain).Execute().MembersValue.Single().Id);
            // Read back with GroupMembersReadMethod.Id; the member's DN is compared ignoring case.
            IConnectorEntity read = _Agent.GroupGet("Google", schema, ListRequestType.Customer, true, GroupMembersReadMethod.Id, new NoPartitions(), null, null, null, null, null, false, new HashSet<string>())
                .Single(e => e.GetValue<StringValue>(GoogleGroupFields.EmailField).Value == "staff@" + Domain);
            Assert.Equal("INVITED_CAN_JOIN", read.GetValue<StringValue>(GoogleGroupSettingsFields.WhoCanJoinField).Value);
            Assert.Equal("CN=" + member.Id + ",OU=users", read.GetValue<MultiValue<DistinguishedNameValue>>(GoogleGroupMembersFields.MemberMembersField).Single().ToString(), ignoreCase: true);

            // The member becomes a manager: it leaves its role before it joins the new one.
            group.SetValue(GoogleGroupFields.DescriptionField, new StringValue("All staff"));
            // The manager list takes over the member list's value, and the member list is then
            // emptied, so the same user moves from member to manager.
            group.SetValue(GoogleGroupMembersFields.ManagerMembersField, group.GetValue<MultiValue<DistinguishedNameValue>>(GoogleGroupMembersFields.MemberMembersField));
            group.SetValue(GoogleGroupMembersFields.MemberMembersField, new MultiValue<DistinguishedNameValue>(new DistinguishedNameValue[0]));
            // The group entity is passed as its own previous state, and its description changes
            // along with the roles.
            _Agent.GroupUpdate(new[] { group }, schema, new Dictionary<MultiKeyValue<GroupedNameValueCollectionKey>, IEntity> { { group.Key, group } }, false, true, GroupMembersSaveMethod.GoogleId, new NoPartitions(), null, null, null, null, results);
            Assert.Equal("All staff", Directory().Groups.Get("staff@" + Domain).Execute().Description);
            // Single requires that exactly one membership remains, and its role must be MANAGER.
            Assert.Equal("MANAGER", Directory().Members.List("staff@" + Domain).Execute().MembersValue.Single().Role);

            _Agent.GroupDelete(new[] { Key("staff@" + Domain) }, new SaveKeyedResults<MultiKeyValue<GroupedNameValueCollectionKey>>());
            Assert.Empty(results.Failures);
            // GroupsValue can be null when the listing is empty, so the null-conditional makes
            // both "no groups" and "no match" count as deleted.
            Assert.Null(Directory().Groups.List().Execute().GroupsValue?.FirstOrDefault(g => g.Email == "staff@" + Domain));
        }

        [Fact]
        public void CalendarResourcesAndTheirAclsAreAddedListedUpdatedAndDeleted()
        {
            // All five ACL role fields are in the schema, so a role with no entries can still be
            // read back and checked as empty.
            var schema = Schema(GoogleSharedFields.IdField, GoogleCalendarFields.EmailField, GoogleCalendarFields.CommonNameField, GoogleCalendarFields.DescriptionField,
                GoogleCalendarFields.AclsReaderField, GoogleCalendarFields.AclsNoneField, GoogleCalendarFields.AclsFreeBusyReaderField, GoogleCalendarFields.AclsWriterField, GoogleCalendarFields.AclsOwnerField);
            // The calendar resource is keyed by its resource id, room-1, and gets one reader ACL
            // given as the DN of an email address.
            IConnectorEntity calendar = Entity(GoogleSharedFields.IdField, (GoogleSharedFields.IdField, "room-1"), (GoogleCalendarFields.CommonNameField, "Room 1"), (GoogleCalendarFields.DescriptionField, "Second floor"));
            calendar.SetValue(GoogleCalendarFields.AclsReaderField, new MultiValue<DistinguishedNameValue>(new[] { new DistinguishedNameValue("CN=reader@" + Domain + ",OU=users") }));
            var results = new SaveEntityResults<IConnectorEntity, GroupedNameValueCollectionKey>();

            // ManageAclMethod.EmailAddress is used with ACL DNs whose CN holds an email address.
            _Agent.CalendarAdd(new[] { calendar }, schema, ManageAclMethod.EmailAddress, new NoPartitions(), null, null, null, null, results);
            // The resource description in the directory comes from the entity's description field.
            CalendarResource room = Directory().Resources.Calendars.Get("my_customer", "room-1").Execute();
            Assert.Equal("Second floor", room.ResourceDescription);
            IConnectorEntity read = _Agent.CalendarGet(schema, ManageAclMethod.EmailAddress, new NoPartitions(), null, null, null, null, CancellationToken.None).Single();
            Assert.Equal("CN=reader@" + Domain + ",OU=users", read.GetValue<MultiValue<DistinguishedNameValue>>(GoogleCalendarFields.AclsReaderField).Single().ToString(), ignoreCase: true);

            // The changed entity carries the resource email taken from the directory and lists the
            // same address as a writer rather than a reader.
            IConnectorEntity changed = Entity(GoogleSharedFields.IdField, (GoogleSharedFields.IdField, "room-1"), (GoogleCalendarFields.EmailField, room.ResourceEmail), (GoogleCalendarFields.CommonNameField, "Room 1"));
            changed.SetValue(GoogleCalendarFields.AclsWriterField, new MultiValue<DistinguishedNameValue>(new[] { new DistinguishedNameValue("CN=reader@" + Domain + ",OU=users") }));
            // The previous state is the entity read before the change, which still has the reader
            // ACL.
            _Agent.CalendarUpdate(new[] { changed }, schema, new Dictionary<MultiKeyValue<GroupedNameValueCollectionKey>, IEntity> { { changed.Key, read } }, ManageAclMethod.EmailAddress, new NoPartitions(), null, null, null, null, results);
            read = _Agent.CalendarGet(schema, ManageAclMethod.EmailAddress, new NoPartitions(), null, null, null, null, CancellationToken.None).Single();
            // After the update, the reader list is empty and the writer list holds one entry.
            Assert.Empty(read.GetValue<MultiValue<DistinguishedNameValue>>(GoogleCalendarFields.AclsReaderField));
            Assert.Single(read.GetValue<MultiValue<DistinguishedNameValue>>(GoogleCalendarFields.AclsWriterField));
            Assert.Empty(results.Failures);

            var keyedResults = new SaveKeyedResults<MultiKeyValue<GroupedNameValueCollectionKey>>();
            // Calendar delete takes a map from entity key to resource id rather than a list of
            // keys.
            _Agent.CalendarDelete(new Dictionary<MultiKeyValue<GroupedNameValueCollectionKey>, string> { { calendar.Key, "room-1" } }, keyedResults);
            Assert.Empty(keyedResults.Failures);
            // An empty listing shows the resource is gone; this check needs the domain to hold no
            // other calendar resource.
            Assert.Empty(_Agent.CalendarGet(schema, ManageAclMethod.EmailAddress, new NoPartitions(), null, null, null, null, CancellationToken.None));
        }

        [Fact]
        public void DomainContactsAreAddedListedUpdatedAndDeleted()
        {
            var schema = Schema(GoogleDomainContactFields.IdField, GoogleDomainContactFields.ContactIdField, GoogleDomainContactFields.FullNameField, GoogleDomainContactFields.OccupationField, GoogleDomainContactFields.OrganizationsField);
            IConnectorEntity contact = Entity(GoogleDomainContactFields.FullNameField, (GoogleDomainContactFields.FullNameField, "Alan Turing"), (GoogleDomainContactFields.OccupationField, "Mathematician"));
            // Organizations are XML fragments held as strings, with the name and title as
            // attributes.
            contact.SetValue(GoogleDomainContactFields.OrganizationsField, new MultiValue<StringValue>(new[] { new StringValue("<Organization name=\"Bletchley Park\" title=\"Cryptanalyst\" />") }));
            var results = new SaveEntityResults<IConnectorEntity, GroupedNameValueCollectionKey>();
            // Taken one second before the add, this time is the since-time for the changed-pages
            // read below.
            DateTime before = DateTime.UtcNow.AddSeconds(-1);

            _Agent.DomainContactAdd(new[] { contact }, schema, results);
            // The add writes the new contact id back onto the entity, and the delete below uses
            // it.
            Assert.True(contact.Contains(GoogleDomainContactFields.ContactIdField));
            IConnectorEntity read = _Agent.DomainContactGetPages(schema).SelectMany(page => page).Single(e => e.GetValue<StringValue>(GoogleDomainContactFields.FullNameField).Value == "Alan Turing");

            contact.SetValue(GoogleDomainContactFields.OccupationField, new StringValue("Computer scientist"));
            _Agent.DomainContactUpdate(new[] { contact }, schema, results);
            // Read through the pages changed since before, so the update must be reported as a
            // change.
            IConnectorEntity updated = _Agent.DomainContactGetChangedPages(schema, before).SelectMany(page => page).Single(e => e.GetValue<StringValue>(GoogleDomainContactFields.FullNameField).Value == "Alan Turing");
            Assert.Equal("Computer scientist", updated.GetValue<StringValue>(GoogleDomainContactFields.OccupationField).Value);
            // Only the occupation changed, yet the organization's title must still be present
            // after the update.
            Assert.Equal("Cryptanalyst", (string)XElement.Parse(updated.GetValue<MultiValue<StringValue>>(GoogleDomainContactFields.OrganizationsField).Single().Value).Attribute("title"));

            var keyedResults = new SaveKeyedResults<MultiKeyValue<GroupedNameValueCollectionKey>>();
            // Contact delete takes a map from key to contact id, together with the schema.
            _Agent.DomainContactDelete(new Dictionary<MultiKeyValue<GroupedNameValueCollectionKey>, string> { { contact.Key, contact.GetValue<StringValue>(GoogleDomainContactFields.ContactIdField).Value } }, schema, keyedResults);
            Assert.Empty(results.Failures);
            Assert.Empty(keyedResults.Failures);
            Assert.DoesNotContain(_Agent.DomainContactGetPages(schema).SelectMany(page => page), e => e.GetValue<StringValue>(GoogleDomainContactFields.FullNameField).Value == "Alan Turing");
        }

        [Fact]
        public void ADomainContactsPrimaryOrganizationStaysInItsOrganizationsWithoutAPrimaryOrganizationField()
        {
            // This schema has no primary-organization field, only the organizations list.
            var schema = Schema(GoogleDomainContactFields.IdField, GoogleDomainContactFields.ContactIdField, GoogleDomainContactFields.FullNameField, GoogleDomainContactFields.OrganizationsField);
            IConnectorEntity contact = Entity(GoogleDomainContactFields.FullNameField, (GoogleDomainContactFields.FullNameField, "Grace Hopper"));
            // The only organization is marked primary="true".
            contact.SetValue(GoogleDomainContactFields.OrganizationsField, new MultiValue<StringValue>(new[] { new StringValue("<Organization name=\"US Navy\" title=\"Rear Admiral\" primary=\"true\" />") }));
            var results = new SaveEntityResults<IConnectorEntity, GroupedNameValueCollectionKey>();

            _Agent.DomainContactAdd(new[] { contact }, schema, results);
            IConnectorEntity read = _Agent.DomainContactGetPages(schema).SelectMany(page => page).Single(e => e.GetValue<StringValue>(GoogleDomainContactFields.FullNameField).Value == "Grace Hopper");
            // The organization the contact is read back with is parsed before the contact is
            // deleted, so the assertions below run on it afterwards.
            XElement organization = XElement.Parse(read.GetValue<MultiValue<StringValue>>(GoogleDomainContactFields.OrganizationsField).Single().Value);
            _Agent.DomainContactDelete(new Dictionary<MultiKeyValue<GroupedNameValueCollectionKey>, string> { { contact.Key, contact.GetValue<StringValue>(GoogleDomainContactFields.ContactIdField).Value } }, schema, new SaveKeyedResults<MultiKeyValue<GroupedNameValueCollectionKey>>());

            Assert.Empty(results.Failures);
            // The primary organization comes back inside the organizations list, with its name and
            // title.
            Assert.Equal("US Navy", (string)organization.Attribute("name"));
            Assert.Equal("Rear Admiral", (string)organization.Attribute("title"));
        }

        [Fact]
        public void ADomainContactAddedWithoutANameFieldIsNamedLater()
        {
            // The first schema has no full name field, and the contact is keyed by its occupation.
            var schema = Schema(GoogleDomainContactFields.IdField, GoogleDomainContactFields.ContactIdField, GoogleDomainContactFields.OccupationField);
            // The wider schema adds the full name, for the later update and read.
            var namedSchema = Schema(GoogleDomainContactFields.IdField, GoogleDomainContactFields.ContactIdField, GoogleDomainContactFields.OccupationField, GoogleDomainContactFields.FullNameField);
            IConnectorEntity contact = Entity(GoogleDomainContactFields.OccupationField, (GoogleDomainContactFields.OccupationField, "Astronomer"));
            var results = new SaveEntityResults<IConnectorEntity, GroupedNameValueCollectionKey>();

            _Agent.DomainContactAdd(new[] { contact }, schema, results);
            Assert.Empty(results.Failures);
            // The name is set after the add and saved with the wider schema.
            contact.SetValue(GoogleDomainContactFields.FullNameField, new StringValue("Caroline Herschel"));
            _Agent.DomainContactUpdate(new[] { contact }, namedSchema, results);
            IConnectorEntity read = _Agent.DomainContactGetPages(namedSchema).SelectMany(page => page).Single(e => e.GetValue<StringValue>(GoogleDomainContactFields.FullNameField).Value == "Caroline Herschel");
            _Agent.DomainContactDelete(new Dictionary<MultiKeyValue<GroupedNameValueCollectionKey>, string> { { contact.Key, contact.GetValue<StringValue>(GoogleDomainContactFields.ContactIdField).Value } }, schema, new SaveKeyedResults<MultiKeyValue<GroupedNameValueCollectionKey>>());

            Assert.Empty(results.Failures);
            // The occupation saved at the add is still there after the update with the named
            // schema.
            Assert.Equal("Astronomer", read.GetValue<StringValue>(GoogleDomainContactFields.OccupationField).Value);
        }

        [Fact]
        public void MailSettingsAreWrittenAndRead()
        {
            // The mail user must exist in the directory first; its settings are addressed by the
            // bare username "mail".
            Directory().Users.Insert(new User { PrimaryEmail = "mail@" + Domain, Name = new UserName { GivenName = "M", FamilyName = "M" } }).Execute();
            var schema = Schema(GoogleUserSettingsFields.UsernameField, GoogleUserSettingsFields.LabelsField, GoogleUserSettingsFields.SignatureField, GoogleUserSettingsFields.ImapEnabledField);
            IConnectorEntity previous = Entity(GoogleUserSettingsFields.UsernameField, (GoogleUserSettingsFields.UsernameField, "mail"));
            IConnectorEntity wanted = Entity(GoogleUserSettingsFields.UsernameField, (GoogleUserSettingsFields.UsernameField, "mail"), (GoogleUserSettingsFields.SignatureField, "-- M"));
            wanted.SetValue(GoogleUserSettingsFields.LabelsField, new MultiValue<StringValue>(new[] { new StringValue("Projects") }));
            wanted.SetValue(GoogleUserSettingsFields.ImapEnabledField, new BooleanValue(true));
            // The mapper compares the previous state, which has only the username, with the wanted
            // labels, signature and IMAP flag, and produces the change to apply.
            UserSettingsChange change = new UserSettingsEntityMapper(schema).MapEntity(previous, wanted);
            var results = new SaveEntityResults<IConnectorEntity, GroupedNameValueCollectionKey>();

            // The settings jobs return tasks, and Wait and Result block until they finish; a
            // failure surfaces as an AggregateException.
            _Agent.UserSettingsUpdate(new[] { Tuple.Create(wanted, change) }, results).Wait();
            UserSettings read = _Agent.UserSettingsGet(schema, new[] { "mail" }).Result.Single();

            Assert.Empty(results.Failures);
            Assert.Equal(new[] { "Projects" }, read.Labels);
            Assert.Equal("-- M", read.Signature);
            Assert.True(read.ImapEnabled);
        }

        private static DirectoryService Directory()
        {
            // Requests scopes for users, groups, org units and calendar resources; the calendar
            // resource scope is written as a literal string.
            return new DirectoryService(Initializer(DirectoryService.Scope.AdminDirectoryUser, DirectoryService.Scope.AdminDirectoryGroup, DirectoryService.Scope.AdminDirectoryOrgunit, "https://www.googleapis.com/auth/admin.directory.resource.calendar"));
        }

        private static GroupssettingsService Settings()
        {
            return new GroupssettingsService(Initializer(GroupssettingsService.Scope.AppsGroupsSettings));
        }

        /// <summary>The test's own service account, for looking at the domain directly.</summary>
        private static BaseClientService.Initializer Initializer(params string[] scopes)
        {
            // Exportable, so the credential can take the private key out of the loaded
            // certificate.
            var certificate = new X509Certificate2(KeyFile.Value, GoogleSandbox.KeyPassword, X509KeyStorageFlags.Exportable);
            // The credential acts as the domain's admin account with only the requested scopes.
            var credential = new ServiceAccountCredential(new ServiceAccountCredential.Initializer(ClientId) { User = "admin@" + Domain, Scopes = scopes }.FromCertificate(certificate));
            return new BaseClientService.Initializer { HttpClientInitializer = credential };
        }

        private static MultiValue<StringValue> Aliases(params string[] aliases)
        {
            return new MultiValue<StringValue>(aliases.Select(alias => new StringValue(alias)));
        }

        private static IEntitySchema Schema(params GroupedNameValueCollectionKey[] fields)
        {
            // Every field gets the String type except the IMAP flag, which is Boolean; the two
            // trailing flags are false for all fields.
            return new EntitySchema("test", fields.Select(field => new EntitySchemaFieldDefinition(field.ValueName, field == GoogleUserSettingsFields.ImapEnabledField ? ZenmeDor.ValueType.Boolean : ZenmeDor.ValueType.String, false, false)));
        }

        private static IConnectorEntity Entity(GroupedNameValueCollectionKey keyField, params (GroupedNameValueCollectionKey Field, string Value)[] values)
        {
            // Only keyField is declared as a key, and every value, the key's included, is set as a
            // StringValue.
            var entity = new ConnectorEntity(new[] { keyField });
            foreach (var value in values)
            {
                entity.SetValue(value.Field, new StringValue(value.Value));
            }

            return entity;
        }

        private static MultiKeyValue<GroupedNameValueCollectionKey> Key(string value)
        {
            // A single-part key holding one string, the form the delete and anchor calls above
            // take.
            return new MultiKeyValue<GroupedNameValueCollectionKey>(new IValue[] { new StringValue(value) });
        }

        /// <summary>No Identity Broker adapters: the jobs that look names up find none.</summary>
        private class NoPartitions : IAdapterEntityPartitionUpdatableContextFactory
        {
            /// <summary>
            /// Returns a new DummyAdapterEntityPartitionUpdatableContext for every request.
            /// </summary>
            public IAdapterEntityPartitionUpdatableContext CreateComponent(AdapterEntityPartitionContextFactoryInformation factoryInformation)
            {
                return new DummyAdapterEntityPartitionUpdatableContext();
            }
        }
    }
}

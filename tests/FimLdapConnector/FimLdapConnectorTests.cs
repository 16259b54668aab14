/*
 * Drives the LDAP connector through the entry points its synchronization host uses, against two
 * shared servers: slapd for schema loading, naming contexts, paged search and password setting,
 * and the gateway for export and both imports. Every call gets fresh connectivity parameters from
 * Parameters, and each helper makes its own connector, so no connector state carries between
 * tests. Entries get random names from NewName, so tests can share the fixtures without colliding.
 * Export and Import wrap the open, put or get, close order the connector needs; Import pages until
 * MoreToImport is false and hands back the last page's CustomData as the new watermark.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Security;
using System.Threading;
using Elmerio.Product.IdentityBroker;
using Microsoft.MetadirectoryServices;
using Security.Tests.Ldap;
using Security.Tests.LdapGateway;
using Xunit;

namespace Security.Tests.FimLdapConnector
{
    /// <summary>
    /// The jobs of the FIM LDAP connector (021) as the MIM Synchronization Service calls them: schema, partitions and
    /// password against slapd, export, full and delta import against the LDAP gateway (slapd has no LBURP and no change log).
    /// </summary>
    [Collection(SlapdCollection.Name)]
    public class FimLdapConnectorTests : IClassFixture<GatewayFixture>
    {
        /// <summary>
        /// Container for the person entries the gateway tests export; full imports read it back
        /// from here.
        /// </summary>
        private const string Users = "ou=Users,dc=IdentityBroker";

        /// <summary>
        /// Shared through the slapd collection, so other test classes may leave entries under its
        /// suffix; AddSlapdEntries therefore works in a container of its own.
        /// </summary>
        private readonly SlapdFixture _Slapd;
        private readonly GatewayFixture _Gateway;

        /// <summary>
        /// xUnit injects slapd from the collection fixture and the gateway from the class fixture.
        /// </summary>
        public FimLdapConnectorTests(SlapdFixture slapd, GatewayFixture gateway)
        {
            _Slapd = slapd;
            _Gateway = gateway;
        }

        [Fact]
        public void GetSchema_ReportsTheGatewayTypesWithTheirAttributeTypes()
        {
            // GetSchema needs only connectivity parameters; the checks cover a string, a
            // multi-valued and an integer attribute.
            var person = new ElmerioLdapConnector().GetSchema(Gateway()).Types["person"];

            Assert.Equal(AttributeType.String, person.Attributes["cn"].DataType);
            Assert.True(person.Attributes["mail"].IsMultiValued);
            Assert.Equal(AttributeType.Integer, person.Attributes["employeeNumber"].DataType);
        }

        [SlapdFact]
        public void LdapSchema_LoadsSlapdsSchemaWithAliasNamesAndRepeatedAttributes()
        {
            using (var proxy = new LdapConnectionProxy(Slapd()))
            {
                var schema = proxy.LdapSchema;

                // Assert.Same requires both names to give one attribute object, so an alias name
                // is not a second definition.
                Assert.Same(schema.Attributes["cn"], schema.Attributes["commonName"]);
                Assert.Contains("cn", schema.ObjectClasses["inetOrgPerson"].Attributes.Keys);
            }
        }

        [SlapdFact]
        public void GetPartitions_ReadsTheNamingContexts()
        {
            var partitions = new ElmerioLdapConnector().GetPartitions(Slapd());

            // Single also asserts that slapd reports exactly one naming context.
            Assert.Equal(SlapdFixture.Suffix, partitions.Single().Name);
        }

        [SlapdFact]
        public void PagedSearch_FollowsTheCookieAcrossPages()
        {
            // Three entries read with a page size of two must come back as pages of 2 and 1; the
            // last entry is only reached by sending the first page's cookie back.
            var container = AddSlapdEntries(3);
            using (var proxy = new LdapConnectionProxy(Slapd()))
            {
                var type = SchemaType.Create("inetOrgPerson", false);
                type.Attributes.Add(SchemaAttribute.CreateSingleValuedAttribute("sn", AttributeType.String, AttributeOperation.ImportExport));

                var pages = proxy.PartitionSearchRequestPaged(container, type, 2).Select(page => page.ToList()).ToList();

                Assert.Equal(new[] { 2, 1 }, pages.Select(page => page.Count));
            }
        }

        [SlapdFact]
        public void SetPassword_SetsAPasswordTheEntryCanBindWith()
        {
            // The entry starts with the password "initial", so a later bind with the new password
            // shows the change took effect.
            var dn = "cn=user0," + AddSlapdEntries(1);
            var connector = new ElmerioLdapConnector();

            // The password connection is opened on the suffix partition and must be closed after
            // SetPassword.
            connector.OpenPasswordConnection(Slapd(), Partition.Create(Guid.NewGuid(), SlapdFixture.Suffix));
            connector.SetPassword(new CSEntry(dn), Secure("N3w-Secret"), PasswordOptions.None);
            connector.ClosePasswordConnection();

            // Binds as the entry itself rather than the admin, so success depends on the password
            // just set.
            using (var connection = _Slapd.Connect(dn, "N3w-Secret"))
            {
                Assert.Equal(ResultCode.Success, connection.Bind().ResultCode);
            }
        }

        [Fact]
        public void PutExportEntries_AddsAndUpdatesEntries()
        {
            var dn = "cn=" + NewName() + "," + Users;
            // The update adds a second mail value to the one the add wrote.
            var update = Change(dn, ObjectModificationType.Update, AttributeChange.CreateAttributeUpdate("mail", new List<ValueChange> { ValueChange.CreateValueAdd("b@example.test") }));

            // Two separate exports, each with its own connection; Concat keeps their order, so
            // results[1] is the update's result.
            var results = Export(Add(dn)).Concat(Export(update)).ToList();

            Assert.All(results, result => Assert.Equal(MAExportError.Success, result.ErrorCode));
            Assert.Equal(update.Identifier, results[1].Identifier);
            // A full import of Users after both exports must show both mail values, the added one
            // first.
            Assert.Equal(new[] { "a@example.test", "b@example.test" }, Import(OperationType.Full, Users, string.Empty).Single(entry => entry.DN == dn).AttributeChanges["mail"].ValueChanges.Select(value => (string)value.Value));
        }

        [Fact]
        public void PutExportEntries_ReportsAnEntryThatExistsAsDuplicate()
        {
            var dn = "cn=" + NewName() + "," + Users;
            Export(Add(dn));

            // The second add of the same DN must come back as a per-entry DuplicateObject result,
            // not as an exception.
            Assert.Equal(MAExportError.DuplicateObject, Export(Add(dn)).Single().ErrorCode);
        }

        [Fact]
        public void FullImport_ReturnsTheEntriesAndTheLastChangeNumber()
        {
            var dn = "cn=" + NewName() + "," + Users;
            Export(Add(dn));
            string watermark;

            // A full import starts from an empty watermark.
            var entry = Import(OperationType.Full, Users, string.Empty, out watermark).Single(imported => imported.DN == dn);

            Assert.Equal(ObjectModificationType.Add, entry.ObjectModificationType);
            Assert.Equal("person", entry.ObjectType);
            Assert.Equal("Example", entry.AttributeChanges["sn"].ValueChanges.Single().Value);
            // The gateway refreshes its lastChangeNumber in the background, so only the form is certain here.
            Assert.True(long.TryParse(watermark, out _));
        }

        [Fact]
        public void DeltaImport_ReturnsTheChangeAfterTheWatermark()
        {
            var dn = "cn=" + NewName() + "," + Users;
            Export(Add(dn));
            // Taken right after the add, so the delta import sees only the later mail delete.
            var watermark = ChangeNumberOf(dn);
            Export(Change(dn, ObjectModificationType.Update, AttributeChange.CreateAttributeUpdate("mail", new List<ValueChange> { ValueChange.CreateValueDelete("a@example.test") })));

            // The change log is searched without a partition filter (container ""): the gateway's change log
            // filter has no Partition attribute.
            var change = Import(OperationType.Delta, string.Empty, watermark).Single();

            Assert.Equal(ObjectModificationType.Update, change.ObjectModificationType);
            Assert.Equal(dn, change.DN, StringComparer.OrdinalIgnoreCase);
            Assert.Equal(ValueModificationType.Delete, change.AttributeChanges["mail"].ValueChanges.Single().ModificationType);
        }

        [Fact]
        public void DeltaImport_ReportsAWatermarkMissingFromTheChangeLog()
        {
            // The watermark "999999" is not in the change log; the connector reports this as a
            // single entry carrying an import error rather than throwing.
            var entry = Import(OperationType.Delta, string.Empty, "999999").Single();

            Assert.Equal(MAImportError.HierarchyNotFound, entry.ErrorCodeImport);
        }

        [Fact]
        public void ValidateConfigParameters_ReportsRefusedCredentialsAndClosesTheConnection()
        {
            // The count of open gateway connections before the call; SpinUntil then waits up to
            // 5000 ms for it to drop back to this level or below.
            var open = _Gateway.OpenConnections;
            // The admin DN with a wrong password, so the bind is refused.
            var result = new ElmerioLdapConnector().ValidateConfigParameters(Parameters(_Gateway.Port, GatewayFixture.AdminDN, "wrong"), ConfigParameterPage.Connectivity);

            Assert.Equal(ParameterValidationResultCode.Failure, result.Code);
            // The refused connection is closed, not left to the server.
            Assert.True(SpinWait.SpinUntil(() => _Gateway.OpenConnections <= open, 5000));
        }

        [Fact]
        public void Example_ExitsAfterAnOperationError()
        {
            // The example executable is expected beside the test assembly.
            var example = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Elmerio.Product.IdentityBroker.FimLdapConnector.Example.exe");
            // After host, port and admin credentials, the example is asked for a password
            // operation on an entry no test creates, which must end with exit code 1.
            var arguments = $"{example} 127.0.0.1 {_Gateway.Port} {GatewayFixture.AdminDN} {GatewayFixture.AdminPassword} password cn=nobody,{Users} secret";
            using (var process = Process.Start(new ProcessStartInfo("mono", arguments) { UseShellExecute = false, RedirectStandardOutput = true }))
            {
                // Waits up to 30000 ms; on timeout the process is killed so it does not outlive
                // the test, and the assertion on exited still fails.
                var exited = process.WaitForExit(30000);
                if (!exited)
                {
                    process.Kill();
                }

                Assert.True(exited);
                Assert.Equal(1, process.ExitCode);
            }
        }

        [Fact]
        public void FullImport_TakesObjectTypesThatShareAnAttribute()
        {
            var dn = "cn=" + NewName() + "," + Users;
            Export(Add(dn));

            // The host hands over the schema it stored: each type with attribute objects of its own.
            var schema = Schema.Create();
            // Both types get their own cn attribute object with the same name, the case the
            // connector must handle.
            foreach (var name in new[] { "person", "groupOfNames" })
            {
                var type = SchemaType.Create(name, false);
                type.Attributes.Add(SchemaAttribute.CreateSingleValuedAttribute("cn", AttributeType.String, AttributeOperation.ImportExport));
                schema.Types.Add(type);
            }

            // Only requires the new entry to be among the results.
            Assert.Contains(Import(OperationType.Full, Users, string.Empty, out _, schema), entry => entry.DN == dn);
        }

        [Fact]
        public void FullImport_OpensWithAnExcludedContainerBesideTheIncludedOne()
        {
            var dn = "cn=" + NewName() + "," + Users;
            Export(Add(dn));

            // Runs on a task so that a hang while opening fails the test after 30000 ms instead of
            // blocking the run; ou=Groups is the excluded container.
            var import = System.Threading.Tasks.Task.Run(() => Import(OperationType.Full, Users, string.Empty, out _, null, "ou=Groups,dc=IdentityBroker"));

            Assert.True(import.Wait(30000));
            Assert.Contains(import.Result, entry => entry.DN == dn);
        }

        private ConfigParameterKeyedCollection Gateway()
        {
            return Parameters(_Gateway.Port, GatewayFixture.AdminDN, GatewayFixture.AdminPassword);
        }

        private ConfigParameterKeyedCollection Slapd()
        {
            return Parameters(_Slapd.Port, SlapdFixture.AdminDN, SlapdFixture.AdminPassword);
        }

        /// <summary>
        /// The connectivity and run step parameters as the host hands them over.
        /// </summary>
        private static ConfigParameterKeyedCollection Parameters(int port, string user, string password)
        {
            // Built anew on each call; TLS is off ("0") and the password is handed over as a
            // SecureString.
            return new ConfigParameterKeyedCollection
            {
                new ConfigParameter(ConfigParameterResources.ConfigParameterHost, "127.0.0.1"),
                new ConfigParameter(ConfigParameterResources.ConfigParameterPort, port.ToString()),
                new ConfigParameter(ConfigParameterResources.ConfigParameterTimeout, "30"),
                new ConfigParameter(ConfigParameterResources.ConfigParameterUsername, user),
                new ConfigParameter(ConfigParameterResources.ConfigParameterPassword, Secure(password)),
                new ConfigParameter(ConfigParameterResources.ConfigParameterEnableTLS, "0"),
            };
        }

        /// <summary>
        /// The number of the gateway's last change to the given entry, as the watermark of a run that saw it.
        /// </summary>
        private string ChangeNumberOf(string dn)
        {
            // Reads the change log directly as the gateway admin, not through the connector.
            using (var connection = new LdapConnection("127.0.0.1", _Gateway.Port) { Credential = new NetworkCredential(GatewayFixture.AdminDN, GatewayFixture.AdminPassword) })
            {
                connection.Bind();
                // Searches cn=changelog for records whose reqDN is the entry's DN and asks only
                // for changeNumber; Last takes the final record returned, which in DeltaImport is
                // the add.
                var changes = (SearchResponse)connection.SendRequest(new SearchRequest("cn=changelog", "(reqDN=" + dn + ")", SearchScope.WholeSubtree, "changeNumber"));
                return changes.Last().Attributes["changeNumber"].Value;
            }
        }

        private string AddSlapdEntries(int count)
        {
            // A new organizational unit under the slapd suffix, so counts in the paged search are
            // not disturbed by other entries.
            var container = "ou=" + NewName() + "," + SlapdFixture.Suffix;
            using (var connection = _Slapd.Bind())
            {
                connection.SendRequest(new AddRequest(container, new LdapAttribute("objectClass", "organizationalUnit")));
                for (var i = 0; i < count; i++)
                {
                    // Entries are named cn=user0, cn=user1, …; SetPassword relies on cn=user0
                    // existing with the password "initial".
                    connection.SendRequest(new AddRequest("cn=user" + i + "," + container, new LdapAttribute("objectClass", "inetOrgPerson"), new LdapAttribute("sn", "User" + i), new LdapAttribute("userPassword", "initial")));
                }
            }

            return container;
        }

        private static CSEntryChange Add(string dn)
        {
            // The cn value is cut from the DN after "cn=" up to the first comma, e.g.
            // "cn=fimab12cd34,ou=Users,dc=IdentityBroker" gives "fimab12cd34"; mail is passed as a
            // list so it is written as a multi-valued attribute.
            return Change(dn, ObjectModificationType.Add,
                AttributeChange.CreateAttributeAdd("cn", dn.Substring(3, dn.IndexOf(',') - 3)),
                AttributeChange.CreateAttributeAdd("sn", "Example"),
                AttributeChange.CreateAttributeAdd("mail", new List<object> { "a@example.test" }));
        }

        private static CSEntryChange Change(string dn, ObjectModificationType type, params AttributeChange[] changes)
        {
            // Every change built here is of object type person.
            var change = CSEntryChange.Create();
            change.DN = dn;
            change.ObjectType = "person";
            change.ObjectModificationType = type;
            changes.ToList().ForEach(change.AttributeChanges.Add);
            return change;
        }

        private IList<CSEntryChangeResult> Export(params CSEntryChange[] changes)
        {
            var connector = new ElmerioLdapConnector();
            // A new connector opens with the gateway's own schema, puts all given changes in one
            // call and closes before the results are returned.
            connector.OpenExportConnection(Gateway(), connector.GetSchema(Gateway()), new OpenExportConnectionRunStep(10));
            var results = connector.PutExportEntries(changes).CSEntryChangeResults;
            connector.CloseExportConnection(new CloseExportConnectionRunStep());
            return results;
        }

        private IList<CSEntryChange> Import(OperationType type, string container, string watermark)
        {
            // Reuses the watermark parameter as the out target, so callers of this overload drop
            // the new watermark.
            return Import(type, container, watermark, out watermark);
        }

        /// <summary>
        /// Opens an import of the person type (or of the given types) in one container, asks for pages of two until the connector has no
        /// more, and closes it.
        /// </summary>
        private IList<CSEntryChange> Import(OperationType type, string container, string watermark, out string newWatermark, Schema schema = null, string excluded = null)
        {
            var connector = new ElmerioLdapConnector();
            // Without a schema, only the gateway's person type is imported.
            if (schema == null)
            {
                schema = Schema.Create();
                schema.Types.Add(connector.GetSchema(Gateway()).Types["person"]);
            }

            // The container string is used as both name and DN of the included node; an empty
            // string searches without a partition filter.
            var nodes = new List<HierarchyNode> { HierarchyNode.Create(container, container) };
            var exclusions = excluded == null ? new List<HierarchyNode>() : new List<HierarchyNode> { HierarchyNode.Create(excluded, excluded) };
            // Pages of two, so most imports take several GetImportEntries calls.
            connector.OpenImportConnection(Gateway(), schema, new OpenImportConnectionRunStep(type, 2, watermark, nodes, exclusions));
            var entries = new List<CSEntryChange>();
            GetImportEntriesResults results;
            do
            {
                // Every call passes the watermark the run was opened with, not the previous page's
                // CustomData.
                results = connector.GetImportEntries(new GetImportEntriesRunStep(watermark));
                entries.AddRange(results.CSEntries);
            }
            while (results.MoreToImport);

            // Only the final page's CustomData is kept as the new watermark.
            newWatermark = results.CustomData;
            connector.CloseImportConnection(new CloseImportConnectionRunStep(watermark));
            return entries;
        }

        private static string NewName()
        {
            // "fim" plus the first eight hex digits of a new GUID, e.g. "fim3f2a9c1b", short
            // enough for a readable DN.
            return "fim" + Guid.NewGuid().ToString("N").Substring(0, 8);
        }

        private static SecureString Secure(string text)
        {
            var secure = new SecureString();
            // Appends each character in turn; the SecureString is returned without being made
            // read-only.
            text.ToList().ForEach(secure.AppendChar);
            return secure;
        }
    }
}

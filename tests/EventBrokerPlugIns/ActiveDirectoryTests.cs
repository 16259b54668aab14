/*
 * Tests the Active Directory change checks, the commit operations and the AD agent against a
 * directory built from an LDIF file in a temporary folder. The constructor points
 * AD_STANDIN_FOLDER at that folder and writes records for the domain, an OU and an admin user.
 * Each test then appends records between runs. OperationListRun runs a check followed by a commit
 * operation through an ADAgent, and whether the commit finished shows whether the check let the
 * list run. Dispose restores the variable's earlier value and deletes the folder.
 */
using System;
using System.Collections.Generic;
using System.DirectoryServices;
using System.IO;
using System.Runtime.InteropServices;
using System.Xml.Linq;
using Elmerio.Product.EventBroker;
using Xunit;

namespace Security.Tests.EventBrokerPlugIns
{
    /// <summary>
    /// The Active Directory checks and agent against a directory of the stand-in (stubs/ActiveDirectory), whose change
    /// log the tests append to as another process would.
    /// </summary>
    public class ActiveDirectoryTests : IDisposable
    {
        private const string FolderVariable = "AD_STANDIN_FOLDER";

        private const string Server = "dc.example.org";

        private const string Domain = "DC=example,DC=org";

        private readonly DirectoryInfo _Directory = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N")));

        /// <summary>
        /// Read before the constructor overwrites the variable, so Dispose can put the previous
        /// value back. If the variable was unset this is null, and restoring null removes the
        /// variable.
        /// </summary>
        private readonly string _Folder = Environment.GetEnvironmentVariable(FolderVariable);

        public ActiveDirectoryTests()
        {
            Environment.SetEnvironmentVariable(FolderVariable, _Directory.FullName);
            // Each string is one LDIF record. Append separates records with a blank line.
            Append("dn: " + Domain + "\nobjectClass: domainDNS",
                "dn: OU=People," + Domain + "\nobjectClass: organizationalUnit",
                "dn: CN=Admin,OU=People," + Domain + "\nobjectClass: user\nobjectCategory: CN=Person,CN=Schema,CN=Configuration," + Domain + "\nsAMAccountName: admin\nuserPassword: Secret123");
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable(FolderVariable, _Folder);
            _Directory.Delete(true);
        }

        [Theory]
        [InlineData("ADChanges", "ADCommit")]
        [InlineData("ADSyncChanges", "ADSyncCommit")]
        public void ChangesChecksRunTheListAfterAnAddAChangeOrADeletionSinceTheCommitAndSkipItOtherwise(string check, string commit)
        {
            var agentId = Guid.NewGuid();
            var run = new OperationListRun();
            run.Agents.Add(agentId, new ADAgent(Server, "admin", "Secret123", AuthenticationTypes.Secure));
            // The check is scoped to the domain's distinguished name, with checkTombstone set, and
            // uses the agent registered above.
            var checkOperation = OperationListRun.Check(check, new XElement(check, new XAttribute("ouName", Domain), new XAttribute("checkTombstone", true)), agentId);
            var commitOperation = OperationListRun.Operation(commit, null);
            var john = "dn: CN=John,OU=People," + Domain + "\n";
            var ran = new List<bool>();

            // null means no change before that run. Trace: first run true (nothing committed yet),
            // unchanged false, add John true, unchanged false, modify true, delete true, unchanged
            // false.
            foreach (var change in new[] { null, null, john + "objectClass: user\nobjectCategory: person", null, john + "changetype: modify\nreplace: description\ndescription: moved\n-", john + "changetype: delete", null })
            {
                Append(change);
                run.Run(checkOperation, commitOperation);
                Assert.Empty(run.Faults);
                // A finished commit means the check passed and the list ran on to it. The commit
                // also advances the point that later runs compare against.
                ran.Add(run.Finished.Contains((Guid)commitOperation.Attribute("id")));
            }

            Assert.Equal(new[] { true, false, true, false, true, true, false }, ran);
        }

        [Fact]
        public void ADChangesCheckFromTheFormWithoutAnOuRunsTheListOnTheWholeDomain()
        {
            var agentId = Guid.NewGuid();
            var run = new OperationListRun();
            run.Agents.Add(agentId, new ADAgent(Server, "admin", "Secret123", AuthenticationTypes.Secure));
            // The configuration has no OU, so the check built from the form's XML covers the whole
            // domain.
            var extended = new ADChangesConfigurationToXmlAdapter().Transform(new ADChangesConfiguration { AgentId = agentId });
            var commitOperation = OperationListRun.Operation("ADCommit", null);

            run.Run(OperationListRun.Check("ADChanges", extended.Element("ADChanges"), agentId), commitOperation);

            Assert.Empty(run.Faults);
            // Nothing was committed before this run, so the check passes and the commit finishes.
            Assert.Contains((Guid)commitOperation.Attribute("id"), run.Finished);
        }

        [Fact]
        public void ADAgentTestsItsConnectionWithItsCredentialsAndIsRefusedAWrongPassword()
        {
            Assert.Null(TestConnection("Secret123"));
            // The correct password gives no exception. The wrong one gives a COMException whose
            // ErrorCode is that exact value.
            Assert.Equal(unchecked((int)0x8007052E), Assert.IsType<COMException>(TestConnection("wrong")).ErrorCode);
        }

        /// <summary>
        /// Returns the exception raised by TestConnection, or null if none was raised. The agent is
        /// disposed either way.
        /// </summary>
        private static Exception TestConnection(string password)
        {
            var extended = new ADAgentConfigurationToXmlAdapter().Transform(new ADAgentConfiguration { Server = Server, Username = "admin", Password = password, Authentication = AuthenticationTypes.Secure });
            using (var agent = new AgentPlugInGenerator().CreateComponent(new AgentInformation(Guid.NewGuid(), "Elmerio.EventBroker.Agent.AD", "AD", extended)))
            {
                return Record.Exception(() => agent.TestConnection());
            }
        }

        /// <summary>
        /// null records are skipped, which lets the theory's data say "no change this round".
        /// </summary>
        private void Append(params string[] records)
        {
            foreach (var record in records)
            {
                if (record != null)
                {
                    // Records go to a file named after the server with an .ldif extension, each
                    // followed by a blank line.
                    File.AppendAllText(Path.Combine(_Directory.FullName, Server + ".ldif"), record + "\n\n");
                }
            }
        }
    }
}

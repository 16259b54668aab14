/*
 * Runs each operation plug-in kind inside a real operation list through OperationListRun, then
 * checks the effect it leaves. That effect is a watermark in the stored values, runs recorded on
 * the agent object, a file written by PowerShell, or the list's faults and outcome. Each test
 * instance gets its own temporary directory, and Dispose removes it with all its contents after
 * the test. Watermark keys are grouped by the run's ListId, so tests read and write them through
 * keys built from that id.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Elmerio.Product.EventBroker;
using Xunit;
using ZenmeDor;

namespace Security.Tests.EventBrokerPlugIns
{
    /// <summary>
    /// Each operation plug-in kind, created by its factory through the plug-in generators inside an operation list.
    /// </summary>
    public class PlugInTests : IDisposable
    {
        /// <summary>
        /// The directory name is a fresh Guid in N form, so test instances never share files.
        /// </summary>
        private readonly DirectoryInfo _Directory = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N")));

        public void Dispose()
        {
            // The recursive delete also removes the files the tests wrote.
            _Directory.Delete(true);
        }

        [Fact]
        public void FileChangesRunsTheListOnlyAfterTheFileIsWrittenAgainAndFileCommitRecordsTheWriteTime()
        {
            var file = new FileInfo(Path.Combine(_Directory.FullName, "watched.txt"));
            File.WriteAllText(file.FullName, "one");
            var run = new OperationListRun();
            var check = OperationListRun.Check("FileChanges", new XElement("FileChanges", new XAttribute("fileToCheck", file.FullName)));
            var commit = OperationListRun.Operation("FileCommit", new XElement("FileCommit"));
            var recorded = new GroupedNameValueCollectionKey(run.ListId.ToString(), "FileChangesLastRecordedWriteTime");

            // No write time has been recorded yet, so the check lets the list run and FileCommit
            // stores the file's current write time.
            run.Run(check, commit);
            Assert.Equal(File.GetLastWriteTime(file.FullName), run.StoredValues.GetValueOrDefault<DateTime>(recorded));

            // The recorded time is set two minutes ahead and the file's write time one minute
            // ahead, so the file looks older than what was recorded. The list must not run, and
            // the stored value stays committedLater.
            var committedLater = DateTime.Now.AddMinutes(2);
            File.SetLastWriteTime(file.FullName, DateTime.Now.AddMinutes(1));
            run.StoredValues.SetValue(recorded, committedLater);
            run.Run(check, commit);
            Assert.Equal(committedLater, run.StoredValues.GetValueOrDefault<DateTime>(recorded));

            // Three minutes ahead is later than the recorded two, so the list runs again and the
            // commit stores the new write time.
            File.SetLastWriteTime(file.FullName, DateTime.Now.AddMinutes(3));
            run.Run(check, commit);
            Assert.Equal(File.GetLastWriteTime(file.FullName), run.StoredValues.GetValueOrDefault<DateTime>(recorded));
            Assert.Empty(run.Faults);
        }

        [Theory]
        [InlineData("ADCommit", "ADSyncPendingUsnChanged", "ADSyncUsnChanged")]
        [InlineData("ADSyncCommit", "ADSyncPendingCookie", "ADSyncCookie")]
        [InlineData("OpenLDAPCommit", "LDAPPendingModified", "LDAPModified")]
        public void CommitPlugInsMoveThePendingWatermarkOfTheirListToTheCommittedOne(string plugIn, string pendingName, string committedName)
        {
            var run = new OperationListRun();
            var pending = new GroupedNameValueCollectionKey(run.ListId.ToString(), pendingName);
            var committed = new GroupedNameValueCollectionKey(run.ListId.ToString(), committedName);
            // The pending value depends on the plug-in: bytes for ADSyncCommit, a timestamp string
            // for OpenLDAPCommit, and the string "4711" for ADCommit.
            object value = plugIn == "ADSyncCommit" ? (object)new byte[] { 1, 2, 3 } : plugIn == "OpenLDAPCommit" ? (object)"20261214054500Z" : "4711";
            run.StoredValues.SetValue(pending, value);

            // There is no check operation, so the commit runs unconditionally and must copy the
            // pending value to the committed key unchanged.
            run.Run(null, OperationListRun.Operation(plugIn, null));

            Assert.Empty(run.Faults);
            Assert.Equal(value, run.StoredValues.GetValueOrDefault<object>(committed));
        }

        [Fact]
        public void OutgoingPendingRunsTheExportRunProfileOnlyWhileExportsArePending()
        {
            var fim = new FIMServerStandIn("fim.example", new[] { "success" });
            var agentId = Guid.NewGuid();
            var managementAgent = fim.AddManagementAgent("HR");
            var export = fim.AddRunProfile(managementAgent, "Export");
            // Two exports are staged for the management agent before the first run.
            fim.StageExports(managementAgent, 2);
            var run = new OperationListRun();
            run.Agents.Add(agentId, fim);
            var check = OperationListRun.Check("Outgoing", new XElement("OutgoingPending", new XAttribute("managementAgentId", managementAgent)), agentId);
            var runProfile = OperationListRun.Operation("RunProfile", new XElement("RunProfile", new XAttribute("managementAgentId", managementAgent), new XAttribute("runProfileId", export)), agentId);

            // Two runs of one list: the test expects the first to run the export profile and the
            // second to find nothing pending. Exactly one run, named Export, must therefore be
            // recorded.
            run.Run(check, runProfile);
            run.Run(check, runProfile);

            Assert.Empty(run.Faults);
            Assert.Equal(new[] { "Export" }, fim.Runs.Select(r => r.RunProfileName));
            Assert.False(fim.ExportsPendingForManagementAgent(managementAgent));
        }

        [Fact]
        public void ClearRunHistoryKeepsTheRunsWhenTheArchiveCannotBeWritten()
        {
            var fim = new FIMServerStandIn("fim.example", new[] { "success" });
            var agentId = Guid.NewGuid();
            var managementAgent = fim.AddManagementAgent("HR");
            // The run is 40 days old against a 30-day limit, so it qualifies for deletion; the
            // test expects it kept only because archiving fails.
            fim.AddRun(new FIMRun(managementAgent, "Full Import", DateTime.UtcNow.AddDays(-40), "success"));
            var xsl = Path.Combine(_Directory.FullName, "runs.xsl");
            // The stylesheet copies every run-details element under a runs root.
            File.WriteAllText(xsl, "<xsl:stylesheet version='1.0' xmlns:xsl='http://www.w3.org/1999/XSL/Transform'><xsl:template match='/'><runs><xsl:copy-of select='//run-details'/></runs></xsl:template></xsl:stylesheet>");
            var run = new OperationListRun();
            run.Agents.Add(agentId, fim);
            var configuration = new ClearRunHistoryConfigurationToXmlAdapter().Transform(new ClearRunHistoryPlugInConfiguration { DeleteRunsAfterDays = 30, ArchiveFileLocation = _Directory.FullName, CustomXslFilePath = xsl });

            // The adapter's XML holds the plug-in settings in a ClearRunHistory child, and only
            // that child is passed as the extended configuration.
            run.Run(null, OperationListRun.Operation("ClearRunHistory", configuration.Element("ClearRunHistory"), agentId));

            // The archive file name comes from the hidden RunHistoryFileNameTemplate resource, empty here,
            // so the archive write fails and the runs must stay on the server.
            Assert.Single(run.Faults);
            Assert.Single(fim.Runs);
        }

        [Fact]
        public void PowerShellImportsTheModuleAndPowerShellFunctionCallsItsFunctionWithTheParameters()
        {
            var module = Path.Combine(_Directory.FullName, "Provision.psm1");
            var output = Path.Combine(_Directory.FullName, "out.txt");
            // The module defines Write-Account, which writes $Account to the file named by $Path.
            File.WriteAllText(module, "function Write-Account {\n param($Account, $Path)\n Set-Content -Path $Path -Value $Account\n}\n");
            var run = new OperationListRun();
            // Each PSParameter pairs a PSKey with a PSValue. Account is given as "jdoe;", while
            // the test expects only jdoe to reach the file.
            var parameters = new XElement("PSParameters",
                new XElement("PSParameter", new XAttribute("PSKey", "Account"), new XAttribute("PSValue", "jdoe;")),
                new XElement("PSParameter", new XAttribute("PSKey", "Path"), new XAttribute("PSValue", output)));

            // Both operations use the same module: PowerShell imports it, and PowerShellFunction
            // calls Write-Account with the two parameters.
            run.Run(null,
                OperationListRun.Operation("PowerShell", new XElement("PSChanges", new XAttribute("PSPath", module))),
                OperationListRun.Operation("PowerShellFunction", new XElement("PSChanges", new XAttribute("PSPath", module), new XAttribute("PSFunction", "Write-Account"), parameters)));

            Assert.Empty(run.Faults);
            // Trim removes the line break Set-Content leaves at the end of the file.
            Assert.Equal("jdoe", File.ReadAllText(output).Trim());
        }

        [Fact]
        public void AFailingOperationIsRetriedItsRetryCountThenTakesItsFailureAction()
        {
            var run = new OperationListRun();
            var child = OperationListRun.Operation("Test", new XElement("TestPlugIn"));

            // The operation is configured to throw and allows two retries, so it fails three times
            // in all: the first try plus two retries. Its Stop action then fails the list. The
            // child only gives it something to run on success.
            run.Run(null, OperationListRun.Operation("Test", new XElement("TestPlugIn", new XAttribute("throwException", true)), retries: 2, children: child));

            // The faults must carry RetryCount 0, 1 and 2, one per attempt, in that order.
            Assert.Equal(new[] { 0, 1, 2 }, run.Faults.Select(f => f.RetryCount));
            Assert.False(run.Succeeded);
        }

        [Fact]
        public void SQLServerPlugInsOpenTheAgentsConnection()
        {
            var agentId = Guid.NewGuid();
            var run = new OperationListRun();
            // Port 1 on loopback with a two-second timeout and no pooling makes the connection
            // attempt fail quickly.
            run.Agents.Add(agentId, new SQLServerAgent("Data Source=127.0.0.1,1;Initial Catalog=hr;Connect Timeout=2;Pooling=false"));
            var query = new XElement("SQLServerChanges", new XElement("SQLServerQuery", "select 1"));

            // The check and the execute operation share one query and one agent. The test expects
            // exactly one fault, a SqlException from opening that connection.
            run.Run(OperationListRun.Check("SQLServerChanges", query, agentId), OperationListRun.Operation("SQLServerExecute", query, agentId));

            Assert.IsType<System.Data.SqlClient.SqlException>(Assert.Single(run.Faults).Exception);
        }
    }
}

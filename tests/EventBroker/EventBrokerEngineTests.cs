/*
 * Exercises the composed Event Broker engines end to end through EventBrokerBehindLicence. Each
 * test builds a fresh service directory and may rewrite one engine's shipped XML configuration
 * before composition. It then starts the engines and polls files, the message bus, alerts or a
 * local listener with Eventually until the expected effect appears. Tests share the EventBroker
 * xUnit collection, so they run one after another rather than in parallel. Two in-process doubles
 * support them: a plain-TCP SMTP listener that records each session, and a check-operation plug-in
 * whose answer comes from its XML configuration.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Linq;
using Elmerio.Product.EventBroker;
using Xunit;
using ZenmeDor;
using static Security.Tests.EventBroker.EventBrokerBehindLicence;

namespace Security.Tests.EventBroker
{
    /// <summary>
    /// The configuration, stored values, group, agent, alert and logging engines behind the licence check.
    /// </summary>
    [Collection("EventBroker")]
    public class EventBrokerEngineTests
    {
        /// <summary>
        /// Maps a plug-in key name to its configuration file; for example GroupEnginePlugInKey
        /// gives Elmerio.Product.EventBroker.GroupEnginePlugInKey.extensibility.config.xml inside
        /// the Extensibility folder.
        /// </summary>
        private static string ConfigurationFile(DirectoryInfo extensibility, string key) =>
            Path.Combine(extensibility.FullName, "Elmerio.Product.EventBroker." + key + ".extensibility.config.xml");

        /// <summary>
        /// Loads, edits in place and overwrites the same file; called from an editConfiguration
        /// callback, so it runs before the engines read the file.
        /// </summary>
        private static void EditConfiguration(DirectoryInfo extensibility, string key, Action<XElement> edit)
        {
            var configuration = XDocument.Load(ConfigurationFile(extensibility, key));
            edit(configuration.Root);
            configuration.Save(ConfigurationFile(extensibility, key));
        }

        [Fact]
        public void AnEditIsWrittenToTheEngineConfigurationAndBackedUpToTheBackupLocationOnTheBackupInterval()
        {
            // A one-second backup interval keeps the wait short; the relative location Saved is
            // looked for as a folder under the service directory below.
            using (var eventBroker = new EventBrokerBehindLicence(editConfiguration: extensibility =>
                EditConfiguration(extensibility, "ConfigurationEnginePlugInKey", root =>
                {
                    root.SetAttributeValue("backupTime", "00:00:01");
                    root.SetAttributeValue("backupLocation", "Saved");
                })).Start())
            {
                // The edit is a new group; its name must appear first in the group engine's own
                // configuration file and then in a GroupEnginePlugInKey_* copy in the backup
                // folder.
                eventBroker.Engine<IGroupEngine>().AddGroup(new GroupInformation("Written", null, false));

                var extensibility = eventBroker.ServiceDirectory.GetDirectories("Extensibility")[0];
                // Polled because the configuration is written asynchronously after AddGroup
                // returns.
                Assert.True(Eventually(() => ReadShared(ConfigurationFile(extensibility, "GroupEnginePlugInKey")).Contains("Written")));
                var backup = new DirectoryInfo(Path.Combine(eventBroker.ServiceDirectory.FullName, "Saved"));
                Assert.True(Eventually(() => Directory.Exists(backup.FullName) && backup.GetFiles("Elmerio.Product.EventBroker.GroupEnginePlugInKey_*").Any(file =>
                    ReadShared(file.FullName).Contains("Written"))));
            }
        }

        [Fact]
        public void AShorterStoredValueRewriteReadsBack()
        {
            using (var eventBroker = new EventBrokerBehindLicence().Start())
            {
                var storedValues = eventBroker.Engine<IStoredValuesEngine>();
                var key = new GroupedNameValueCollectionKey("Security.Tests", "Watermark");

                // A 500-character value followed by a 5-character one under the same key; after
                // the reload the value must be exactly short, not the longer first value or a mix
                // of both.
                storedValues.StoredValueCollection.SetValue(key, new string('x', 500));
                storedValues.StoredValueCollection.SetValue(key, "short");
                storedValues.LoadStoredValueCollection();

                Assert.Equal("short", storedValues.StoredValueCollection.GetValue<string>(key));
                // Removed so the key does not stay behind in the stored values.
                storedValues.StoredValueCollection.RemoveValue(key);
            }
        }

        [Fact]
        public void RemovingAGroupTakesItOffTheOperationLists()
        {
            using (var eventBroker = new EventBrokerBehindLicence().Start())
            {
                var listId = Guid.NewGuid();
                // An empty list that does not queue missed runs; the group is attached to it
                // before being removed.
                eventBroker.OperationCollector.AddOperationList(OperationList(listId, false));
                var groups = eventBroker.Engine<IGroupEngine>();
                var group = groups.AddGroup(new GroupInformation("Removed", null, false));
                eventBroker.Operations.SetGroupOnOperationList(listId, group);

                groups.RemoveGroup(group);

                // The group engine's own list is checked at once, while the operation list's
                // membership is polled because it is updated afterwards.
                Assert.DoesNotContain(groups.GetGroups(), existing => existing.Key == group);
                Assert.True(Eventually(() => !eventBroker.Operations.GetOperationList(listId).Groups.Contains(group)));
            }
        }

        [Fact]
        public void AGroupsCommentIsSavedAndReadBackWhenTheGroupsAreLoadedAgain()
        {
            using (var eventBroker = new EventBrokerBehindLicence().Start())
            {
                var groups = eventBroker.Engine<IGroupEngine>();
                var group = groups.AddGroup(new GroupInformation("Nightly", "Runs after the backup", false));
                var extensibility = eventBroker.ServiceDirectory.GetDirectories("Extensibility")[0];
                // Waits until the group reaches its configuration file, then restarts only the
                // group engine, so the comment must survive that stop and start.
                Assert.True(Eventually(() => ReadShared(ConfigurationFile(extensibility, "GroupEnginePlugInKey")).Contains("Nightly")));

                groups.Stop();
                groups.Start();

                Assert.Equal("Runs after the backup", groups.GetGroup(group).Comment);
            }
        }

        [Fact]
        public void AGroupsTriggerOperationListsAreReadBackFromItsContentsXml()
        {
            var listId = Guid.NewGuid();
            // Runs without engines: a group with an empty first dictionary and a second mapping
            // listId to Trigger is transformed to XML by the adapter and parsed back by the
            // factory, which must keep the trigger entry.
            var contents = new GroupContents(Guid.NewGuid(), "Nightly", null, false, new System.Collections.Generic.Dictionary<Guid, string>(),
                new System.Collections.Generic.Dictionary<Guid, string> { { listId, "Trigger" } });

            var read = new GroupContentsFactory().CreateComponent(new GroupContentsAdapter().Transform(contents));

            Assert.Equal("Trigger", read.TriggerOperationLists[listId]);
        }

        [Fact]
        public void AnAgentIsAddedTestedUpdatedAndRemovedWithItsAlert()
        {
            using (var eventBroker = new EventBrokerBehindLicence().Start())
            {
                var agents = new AgentEngineCollector(eventBroker.Engine<IAgentEngine>());
                var alerts = eventBroker.Engine<IAlertEngine>();
                var agentId = Guid.NewGuid();
                // Binding port 0 lets the OS pick a free loopback port; after it is read and the
                // listener stopped, nothing answers there, so the agent's connection test cannot
                // succeed.
                var closedPort = new TcpListener(IPAddress.Loopback, 0);
                closedPort.Start();
                var port = ((IPEndPoint)closedPort.LocalEndpoint).Port;
                closedPort.Stop();
                var extended = new SQLServerAgentConfigurationToXmlAdapter().Transform(new SQLServerAgentConfiguration
                {
                    ConnectionString = "Server=127.0.0.1," + port + ";Connect Timeout=2;User ID=eb;Password=eb",
                    UseStandardView = true,
                });

                agents.AddAgent(new AgentInformation(agentId, "Elmerio.EventBroker.Agent.SQLServer", "Warehouse", extended));
                // The failed connection test shows up as an AgentTestConnectionAlert whose
                // AgentName attribute holds the agent's name, Warehouse here.
                Assert.True(Eventually(() => alerts.CurrentAlerts.Any(alert => alert.Name == "AgentTestConnectionAlert"
                    && (string)alert.ExtendedAttributes.Element("AgentName").Attribute("value") == "Warehouse")));
                // Same id and type with a new name, so the single agent of that type must now
                // report Renamed.
                agents.UpdateAgent(new AgentInformation(agentId, "Elmerio.EventBroker.Agent.SQLServer", "Renamed", extended));
                Assert.Equal("Renamed", agents.GetAgentsOfType("Elmerio.EventBroker.Agent.SQLServer").Single().Name);

                agents.RemoveAgent(agentId);

                Assert.Empty(agents.GetAgents());
                // The agent configuration file is polled until the renamed agent no longer appears
                // in it.
                Assert.True(Eventually(() => !ReadShared(ConfigurationFile(eventBroker.ServiceDirectory.GetDirectories("Extensibility")[0], "AgentEnginePlugInKey")).Contains("Renamed")));
            }
        }

        [Fact]
        public void TheEmailLogWriterFromTheLoggingConfigurationSendsToTheSmtpListener()
        {
            // The listener is created first so it is listening before the engines start, and it is
            // disposed after the broker because using blocks dispose in reverse order.
            using (var smtp = new SmtpListener())
            using (var eventBroker = new EventBrokerBehindLicence(editConfiguration: extensibility =>
                EditConfiguration(extensibility, "LoggingEnginePlugInKey", root => root.Element("LogWriter").ReplaceWith(
                    new XElement("LogWriter", new XAttribute("name", "Email"), new XAttribute("smtpHost", "127.0.0.1"),
                        new XAttribute("senderAddress", "eventbroker@localhost"), new XAttribute("toAddress", "operator@localhost"),
                        new XAttribute("subjectPrefix", "Event Broker"))))).Start())
            {
                var listId = Guid.NewGuid();
                var operation = Guid.NewGuid();
                eventBroker.OperationCollector.AddOperationList(OperationList(listId, false, Operation(operation)));
                // Running the list with its one Test operation produces a Started log entry naming
                // the operation id.
                eventBroker.OperationCollector.RunOperationList(listId);

                // That entry must arrive as mail; the stored transcript also holds the RCPT TO
                // command, which shows the configured recipient was used.
                Assert.True(Eventually(() => smtp.Messages.Any(message => message.Contains("Started: " + operation))));
                Assert.Contains(smtp.Messages, message => message.Contains("RCPT TO:<operator@localhost>"));
            }
        }

        [Fact]
        public void TheEventLogWriterFromTheLoggingConfigurationWritesTheApplicationLog()
        {
            var eventLogDirectory = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "evlog" + Guid.NewGuid().ToString("N")));
            // Setting MONO_EVENTLOG_TYPE to local:<directory> makes Mono's EventLog write entries
            // as files under that directory, so the ApplicationWinEventLog writer's output can be
            // read back from disk; it is set before the engines start.
            Environment.SetEnvironmentVariable("MONO_EVENTLOG_TYPE", "local:" + eventLogDirectory.FullName);
            try
            {
                using (var eventBroker = new EventBrokerBehindLicence(editConfiguration: extensibility =>
                    EditConfiguration(extensibility, "LoggingEnginePlugInKey", root => root.Element("LogWriter").SetAttributeValue("name", "ApplicationWinEventLog"))).Start())
                {
                    Guid listId = Guid.NewGuid(), operation = Guid.NewGuid();
                    eventBroker.OperationCollector.AddOperationList(OperationList(listId, false, Operation(operation)));
                    eventBroker.OperationCollector.RunOperationList(listId);

                    // Searches every subdirectory for a *.log file holding the Finished entry of
                    // the operation.
                    Assert.True(Eventually(() => eventLogDirectory.GetFiles("*.log", SearchOption.AllDirectories)
                        .Any(file => ReadShared(file.FullName).Contains("Finished: " + operation))));
                }
            }
            finally
            {
                // Cleared and deleted in finally so later tests in the process do not log into a
                // removed directory.
                Environment.SetEnvironmentVariable("MONO_EVENTLOG_TYPE", null);
                eventLogDirectory.Delete(true);
            }
        }

        [Fact]
        public void ACheckOperationThatFindsNoChangesSkipsTheOperations()
        {
            using (var eventBroker = new EventBrokerBehindLicence().Start())
            {
                Guid listId = Guid.NewGuid(), operation = Guid.NewGuid();
                eventBroker.OperationCollector.AddOperationList(OperationList(listId, false, Operation(operation)));
                // The check operation uses FixedCheckPlugInFactory with result false, so its Check
                // returns false, meaning it found no changes.
                eventBroker.OperationCollector.SetCheckOperation(listId, new XElement("CheckOperation", new XAttribute("id", Guid.NewGuid()),
                    new XAttribute("plugIn", FixedCheckPlugInFactory.Name),
                    new XElement("Failure", new XAttribute("retryCount", 0), new XAttribute("retryWaitPeriod", "PT0S")),
                    new XElement("Agents"), new XElement("Extended", new XElement("FixedCheck", new XAttribute("result", false)))));

                eventBroker.OperationCollector.RunOperationList(listId);

                // The run is over once a last execution status exists; by then no TestPlugIn log
                // line may exist, showing the Test operation was skipped.
                Assert.True(Eventually(() => eventBroker.Operations.GetOperationListLastExecutionStatus(listId) != null));
                Assert.Empty(eventBroker.LogMessages("TestPlugIn"));
            }
        }

        [Fact]
        public void TheAgentTestIntervalIsTheConfiguredOne()
        {
            using (var eventBroker = new EventBrokerBehindLicence(editConfiguration: extensibility =>
                EditConfiguration(extensibility, "AgentEnginePlugInKey", root => root.SetAttributeValue("testConnections", "00:00:01"))).Start())
            {
                var agentId = Guid.NewGuid();
                var extended = new SQLServerAgentConfigurationToXmlAdapter().Transform(new SQLServerAgentConfiguration
                {
                    ConnectionString = "Server=127.0.0.1,1;Connect Timeout=1;User ID=eb;Password=eb;Pooling=false",
                });
                var tests = 0;
                // Interlocked, because delivery runs on the scheduler's threads while the test
                // thread reads the count.
                eventBroker.MessageService.Subscribe<ITestAgentConnectionMessage>(new Sink<ITestAgentConnectionMessage>(message => Interlocked.Increment(ref tests)));

                eventBroker.Engine<IAgentEngine>().AddAgent(new AgentInformation(agentId, "Elmerio.EventBroker.Agent.SQLServer", "Timed", extended));

                // At least three test messages within Eventually's minute show that the connection
                // test repeats rather than running once.
                Assert.True(Eventually(() => tests >= 3));
            }
        }

        /// <summary>Hands each message of one type on a notification bus to an action.</summary>
        internal sealed class Sink<T> : INotificationSink<T>
        {
            private readonly Action<T> _Action;

            public Sink(Action<T> action) => _Action = action;

            /// <summary>
            /// Runs the action on the delivering thread for each message.
            /// </summary>
            public void Notify(T message) => _Action(message);
        }

        /// <summary>A minimal SMTP listener on 127.0.0.1:25 that keeps each session's transcript.</summary>
        private sealed class SmtpListener : IDisposable
        {
            /// <summary>
            /// Loopback port 25, the SMTP default reached by a writer given only a host; Start
            /// throws SocketException if the port is already bound.
            /// </summary>
            private readonly TcpListener _Listener = new TcpListener(IPAddress.Loopback, 25);
            /// <summary>
            /// Concurrent because each session is served on its own task and adds to the bag.
            /// </summary>
            private readonly System.Collections.Concurrent.ConcurrentBag<string> _Messages = new System.Collections.Concurrent.ConcurrentBag<string>();

            public SmtpListener()
            {
                _Listener.Start();
                // The accept loop runs until Dispose stops the listener, which makes
                // AcceptTcpClient throw SocketException and ends the loop; each connection is
                // served on a separate task.
                Task.Run(() =>
                {
                    try
                    {
                        while (true)
                        {
                            var client = _Listener.AcceptTcpClient();
                            Task.Run(() => Serve(client));
                        }
                    }
                    catch (SocketException)
                    {
                    }
                });
            }

            /// <summary>
            /// A snapshot copy, so callers can enumerate while sessions keep adding.
            /// </summary>
            public string[] Messages => _Messages.ToArray();

            private void Serve(TcpClient client)
            {
                using (client)
                using (var reader = new StreamReader(client.GetStream(), Encoding.ASCII))
                using (var writer = new StreamWriter(client.GetStream(), Encoding.ASCII) { AutoFlush = true, NewLine = "\r\n" })
                {
                    // Collects every line of the session, commands included, which is why a test
                    // can find RCPT TO in a stored message.
                    var transcript = new StringBuilder();
                    // Greets with 220, then answers each command with 250 except DATA and QUIT.
                    writer.WriteLine("220 localhost");
                    for (string line; (line = reader.ReadLine()) != null;)
                    {
                        transcript.AppendLine(line);
                        if (line.StartsWith("DATA"))
                        {
                            writer.WriteLine("354 go ahead");
                            // Records message lines until the lone dot, or until the client closes
                            // the connection.
                            for (string data; (data = reader.ReadLine()) != null && data != ".";)
                            {
                                transcript.AppendLine(data);
                            }

                            // Stored on each DATA; a second DATA in the same session adds a new
                            // entry that still contains the first, because the transcript is never
                            // cleared.
                            _Messages.Add(transcript.ToString());
                            writer.WriteLine("250 ok");
                        }
                        else
                        {
                            // QUIT gets 221 and ends the session, which disposes the client.
                            writer.WriteLine(line.StartsWith("QUIT") ? "221 bye" : "250 ok");
                            if (line.StartsWith("QUIT"))
                            {
                                return;
                            }
                        }
                    }
                }
            }

            public void Dispose() => _Listener.Stop();
        }
    }

    /// <summary>A check operation plug-in whose answer is set in its configuration.</summary>
    [EventBrokerPlugInCheckOperation(Name)]
    public class FixedCheckPlugInFactory : CheckOperationFactory<FixedCheckPlugInFactory>
    {
        /// <summary>
        /// The name an operation's plugIn attribute carries to select this plug-in, as the check
        /// operation in the test above does.
        /// </summary>
        public const string Name = "Security.Tests.FixedCheck";

        public override string FullName => "Fixed check";

        /// <summary>
        /// Reads result from the FixedCheck element of the operation's Extended configuration, with
        /// true passed as the fallback.
        /// </summary>
        public override ICheckOperation CreateComponent(ICheckOperationFactoryInformation factoryInformation) =>
            new FixedCheck(factoryInformation.XmlConfiguration.Element("FixedCheck").AttributeBooleanValue("result", true));

        private sealed class FixedCheck : ICheckOperation
        {
            private readonly bool _Result;

            public FixedCheck(bool result) => _Result = result;

            public bool Check() => _Result;

            /// <summary>
            /// Nothing to release; the check holds only a boolean.
            /// </summary>
            public void Dispose()
            {
            }
        }
    }
}

/*
 * Hosts the engines and the management endpoint in a separate application domain that uses the
 * shipped App.config, and drives them over WCF with BasicHttpBinding through EventServiceClient,
 * as the web UI does. EndpointHost picks a free loopback port and rewrites a copy of App.config to
 * use it. It copies the needed assemblies into a new application base, creates the domain, and
 * calls EndpointHostInDomain inside it across the domain boundary. EndpointHostInDomain can add an
 * Allow rule for every security role to the copied configuration before the broker starts, and
 * that choice decides whether calls are granted or refused.
 */
using System;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Xml.Linq;
using Elmerio.Product.EventBroker;
using Xunit;
using ZenmeDor.Extension;
using static Security.Tests.EventBroker.EventBrokerBehindLicence;

namespace Security.Tests.EventBroker
{
    /// <summary>
    /// The management endpoint hosted on WCF from the service's App.config, called by the product's EventServiceClient
    /// as the web UI calls it.
    /// </summary>
    [Collection("EventBroker")]
    public class ManagementEndpointTests
    {
        [Fact]
        public void TheClientAddsAScheduledListRunsItAndReadsBackItsStatusAlertsAndLog()
        {
            // Every role is granted, so the client's management calls are authorized.
            using (var host = EndpointHost.Start(grantEveryRole: true))
            using (var factory = new ChannelFactory<IEventServiceCollector>(new BasicHttpBinding(), host.Address))
            {
                // The raw channel is kept because QueueJob is called on it directly further down,
                // not through the client.
                var channel = factory.CreateChannel();
                var client = new EventServiceClient(channel);
                Guid listId = Guid.NewGuid(), operationId = Guid.NewGuid(), childId = Guid.NewGuid();
                // The list starts with one operation whose success action is RunChild. Its child
                // is inserted afterwards through the client.
                var list = new OperationListFactoryForTests().Create(listId, Operation(operationId, successAction: "RunChild"));

                client.AddOperationList(list);
                // The one-hour timing is there so the read-back has exactly one timing to count.
                client.AddNewTiming(listId, new RecurringTimespanTiming(Guid.NewGuid(), TimeSpan.FromHours(1)));
                // The child uses the test plug-in, runs the next operation on success and stops on
                // failure.
                client.InsertChildOperation(listId, operationId, new OperationConfigurationInformation(listId, childId, "Elmerio.EventBroker.PlugIn.Test",
                    new XElement("Extended", new XElement("TestPlugIn"))) { SuccessAction = OperationAction.RunNext, FailureAction = OperationAction.Stop });
                client.RunOperationList(listId);

                // RunOperationList returns before the run ends, so the test polls until there is
                // an execution status and the list state is Stopped.
                Assert.True(Eventually(() => client.GetOperationListLastExecutionStatus(listId)?.OperationExecutionStatus != null
                    && client.GetStatus().OperationListStatuses[listId].State == OperationListState.Stopped));
                var readBack = client.GetOperationList(listId);
                Assert.Single(readBack.Schedule.Timings.Values);
                Assert.Equal(childId, readBack.Operations.Child.Value.OperationId);
                // The log is read for today's UTC date and is polled, because log entries can
                // appear after the run status does.
                Assert.True(Eventually(() => client.ReadLog(DateTime.UtcNow.Date).Any(entry => entry.LogEntryMessage == "Started: " + operationId)));
                // The broker runs behind a refused licence, so the licence summary reports
                // InvalidLicense even though management calls still work.
                Assert.Equal(LicenseStatus.InvalidLicense, client.GetLicenseSummary().Status);
                Assert.Contains(client.GetCurrentAlerts(), alert => alert.Name == "FIMAgentAlert");

                // The toggle job goes through its adapter and is queued on the channel. The read
                // immediately afterwards expects the list to be disabled already.
                channel.QueueJob(new ToggleOperationListEnabledJobInformationAdapter().Transform(new ToggleOperationListEnabledJobInformation(listId, false)));
                Assert.False(client.GetOperationList(listId).Enabled);
            }
        }

        [Fact]
        public void TheShippedRoleAuthorizationsRefuseEveryCall()
        {
            // Without the extra Allow rules, the shipped role authorizations apply unchanged.
            using (var host = EndpointHost.Start(grantEveryRole: false))
            using (var factory = new ChannelFactory<IEventServiceCollector>(new BasicHttpBinding(), host.Address))
            {
                var client = new EventServiceClient(factory.CreateChannel());

                // TestConnection still succeeds, while a data call faults. ToList enumerates
                // inside the lambda, so a fault raised during enumeration is also caught by
                // ThrowsAny.
                Assert.True(client.TestConnection());
                Assert.ThrowsAny<FaultException>(() => client.GetAllOperationLists().ToList());
            }
        }

        /// <summary>Builds an operation list for the client from the XML the endpoint takes.</summary>
        private sealed class OperationListFactoryForTests
        {
            /// <summary>
            /// Builds the list XML once and uses it twice: for the list information, and for the
            /// operation tree that replaces the list's Operations. The client therefore sends a
            /// list together with its tree.
            /// </summary>
            public IOperationListInformation Create(Guid listId, params XElement[] operations)
            {
                var xml = OperationList(listId, false, operations);
                var list = new OperationListInformationFactory().CreateComponent(xml);
                list.Operations = new OperationConfigurationTreeFactory(new OperationConfigurationInformationFactory()).CreateComponent(new OperationInformation(listId, xml));
                return list;
            }
        }
    }

    /// <summary>
    /// The engines with the management endpoint, in an application domain whose configuration is the service's App.config.
    /// </summary>
    internal sealed class EndpointHost : IDisposable
    {
        /// <summary>
        /// This is a proxy to the instance in the other domain, because EndpointHostInDomain
        /// derives from MarshalByRefObject. Every call on it crosses the domain boundary.
        /// </summary>
        private readonly EndpointHostInDomain _Host;

        private EndpointHost(bool grantEveryRole)
        {
            // The shipped App.config, on a free port so that a service already on the default port is left alone.
            var listener = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            // Binding to port 0 lets the operating system choose a free port. The listener is
            // stopped right away so that the endpoint can bind that port.
            listener.Start();
            var port = ((System.Net.IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            var configurationFile = Path.GetTempFileName();
            // Only the exact text "localhost:59990" is replaced. If the shipped App.config named
            // another address, the endpoint would keep it and would not match Address.
            File.WriteAllText(configurationFile, File.ReadAllText(Path.Combine(FindShippedServiceDirectory().FullName, "App.config"))
                .Replace("localhost:59990", "localhost:" + port));
            // This path must agree with the service address in App.config, because the
            // ChannelFactory connects to this string.
            Address = "http://localhost:" + port + "/EventBroker/EventBrokerManagementStudio.svc";

            // The service's folder holds the Event Broker's assemblies only, which the operation plug-in scan loads.
            var applicationBase = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "ebhost" + Guid.NewGuid().ToString("N")));
            // Copies assemblies whose names start with Elmerio. (excluding Elmerio.Connect.),
            // ZenmeDor or xunit., plus two named DLLs and this test assembly. The test assembly is
            // needed so the new domain can load EndpointHostInDomain.
            foreach (var assembly in new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory).GetFiles("*.dll").Where(file =>
                (file.Name.StartsWith("Elmerio.") && !file.Name.StartsWith("Elmerio.Connect.")) || file.Name.StartsWith("ZenmeDor")
                || file.Name.StartsWith("xunit.") || file.Name == "System.Management.Automation.dll" || file.Name == "ActiveDirectory.Stubs.dll" || file.Name == Path.GetFileName(typeof(EndpointHost).Assembly.Location)))
            {
                assembly.CopyTo(Path.Combine(applicationBase.FullName, assembly.Name));
            }

            // ApplicationBase and ConfigurationFile make the new domain resolve assemblies from
            // the copied folder and read the rewritten App.config as its own configuration.
            var domain = AppDomain.CreateDomain("Event Broker service", null, new AppDomainSetup
            {
                ApplicationBase = applicationBase.FullName,
                ConfigurationFile = configurationFile,
            });
            // The type is loaded by assembly and type name inside the new domain, and the result
            // is cast to the proxy type here.
            _Host = (EndpointHostInDomain)domain.CreateInstanceAndUnwrap(typeof(EndpointHostInDomain).Assembly.FullName, typeof(EndpointHostInDomain).FullName);
            // Start runs in the other domain. There it builds and starts the broker with the
            // endpoint hosted, from the shipped service folder's path.
            _Host.Start(grantEveryRole, FindShippedServiceDirectory().FullName);
        }

        public string Address { get; }

        public static EndpointHost Start(bool grantEveryRole) => new EndpointHost(grantEveryRole);

        /// <summary>Stops the engines and closes the endpoint; the domain stays loaded, as Mono crashes unloading it after this run.</summary>
        public void Dispose()
        {
            // Stop disposes the broker inside the other domain, through the proxy.
            _Host.Stop();
        }
    }

    /// <summary>The part of <see cref="EndpointHost"/> that runs in the service's application domain.</summary>
    public sealed class EndpointHostInDomain : MarshalByRefObject
    {
        /// <summary>
        /// Set by Start and disposed by Stop. Stop before Start would dereference null.
        /// </summary>
        private EventBrokerBehindLicence _EventBroker;

        public void Start(bool grantEveryRole, string shippedServiceDirectory)
        {
            // hostEndpoint true makes the broker host the management endpoint. The callback
            // receives the copied Extensibility folder before the broker starts.
            _EventBroker = new EventBrokerBehindLicence(hostEndpoint: true, shippedServiceDirectory: shippedServiceDirectory, editConfiguration: extensibility =>
                {
                    if (grantEveryRole)
                    {
                        var file = Path.Combine(extensibility.FullName, "Elmerio.Product.EventBroker.EventBrokerPlugInKey.extensibility.config.xml");
                        var configuration = XDocument.Load(file);
                        // Adds one roleAuthorization for each public field of
                        // EventServiceSecurityRoles. The field's static value becomes the role
                        // attribute, with an anonymous Allow action.
                        configuration.Root.Element("roleAuthorizations").Add(typeof(EventServiceSecurityRoles).GetFields().Select(role =>
                            new XElement("roleAuthorization", new XAttribute("role", role.GetValue(null)), new XElement("anonymous", new XAttribute("action", "Allow")))));
                        configuration.Save(file);
                    }
                }).Start();
        }

        /// <summary>
        /// Disposing the broker stops the engines and closes the endpoint.
        /// </summary>
        public void Stop() => _EventBroker.Dispose();
    }
}

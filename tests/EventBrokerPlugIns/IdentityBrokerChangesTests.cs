using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using System.Xml.Linq;
using Elmerio.Product.EventBroker;
using Xunit;
using ZenmeDor;

namespace Security.Tests.EventBrokerPlugIns
{
    /// <summary>
    /// The Identity Broker changes check against the Identity Broker stand-in hosted on 127.0.0.1. The check's
    /// ChannelFactory takes its binding from a named client endpoint, so the list runs in an application domain
    /// whose configuration file names that endpoint, as the service's exe.config does.
    /// </summary>
    public class IdentityBrokerChangesTests
    {
        [Fact]
        public void IdentityBrokerChangesRunsTheListOnceForEachBatchOfAdapterChanges()
        {
            var adapterId = Guid.NewGuid();
            var broker = new ChangesAvailableAdapterStandIn();
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var root = new Uri("http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port + "/");
            listener.Stop();
            var configuration = Path.GetTempFileName();
            var testConfiguration = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile;
            var document = File.Exists(testConfiguration) ? XDocument.Load(testConfiguration) : new XDocument(new XElement("configuration"));
            document.Root.Add(new XElement("system.serviceModel", new XElement("client",
                new XElement("endpoint", new XAttribute("name", "changes"), new XAttribute("address", root), new XAttribute("binding", "basicHttpBinding"), new XAttribute("contract", typeof(IChangesAvailableAdapter).FullName)))));
            document.Save(configuration);
            var domain = AppDomain.CreateDomain("IdentityBrokerChanges", null, new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = configuration });
            var host = new BrokerHost(broker, root);
            try
            {
                host.Open();
                // Mono's WCF finds the configured contract by scanning the loaded assemblies in load order; the contract's
                // assembly goes first, ahead of the test folder's web assemblies that do not load here.
                domain.Load(typeof(IChangesAvailableAdapter).Assembly.GetName());
                var runner = (ListRunner)domain.CreateInstanceAndUnwrap(typeof(ListRunner).Assembly.FullName, typeof(ListRunner).FullName);

                broker.RecordChange(adapterId);
                broker.RecordChange(Guid.NewGuid());
                Assert.True(runner.Run(root, adapterId, null));
                Assert.False(runner.Run(root, adapterId, null));

                // The broker is down when the check first asks and back for its retry.
                broker.RecordChange(adapterId);
                host.Close();
                Assert.True(runner.Run(root, adapterId, host));
            }
            finally
            {
                host.Close();
                // The domain stays loaded: Mono crashes the test host when a domain that ran WCF is unloaded.
                File.Delete(configuration);
            }
        }

        /// <summary>
        /// Hosts the stand-in at the Identity Broker's changes address, and hosts it again after a close.
        /// </summary>
        public class BrokerHost : MarshalByRefObject
        {
            private readonly ChangesAvailableAdapterStandIn _Broker;

            private readonly Uri _Root;

            private ServiceHost _Host;

            public BrokerHost(ChangesAvailableAdapterStandIn broker, Uri root)
            {
                _Broker = broker;
                _Root = root;
            }

            public void Open()
            {
                _Host = new ServiceHost(_Broker);
                _Host.AddServiceEndpoint(typeof(IChangesAvailableAdapter), new BasicHttpBinding(), new Uri(_Root, "IdentityBroker/ChangesAvailableAdapter.svc"));
                _Host.Open();
            }

            public void Close()
            {
                if (_Host != null)
                {
                    _Host.Close();
                    _Host = null;
                }
            }
        }

        /// <summary>
        /// Runs the list inside the configured application domain; true when the list's operation ran. Given a closed
        /// host, the check has one retry and the host opens at the first fault.
        /// </summary>
        public class ListRunner : MarshalByRefObject
        {
            private readonly OperationListRun _Run = new OperationListRun();

            private int _Runs;

            public bool Run(Uri root, Guid adapterId, BrokerHost closedHost)
            {
                var agentId = Guid.NewGuid();
                _Run.Agents[agentId] = new IdentityBrokerAgent { EndPointAddress = root, ChangesConfigurationName = "changes" };
                var marker = (++_Runs).ToString();
                _Run.StoredValues.SetValue(new GroupedNameValueCollectionKey(_Run.ListId.ToString(), "ADSyncPendingUsnChanged"), marker);
                var check = new IdentityBrokerChangesConfigurationToXmlAdapter().Transform(new IdentityBrokerChangesConfiguration { AdapterId = adapterId }).Element("IdentityBrokerChanges");

                var expectedFaults = closedHost == null ? 0 : 1;
                _Run.OnFault = () =>
                {
                    if (closedHost != null && _Run.Faults.Count == 1)
                    {
                        closedHost.Open();
                    }
                };

                _Run.Run(OperationListRun.Check("IdentityBroker", check, agentId, expectedFaults), OperationListRun.Operation("ADCommit", null));

                if (_Run.Faults.Count > expectedFaults)
                {
                    throw new InvalidOperationException(_Run.Faults[expectedFaults].Exception.ToString());
                }

                return _Run.StoredValues.GetValueOrDefault<string>(new GroupedNameValueCollectionKey(_Run.ListId.ToString(), "ADSyncUsnChanged")) == marker;
            }
        }
    }
}

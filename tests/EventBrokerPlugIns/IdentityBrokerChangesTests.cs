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
            var host = new ServiceHost(broker);
            try
            {
                host.AddServiceEndpoint(typeof(IChangesAvailableAdapter), new BasicHttpBinding(), new Uri(root, "IdentityBroker/ChangesAvailableAdapter.svc"));
                host.Open();
                // Mono's WCF finds the configured contract by scanning the loaded assemblies in load order; the contract's
                // assembly goes first, ahead of the test folder's web assemblies that do not load here.
                domain.Load(typeof(IChangesAvailableAdapter).Assembly.GetName());
                var runner = (ListRunner)domain.CreateInstanceAndUnwrap(typeof(ListRunner).Assembly.FullName, typeof(ListRunner).FullName);

                broker.RecordChange(adapterId);
                broker.RecordChange(Guid.NewGuid());
                Assert.True(runner.Run(root, adapterId));
                Assert.False(runner.Run(root, adapterId));
            }
            finally
            {
                host.Close();
                // The domain stays loaded: Mono crashes the test host when a domain that ran WCF is unloaded.
                File.Delete(configuration);
            }
        }

        /// <summary>
        /// Runs the list inside the configured application domain; true when the list's operation ran.
        /// </summary>
        public class ListRunner : MarshalByRefObject
        {
            private readonly OperationListRun _Run = new OperationListRun();

            private int _Runs;

            public bool Run(Uri root, Guid adapterId)
            {
                var agentId = Guid.NewGuid();
                _Run.Agents[agentId] = new IdentityBrokerAgent { EndPointAddress = root, ChangesConfigurationName = "changes" };
                var marker = (++_Runs).ToString();
                _Run.StoredValues.SetValue(new GroupedNameValueCollectionKey(_Run.ListId.ToString(), "ADSyncPendingUsnChanged"), marker);
                var check = new IdentityBrokerChangesConfigurationToXmlAdapter().Transform(new IdentityBrokerChangesConfiguration { AdapterId = adapterId }).Element("IdentityBrokerChanges");

                _Run.Run(OperationListRun.Check("IdentityBroker", check, agentId), OperationListRun.Operation("ADCommit", null));

                if (_Run.Faults.Any())
                {
                    throw new InvalidOperationException(_Run.Faults.First().Exception.ToString());
                }

                return _Run.StoredValues.GetValueOrDefault<string>(new GroupedNameValueCollectionKey(_Run.ListId.ToString(), "ADSyncUsnChanged")) == marker;
            }
        }
    }
}

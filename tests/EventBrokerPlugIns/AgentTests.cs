/*
 * Builds each agent kind from the XML its configuration adapter produces, using the agent plug-in
 * generator. It then checks what TestConnection does against a live loopback port, a port nobody
 * listens on, and an unreachable SQL Server address. CreateAgent is the shared helper: it wraps
 * the XML in an AgentInformation with a fresh id and the plug-in name for the kind, and
 * OpenLDAPTests calls it too. A using block disposes every agent when its test ends.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Xml.Linq;
using Elmerio.Product.EventBroker;
using Xunit;

namespace Security.Tests.EventBrokerPlugIns
{
    /// <summary>
    /// Each agent kind, created from its configuration by the agent plug-in generator, tests its connection.
    /// </summary>
    public class AgentTests
    {
        [Fact]
        public void IdentityBrokerAgentConnectsToTheEndpointsPort()
        {
            // Port 0 lets the operating system pick a free port, and LocalEndpoint then reports
            // the one it picked, so the agent is given a port where a connection is accepted.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            try
            {
                var address = new Uri("http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port + "/");
                var extended = new IdentityBrokerConfigurationToXmlAdapter().Transform(new IdentityBrokerAgentConfiguration { EndPointAddress = address, ManagementStudioEndPointConfigurationName = "ms", ChangesEndPointConfigurationName = "changes" });

                // If the generator returns an agent that is not an IIdentityBrokerAgent, the cast
                // throws InvalidCastException and the test fails before TestConnection runs.
                using (var agent = (IIdentityBrokerAgent)CreateAgent("IdentityBroker", extended))
                {
                    agent.TestConnection();
                    Assert.Equal(new Uri(address, "IdentityBroker/ChangesAvailableAdapter.svc"), agent.ChangesAddress);
                }
            }
            finally
            {
                // Stopping the listener in finally frees the port even when an assertion fails.
                listener.Stop();
            }
        }

        [Fact]
        public void IdentityBrokerAgentFailsWhenNothingListens()
        {
            // Starting a listener and stopping it at once yields a port that was free a moment ago
            // and now has nobody listening, so the connect attempt is refused.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            var extended = new IdentityBrokerConfigurationToXmlAdapter().Transform(new IdentityBrokerAgentConfiguration { EndPointAddress = new Uri("http://127.0.0.1:" + port + "/"), ManagementStudioEndPointConfigurationName = "ms", ChangesEndPointConfigurationName = "changes" });

            using (var agent = CreateAgent("IdentityBroker", extended))
            {
                Assert.Throws<SocketException>(() => agent.TestConnection());
            }
        }

        [Theory]
        [InlineData("FIM", typeof(NotImplementedException))]
        [InlineData("SQLServer", typeof(System.Data.SqlClient.SqlException))]
        public void AgentsWhoseHostIsAbsentReachTheirHostCall(string kind, Type expected)
        {
            // Both kinds get a connection string aimed at port 1 on loopback, in "host,port" form.
            // Connect Timeout=2 bounds the wait to two seconds, and Pooling=false stops an earlier
            // pooled connection from being reused.
            XElement extended;
            switch (kind)
            {
                case "FIM":
                    extended = new FIMAgentConfigurationToXmlAdapter().Transform(new FIMAgentConfiguration { ConnectionString = "Data Source=127.0.0.1,1;Connect Timeout=2;Pooling=false", ServerName = "127.0.0.1", UserName = "fim", Password = "secret", SuccessStatuses = new[] { "success" } });
                    break;
                default:
                    extended = new SQLServerAgentConfigurationToXmlAdapter().Transform(new SQLServerAgentConfiguration { ConnectionString = "Data Source=127.0.0.1,1;Connect Timeout=2;Pooling=false" });
                    break;
            }

            using (var agent = CreateAgent(kind, extended))
            {
                // Record.Exception returns null when TestConnection throws nothing, and IsType
                // then fails, so the test needs an exception of exactly the expected type.
                Assert.IsType(expected, Record.Exception(() => agent.TestConnection()));
            }
        }

        internal static IAgent CreateAgent(string kind, XElement extended)
        {
            // The plug-in name is the agent prefix followed by kind, so "OpenLDAP" selects the
            // OpenLDAP agent. The fresh Guid gives each created agent its own id.
            return new AgentPlugInGenerator().CreateComponent(new AgentInformation(Guid.NewGuid(), "Elmerio.EventBroker.Agent." + kind, kind, extended));
        }
    }
}

namespace Security.Tests.ConnectWeb
{
    using System;
    using System.Linq;
    using System.Threading.Tasks;
    using Elmerio.Connect.Web.Client;
    using Elmerio.Product.IdentityBroker;
    using Elmerio.Product.Plus;
    using ZenmeDor;
    using Xunit;

    /// <summary>
    /// Each API client against the Identity Broker API stand-in.
    /// </summary>
    [Collection("IdentityBrokerApi")]
    public class ClientTests
    {
        private readonly string _Api;

        public ClientTests(IdentityBrokerApiFixture fixture)
        {
            _Api = fixture.Address;
        }

        [Fact]
        public async Task ServiceClientStartsAndReportsScheduler()
        {
            var client = new ServiceClient(_Api);
            await client.StartSchedulerAsync();
            Assert.Equal(SchedulerState.Started, (await client.GetSchedulerStateAsync()).State);
        }

        [Fact]
        public async Task AlertClientReadsCurrentAlerts()
        {
            Assert.NotNull(await new AlertClient(_Api).GetCurrentAlertsAsync());
        }

        [Fact]
        public async Task ConnectorClientAddsAndComments()
        {
            var client = new ConnectorClient(_Api);
            var id = await client.AddCSVConnectorAsync(new CSVConnectorApiInformation());
            await client.SetConnectorCommentAsync(id, new[] { "HR export" });
            Assert.Equal("Elmerio.Connectors.CSV", (await client.GetConnectorAsync(id)).ConnectorType);
            Assert.Equal("HR export", (await client.GetConnectorCommentAsync(id)).Single());
        }

        [Fact]
        public async Task ConnectorClientReportsUnknownConnectorAsApiException()
        {
            var exception = await Assert.ThrowsAsync<ApiException>(() => new ConnectorClient(_Api).GetConnectorAsync(Guid.NewGuid()));
            Assert.Equal(404, exception.StatusCode);
        }

        [Fact]
        public async Task ConnectorStatisticsClientFollowsConnector()
        {
            var id = await new ConnectorClient(_Api).AddCSVConnectorAsync(new CSVConnectorApiInformation());
            var statistics = await new ConnectorStatisticsClient(_Api).GetConnectorStatisticsAsync(id);
            Assert.Equal(id, statistics.ConnectorId);
            Assert.False(statistics.CurrentOperationStatistics.Running);
        }

        [Fact]
        public async Task ConnectorGroupClientAddsGroup()
        {
            var group = new ConnectorGroup(Guid.NewGuid(), "Payroll", null, false);
            await new ConnectorGroupClient(_Api).AddConnectorGroupAsync(group);
            Assert.Equal("Payroll", (await new ConnectorGroupClient(_Api).GetConnectorGroupAsync(group.Key)).Name);
        }

        [Fact]
        public async Task AdapterClientTogglesEnabled()
        {
            var client = new AdapterClient(_Api);
            var id = Guid.NewGuid();
            await client.AddAdapterAsync(new ZenmeDor.AdapterRemotingConfiguration(id, "People", "people", new Guid[0], "person", Guid.NewGuid(), "cn={0}", true, false));
            await client.ToggleAdapterEnabledAsync(id, false);
            Assert.False(await client.GetAdapterEnabledAsync(id));
            Assert.Equal("People", (await client.GetAdapterAsync(id)).AdapterName);
        }

        [Fact]
        public async Task AdapterStatisticsClientFollowsAdapter()
        {
            var id = Guid.NewGuid();
            await new AdapterClient(_Api).AddAdapterAsync(new ZenmeDor.AdapterRemotingConfiguration(id, "Staff", "staff", new Guid[0], "person", Guid.NewGuid(), "cn={0}", true, false));
            Assert.Equal(id, (await new AdapterStatisticsClient(_Api).GetAdapterStatisticsAsync(id)).AdapterId);
        }

        [Fact]
        public async Task AdapterGroupClientAddsGroup()
        {
            var group = new AdapterGroup(Guid.NewGuid(), "Directory", "LDAP views");
            await new AdapterGroupClient(_Api).AddAdapterGroupAsync(group);
            Assert.Contains(await new AdapterGroupClient(_Api).GetAdapterGroupsAsync(), item => item.Key == group.Key);
        }

        [Fact]
        public async Task AgentClientAddsFtpAgent()
        {
            var id = await new AgentClient(_Api).AddFtpAgentAsync(new FtpAgentApiInformation());
            Assert.Equal(id, (await new AgentClient(_Api).GetAgentAsync(id)).AgentId);
        }

        [Fact]
        public async Task GatewayClientAddsLdapGateway()
        {
            var id = await new GatewayClient(_Api).AddLdapGatewayAsync(new LdapGatewayApiInformation());
            Assert.Equal("Elmerio.Gateway.Ldap", (await new GatewayClient(_Api).GetGatewayAsync(id)).Type);
        }

        [Fact]
        public async Task LdapClientListsConnections()
        {
            Assert.Empty(await new LDAPClient(_Api).GetAllConnectionsAsync(Guid.NewGuid()));
        }

        [Fact]
        public async Task SecurityClientAddsLdapUser()
        {
            await new SecurityClient(_Api).AddLDAPUserAsync(new LDAPUserRemotingConfiguration { Username = "reader" });
            Assert.Equal("reader", (await new SecurityClient(_Api).GetLDAPUserAsync(new[] { "reader" })).Username);
        }

        [Fact]
        public async Task ChangeTrackingClientReadsOrigin()
        {
            Assert.NotNull(await new ChangeTrackingClient(_Api).GetOriginRecordsAsync(Guid.NewGuid(), Guid.NewGuid(), new[] { "mail" }));
        }

        [Fact]
        public async Task EntityClientSearchesPartition()
        {
            Assert.Equal(0, (await new EntityClient(_Api).SearchEntitiesAsync(Guid.NewGuid(), new SearchInformation())).Count);
        }

        [Fact]
        public async Task LinkClientAddsLinkAndTogglesTestMode()
        {
            var client = new LinkClient(_Api);
            var link = new LinkRemotingInformation { Key = Guid.NewGuid(), DisplayName = "People to HR", Enabled = true };
            await client.AddLinkAsync(link);
            await client.ToggleTestModeAsync(true);
            Assert.Equal("People to HR", (await client.GetLinkInformationAsync(link.Key)).DisplayName);
            Assert.True(await client.TestModeEnabledAsync());
        }

        [Fact]
        public async Task LinkStatisticsClientFollowsLink()
        {
            var link = new LinkRemotingInformation { Key = Guid.NewGuid() };
            await new LinkClient(_Api).AddLinkAsync(link);
            Assert.Equal(link.Key, (await new LinkStatisticsClient(_Api).GetLinkStatisticsAsync(link.Key)).Key);
        }

        [Fact]
        public async Task LockerClientAddsAndComments()
        {
            var client = new LockerClient(_Api);
            var locker = new LockerRemotingInformation { Key = Guid.NewGuid(), DisplayName = "Staff locker" };
            await client.AddLockerAsync(locker);
            await client.SetLockerCommentAsync(locker.Key, new[] { "kept" });
            Assert.Equal("Staff locker", (await client.GetLockerConfigurationAsync(locker.Key)).DisplayName);
            Assert.Equal("kept", (await client.GetLockerCommentAsync(locker.Key)).Single());
        }

        [Fact]
        public async Task LockerStatisticsClientFollowsLocker()
        {
            var locker = new LockerRemotingInformation { Key = Guid.NewGuid() };
            await new LockerClient(_Api).AddLockerAsync(locker);
            Assert.Equal(0, (await new LockerStatisticsClient(_Api).GetLockerStatisticsAsync(locker.Key)).EntityCount);
        }

        [Fact]
        public async Task LockerEntityClientSearchesLocker()
        {
            Assert.NotNull(await new LockerEntityClient(_Api).SearchEntitiesAsync(Guid.NewGuid(), new SearchInformation()));
        }

        [Fact]
        public async Task ProvisioningClientListsTaskFactories()
        {
            Assert.NotNull(await new ProvisioningClient(_Api).GetProvisioningTaskFactoryDescriptionInformationAsync());
        }
    }
}

/*
 * Runs the management pages end to end: connector and adapter groups, agents, gateways and
 * settings. Each test seeds items through the API clients, calls the controller actions built by
 * New, then checks view models, redirects or TempData, and sometimes reads the stored state back
 * through a client. The API address is set in the constructor before any client call, and set
 * again in New once the HttpContext exists. Unlike the search tests, no session is attached:
 * requests use a plain HttpContextWrapper and a UrlHelper over an empty route table.
 */
namespace Security.Tests.ConnectWeb.IdentityBroker
{
    using System;
    using System.IO;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Web;
    using System.Web.Mvc;
    using System.Web.Routing;
    using Elmerio.Connect.Web;
    using Elmerio.Connect.Web.Client;
    using Elmerio.Product.IdentityBroker;
    using Xunit;

    /// <summary>
    /// The Identity Broker management jobs of the Connect web UI (groups, agents, gateways, settings),
    /// run through their controllers and the API clients against the stand-in.
    /// </summary>
    [Collection("IdentityBrokerApi")]
    public class ManagementTests
    {
        /// <summary>
        /// This is the collection fixture shared with the other "IdentityBrokerApi" tests, so each
        /// test picks out its own items by id or name.
        /// </summary>
        private readonly IdentityBrokerApiFixture _Api;

        public ManagementTests(IdentityBrokerApiFixture api)
        {
            _Api = api;
            // The address is set here so that API client calls made before any controller exists
            // use the fixture's address.
            IdentityBrokerApiFixture.SetApiAddress(api.Address);
        }

        /// <summary>
        /// The constraint is Controller instead of the web library's base class, so any controller
        /// can be built here. The as-cast below calls Initialize only on controllers of that base
        /// type.
        /// </summary>
        private T New<T>(string controllerName) where T : Controller, new()
        {
            var context = new HttpContext(new HttpRequest(string.Empty, "http://127.0.0.1/" + controllerName, string.Empty), new HttpResponse(TextWriter.Null));
            var routeData = new RouteData();
            routeData.Values["controller"] = controllerName;
            routeData.Values["action"] = "Index";
            var controller = new T();
            controller.ControllerContext = new ControllerContext(new RequestContext(new HttpContextWrapper(context), routeData), controller);
            // The route collection is empty, so URL building does not rely on the application's
            // route table.
            controller.Url = new UrlHelper(controller.ControllerContext.RequestContext, new RouteCollection());
            (controller as ZenmeDor.Web.ElmerioController)?.Initialize();

            // System.Web's configuration may take over once the first HttpContext exists.
            IdentityBrokerApiFixture.SetApiAddress(_Api.Address);
            // No TempData is assigned here, so each controller starts with its own empty TempData.
            return controller;
        }

        [Fact]
        public async Task GroupIsCreatedAndGivenItsConnectors()
        {
            // Only a display name is given, so the connector is a bare entry to place in the
            // group.
            var connectorId = await new ConnectorClient(_Api.Address).AddCSVConnectorAsync(new CSVConnectorApiInformation { DisplayName = "Payroll file" });
            var groups = New<GroupController>("Group");

            var created = await groups.CreateOrEditConnectorGroup(new ConnectorGroupConfigurationViewInformation { Id = Guid.NewGuid(), Name = "Payroll", Comment = "payroll sources" });
            // The group is looked up by its name, and its Key is used for the calls that follow.
            var group = (await new ConnectorGroupClient(_Api.Address).GetConnectorGroupsAsync()).Single(candidate => candidate.Name == "Payroll");
            var members = (ConnectorGroupsViewInformation)((ViewResult)await groups.UpdateConnectorGroupConnectors(group.Key)).Model;
            // Marking the connector as a member and posting the same model back saves the
            // membership.
            members.MembersInGroup.Single(member => member.Id == connectorId).InGroup = true;
            await groups.UpdateConnectorGroupConnectors(members);
            var details = (ConnectorGroupConfigurationViewInformationWithConnectors)((ViewResult)await groups.ConnectorGroupDetails(group.Key)).Model;

            Assert.Equal("Connector", Assert.IsType<RedirectToRouteResult>(created).RouteValues["controller"]);
            Assert.Equal("payroll sources", details.Configuration.Comment);
            Assert.Equal(new[] { "Payroll file" }, details.Connectors.Select(connector => connector.DisplayName));
        }

        [Fact]
        public async Task UnknownGroupSendsTheUserBackToTheAdapters()
        {
            var groups = New<GroupController>("Group");

            // A new random id matches no group, so the action redirects and leaves its error in
            // TempData.
            var result = (RedirectToRouteResult)await groups.EditAdapterGroup(Guid.NewGuid());

            Assert.Equal("Adapter", result.RouteValues["controller"]);
            Assert.NotNull(groups.TempData[ZenmeDor.Web.ElmerioController.ErrorKey]);
        }

        [Fact]
        public async Task AgentsAreListedAndDeletedInBulk()
        {
            var agentClient = new AgentClient(_Api.Address);
            var kept = await agentClient.AddFtpAgentAsync(new FtpAgentApiInformation { DisplayName = "Kept" });
            var dropped = await agentClient.AddFtpAgentAsync(new FtpAgentApiInformation { DisplayName = "Dropped" });
            var agents = New<AgentController>("Agent");

            // The "Delete" operation removes every agent whose id is in the array, here only the
            // dropped one.
            await agents.AgentIndexOperation("Delete", new[] { dropped });
            var index = (AgentIndexInformation)((ViewResult)await agents.Index()).Model;
            var types = ((NewAgentViewInformation)((ViewResult)await agents.NewAgent()).Model).Types;

            Assert.Contains(index.Agents, agent => agent.AgentId == kept && agent.Type == "Elmerio.Agent.FTP");
            Assert.DoesNotContain(index.Agents, agent => agent.AgentId == dropped);
            // The types offered for a new agent include the FTP type that the listed agent
            // reports.
            Assert.Contains("Elmerio.Agent.FTP", types.Keys);
        }

        [Fact]
        public async Task AgentTestReachesTheServerAndPortTheAgentNames()
        {
            // Port 0 lets the operating system pick a free port, which is then read back from the
            // listener.
            var listener = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            listener.Start();
            var port = ((System.Net.IPEndPoint)listener.LocalEndpoint).Port;
            var agentId = await new AgentClient(_Api.Address).AddFtpAgentAsync(new FtpAgentApiInformation { DisplayName = "Tested files", Extended = new FtpExtendedInformation { Uri = "ftp://127.0.0.1:" + port + "/hr/" } });
            var listening = New<AgentController>("Agent");
            // Two controllers are used so that each test run leaves its message or error in its
            // own TempData.
            var closed = New<AgentController>("Agent");

            await listening.RunTest(agentId);
            // Stopping the listener closes the port, so the second test finds nothing listening at
            // the same address.
            listener.Stop();
            await closed.RunTest(agentId);

            Assert.NotNull(listening.TempData["message"]);
            Assert.Null(listening.TempData[ZenmeDor.Web.ElmerioController.ErrorKey]);
            Assert.Null(closed.TempData["message"]);
            // The failed run stores no message and an error that names the unreachable host and
            // port.
            Assert.Contains("cannot reach 127.0.0.1:" + port, (string)closed.TempData[ZenmeDor.Web.ElmerioController.ErrorKey]);
        }

        [Fact]
        public async Task GatewayDetailsShowTheGatewayUntilItIsDeleted()
        {
            var gatewayId = await new GatewayClient(_Api.Address).AddLdapGatewayAsync(new LdapGatewayApiInformation { DisplayName = "Directory", Comment = "port 389" });
            var gateways = New<GatewayController>("Gateway");

            var details = (GatewayViewInformation)((ViewResult)await gateways.Details(gatewayId)).Model;
            // The details are read before the delete. After the delete, the gateway is gone from
            // the index.
            await gateways.Delete(gatewayId);
            var index = (GatewayIndexInformation)((ViewResult)await gateways.Index()).Model;

            Assert.Equal("Directory", details.DisplayName);
            Assert.Equal("Elmerio.Gateway.Ldap", details.Type);
            Assert.DoesNotContain(index.Gateways, gateway => gateway.GatewayId == gatewayId);
        }

        [Fact]
        public async Task SettingsSaveLdapSettingsUsersAndCertificate()
        {
            var settings = New<SettingController>("Setting");

            await settings.SaveLdapSettings(new LdapSettingsViewInformation { EnforceSingleSchema = true });
            await settings.AddOrUpdateLdapUser(new LdapUserInformation { Username = "writer", AccessLevel = LDAPAccessLevel.Modify, SetPassword = true, Password = "Secret1!", ConfirmPassword = "Secret1!" });
            await settings.SaveCertificateAttributeSettings(new CertificateSettingsViewInformation
            {
                StoreLocation = System.Security.Cryptography.X509Certificates.StoreLocation.CurrentUser,
                StoreName = System.Security.Cryptography.X509Certificates.StoreName.Root,
                AttributesInformation = new AttributesInformation { Text = "SubjectName::CN=broker::1" }
            });
            // The index model reads back all three saved areas together.
            var index = (SettingIndexViewInformation)((ViewResult)await settings.Index()).Model;

            Assert.True(index.LdapSettings.EnforceSingleSchema);
            Assert.Contains(index.LdapUsers, user => user.Username == "writer" && user.AccessLevel == LDAPAccessLevel.Modify);
            var attribute = index.CertificateRemotingConfiguration.Attributes.Single();
            Assert.Equal(CertificateFindType.SubjectName, attribute.Key);
            Assert.Equal("CN=broker::1", attribute.Value);
        }

        [Fact]
        public async Task CertificateTextWithoutValueIsRefused()
        {
            var settings = New<SettingController>("Setting");

            // The value after "::" is only whitespace, so saving is refused. ThrowsAsync requires
            // the exact type Exception, not a subclass.
            await Assert.ThrowsAsync<Exception>(() => settings.SaveCertificateAttributeSettings(new CertificateSettingsViewInformation
            {
                AttributesInformation = new AttributesInformation { Text = "IssuerName::   " }
            }));
        }

        [Fact]
        public async Task LdapGatewayIsCreatedAndEditedThroughItsForm()
        {
            var ldap = New<LdapGatewayController>("LdapGateway");

            // Create returns an empty LDAP gateway form, which is filled in and posted to
            // CreateOrEdit.
            var form = (LdapGatewayAgentViewInformation)((ViewResult)await ldap.Create(new CreateGatewayInformation { Extensibility = "Elmerio.Gateway.Ldap" })).Model;
            form.GatewayDetails.DisplayName = "Directory";
            form.Address = "127.0.0.1";
            form.PortNumber = 3389;
            form.MaxOps = 500;
            // The new gateway's id comes from the route values of the redirect.
            var gatewayId = (Guid)((RedirectToRouteResult)await ldap.CreateOrEdit(form)).RouteValues["id"];
            // Edit loads the stored gateway back into the same form in edit mode.
            var edit = (LdapGatewayAgentViewInformation)((ViewResult)await ldap.Edit(new EditGatewayInformation { GatewayId = gatewayId })).Model;
            edit.PortNumber = 3390;
            edit.GatewayDetails.Comment = "moved to 3390";
            // Posting the edited form updates the existing gateway instead of creating another.
            await ldap.CreateOrEdit(edit);
            var stored = await new GatewayClient(_Api.Address).GetLdapGatewayAsync(gatewayId);
            // The comment is checked through the general gateway details page, and the port
            // through the LDAP client.
            var details = (GatewayViewInformation)((ViewResult)await New<GatewayController>("Gateway").Details(gatewayId)).Model;

            Assert.True(edit.EditMode);
            Assert.Equal("Directory", stored.DisplayName);
            Assert.Equal(3390, stored.Extended.PortNumber);
            Assert.Equal("moved to 3390", details.Comment);
        }
    }
}

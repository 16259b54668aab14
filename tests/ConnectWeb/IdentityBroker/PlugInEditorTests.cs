/*
 * Drives the web UI's connector, agent and gateway editor controllers end to end: a test takes a
 * controller from the shared fixture, calls Create, Edit or Display to get a view model, fills it
 * in as a user would, posts it back through CreateOrEdit, and then reads the stored record with an
 * API client pointed at the fixture's Address. A successful save comes back as a
 * RedirectToRouteResult whose route values carry the record's id, while a refused form comes back
 * as a ViewResult named CreateOrEdit. Records made by other tests in the collection may be
 * visible, so each test uses its own display names and counts only what it can tell apart. The
 * last two tests call the identifier search term factory directly, without the fixture.
 */
namespace Security.Tests.ConnectWeb.IdentityBroker
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Web;
    using System.Web.Mvc;
    using System.Web.Routing;
    using Elmerio.Connect.Web;
    using Elmerio.Connect.Web.Client;
    using Elmerio.IdentityBroker.Connector;
    using Elmerio.Product.IdentityBroker;
    using Xunit;
    using ZenmeDor.Api;
    using ZenmeDor.Web;
    using CredentialsOptions = ZenmeDor.Communicator.CredentialsOptions;

    /// <summary>
    /// The connector, agent and gateway editors of the Connect web UI (their type controllers) and the identifier
    /// search term factory, through the controllers and the API clients against the stand-in.
    /// </summary>
    [Collection("IdentityBrokerApi")]
    public class PlugInEditorTests
    {
        /// <summary>
        /// Shared fixture that hands out controllers and exposes the Address every AgentClient,
        /// ConnectorClient, GatewayClient and AdapterClient below is pointed at.
        /// </summary>
        private readonly IdentityBrokerApiFixture _Api;

        /// <summary>
        /// xUnit passes in the one fixture of the IdentityBrokerApi collection, so whatever is
        /// written through it may still be there for later tests.
        /// </summary>
        public PlugInEditorTests(IdentityBrokerApiFixture api)
        {
            _Api = api;
        }

        /// <summary>
        /// Every action call below takes a fresh controller from here, so nothing held by the
        /// controller carries from Create or Edit into the following CreateOrEdit; only the view
        /// model and what the service stored do.
        /// </summary>
        private T New<T>(string controllerName) where T : ElmerioController, new()
        {
            return _Api.Controller<T>(controllerName);
        }

        /// <summary>
        /// Works for both ViewResult and PartialViewResult, since both derive from ViewResultBase;
        /// a redirect, or a model of another type, makes the cast throw InvalidCastException and
        /// fails the test at that step.
        /// </summary>
        private static TModel Model<TModel>(ActionResult result)
        {
            return (TModel)((ViewResultBase)result).Model;
        }

        [Fact]
        public async Task PowerShellConnectorIsCreatedWithItsSampleScriptsAndEditedInPlace()
        {
            var editor = New<PowerShellConnectorController>("PowerShellConnector");
            // Create with the connector type yields a form already holding defaults; the
            // assertions expect its PollingType to start as OnDemand.
            var form = Model<PowerShellConnectorViewInformation>(await editor.Create(new CreateConnectorInformation { Type = "Elmerio.Connectors.PowerShell" }));
            form.ConnectorDetails.DisplayName = "Scripts";

            // Connector saves redirect with the new id under the connectorId route value.
            var created = (RedirectToRouteResult)await New<PowerShellConnectorController>("PowerShellConnector").CreateOrEdit(form);
            var connectorId = (Guid)created.RouteValues["connectorId"];
            // Edit reloads the stored connector into a new form; only the script is changed before
            // it is posted back on the same id.
            var edit = Model<PowerShellConnectorViewInformation>(await New<PowerShellConnectorController>("PowerShellConnector").Edit(new EditConnectorInformation { Id = connectorId }));
            edit.GetAllEntitiesScript = "Get-People";
            await New<PowerShellConnectorController>("PowerShellConnector").CreateOrEdit(edit);
            // Read straight from the API so the check does not depend on how the editor shows the
            // record.
            var stored = await new ConnectorClient(_Api.Address).GetPowerShellConnectorAsync(connectorId);

            Assert.Equal(PowerShellConnectorPollingType.OnDemand, form.PollingType);
            Assert.Equal(connectorId, edit.ConnectorDetails.ConnectorId);
            Assert.Equal("Get-People", stored.Extended.GetAllEntitiesScript);
            Assert.Equal("Scripts", stored.DisplayName);
            // Exactly one connector named Scripts shows that posting the edit form updated the
            // record rather than adding a second one; this relies on no other test using that
            // name.
            Assert.Equal(1, (await new ConnectorClient(_Api.Address).GetAllConnectorsAsync()).Count(c => c.DisplayName == "Scripts"));
        }

        [Fact]
        public async Task DatabaseConnectorReadsThroughTheChosenDatabaseAgent()
        {
            // Two agents are added, one with a SQL connection string and one FTP agent, so the
            // form's agent list can be checked for what it offers and what it leaves out.
            var agentId = await new AgentClient(_Api.Address).AddSqlAgentAsync(new SqlAgentApiInformation { DisplayName = "HR database", Extended = new SqlAgentExtendedInformation { ConnectionString = "Data Source=db;Initial Catalog=hr" } });
            await new AgentClient(_Api.Address).AddFtpAgentAsync(new FtpAgentApiInformation { DisplayName = "Not a database" });
            // No connector type is given here; the controller's own form is returned all the same.
            var form = Model<DirectConnectorViewInformation>(await New<DirectConnectorController>("DirectConnector").Create(new CreateConnectorInformation()));
            form.AgentId = agentId;
            form.Table = "People";
            form.ConnectorDetails = new ConnectorDetailsViewInformation { DisplayName = "People table" };

            var created = (RedirectToRouteResult)await New<DirectConnectorController>("DirectConnector").CreateOrEdit(form);
            var connectorId = (Guid)created.RouteValues["connectorId"];
            var edit = Model<DirectConnectorViewInformation>(await New<DirectConnectorController>("DirectConnector").Edit(new EditConnectorInformation { Id = connectorId }));
            var shown = Model<DirectConnectorViewInformation>(await New<DirectConnectorController>("DirectConnector").Display(new DisplayConnectorInformation { ConnectorId = connectorId }));

            // Here AvailableAgents is keyed by agent id, and the filter keeps the check
            // independent of other agents in the shared fixture.
            Assert.Equal(new[] { agentId }, form.AvailableAgents.Keys.Where(id => id == agentId));
            Assert.DoesNotContain("Not a database", form.AvailableAgents.Values);
            // The chosen agent is stored under the DatabaseAgent key of the connector's Agents.
            Assert.Equal(agentId, (await new ConnectorClient(_Api.Address).GetDatabaseConnectorAsync(connectorId)).Agents["DatabaseAgent"]);
            Assert.Equal(connectorId, edit.ConnectorDetails.ConnectorId);
            Assert.Equal("People", shown.Table);
            // Owner was never set on the form, yet the displayed connector reports dbo.
            Assert.Equal("dbo", shown.Owner);
        }

        [Fact]
        public async Task PlaceholderConnectorIsSavedWithTheCommonDetailsOnly()
        {
            // The placeholder form is built directly rather than through Create, and is posted to
            // CreateOrEditDetails, since only the common connector details are saved.
            var form = new DefaultConnectorViewInformation { ConnectorDetails = new ConnectorDetailsViewInformation { DisplayName = "Holder", DeletionThreshold = 10, Comment = "for adapters without a source" } };

            var created = (RedirectToRouteResult)await New<PlaceholderConnectorController>("PlaceholderConnector").CreateOrEditDetails(form);
            var connectorId = (Guid)created.RouteValues["connectorId"];
            var edit = Model<DefaultConnectorViewInformation>(await New<PlaceholderConnectorController>("PlaceholderConnector").Edit(new EditConnectorInformation { Id = connectorId }));

            // The form never set a type; the stored connector comes back as the placeholder type
            // and Edit marks the form as EditMode.
            Assert.Equal("Elmerio.Connectors.Placeholder", edit.ConnectorDetails.Type);
            Assert.Equal("Holder", edit.ConnectorDetails.DisplayName);
            Assert.Equal(10, edit.ConnectorDetails.DeletionThreshold);
            Assert.Equal("for adapters without a source", edit.ConnectorDetails.Comment);
            Assert.True(edit.EditMode);
        }

        [Fact]
        public async Task DefaultConnectorListsTheRegisteredConnectorTypes()
        {
            // A random id that no connector has; Display still returns a model whose
            // KnownConnectors list the registered types, keyed by type name.
            var shown = Model<DefaultConnectorViewInformation>(await New<DefaultConnectorController>("DefaultConnector").Display(new DisplayConnectorInformation { ConnectorId = Guid.NewGuid() }));

            Assert.Contains(shown.KnownConnectors, type => type.Key == "Elmerio.Connectors.PowerShell");
        }

        [Fact]
        public async Task FtpAgentIsCreatedEditedAndShownWithoutItsPassword()
        {
            // The FTP form is filled with per-user custom credentials and a 30 second timeout,
            // which are all expected back after the round trip.
            var form = Model<FtpAgentViewInformation>(await New<FtpAgentController>("FtpAgent").Create(new CreateAgentInformation { Extensibility = "Elmerio.Agent.FTP" }));
            form.AgentDetails.DisplayName = "Files";
            form.Uri = "ftp://127.0.0.1/hr/";
            form.CredentialsOptions = CredentialsOptions.PerAllocatedUser;
            form.UserName = "hr";
            form.Password = "secret";
            form.Timeout = TimeSpan.FromSeconds(30);

            var created = (RedirectToRouteResult)await New<FtpAgentController>("FtpAgent").CreateOrEdit(form);
            // Agent saves redirect with the id under id, not connectorId as connector saves do.
            var agentId = (Guid)created.RouteValues["id"];
            // Read before the edit, straight from the API: the password is stored as entered.
            var password = (await new AgentClient(_Api.Address).GetFtpAgentAsync(agentId)).Extended.CustomCredentials.Password;
            // The edit form comes back with Password as an empty string, so the password is not
            // shown to the user.
            var edit = Model<FtpAgentViewInformation>(await New<FtpAgentController>("FtpAgent").Edit(new EditAgentInformation { AgentId = agentId }));
            edit.Uri = "ftp://127.0.0.1/payroll/";
            edit.AgentDetails.Description = "payroll files";
            await New<FtpAgentController>("FtpAgent").CreateOrEdit(edit);
            var shown = Model<FtpAgentViewInformation>(await New<FtpAgentController>("FtpAgent").Display(new DisplayAgentInformation { AgentId = agentId }));
            // AgentController.Details gives the common agent view, where the description changed
            // through the FTP editor must appear.
            var details = (AgentViewInformation)((ViewResult)await New<AgentController>("Agent").Details(agentId)).Model;

            Assert.Equal("Files", edit.AgentDetails.DisplayName);
            Assert.Equal(string.Empty, edit.Password);
            Assert.Equal("ftp://127.0.0.1/payroll/", shown.Uri);
            Assert.Equal("payroll files", details.Description);
            Assert.Equal(TimeSpan.FromSeconds(30), shown.Timeout);
            Assert.Equal("secret", password);
        }

        [Fact]
        public async Task FtpAgentFormRefusesATakenNameAndTheCsvFormListsEachAgentOnce()
        {
            var agents = new AgentClient(_Api.Address);
            var first = await agents.AddFtpAgentAsync(new FtpAgentApiInformation { DisplayName = "Drop one" });
            var second = await agents.AddFtpAgentAsync(new FtpAgentApiInformation { DisplayName = "Drop two" });
            // copy asks for a new agent under a name first already has; rename asks to move second
            // onto that same name in edit mode.
            var copy = new FtpAgentViewInformation { AgentDetails = new AgentDetailsViewInformation { DisplayName = "Drop one" }, Uri = "ftp://127.0.0.1/" };
            var rename = new FtpAgentViewInformation { EditMode = true, AgentDetails = new AgentDetailsViewInformation { Id = second, DisplayName = "Drop one" }, Uri = "ftp://127.0.0.1/" };

            // Both posts are expected to come back as the redisplayed CreateOrEdit view rather
            // than a redirect, meaning neither was saved.
            var added = await New<FtpAgentController>("FtpAgent").CreateOrEdit(copy);
            var renamed = await New<FtpAgentController>("FtpAgent").CreateOrEdit(rename);
            // The CSV form's AvailableAgents is keyed by display name, so looking up that name and
            // finding first's id shows the refused copy did not take it.
            var csv = Model<CSVConnectorViewInformation>(await New<CSVConnectorController>("CSVConnector").Create(new CreateConnectorInformation()));

            Assert.Equal("CreateOrEdit", Assert.IsType<ViewResult>(added).ViewName);
            Assert.Equal("CreateOrEdit", Assert.IsType<ViewResult>(renamed).ViewName);
            Assert.Equal(first, csv.AvailableAgents["Drop one"]);
            // second keeps its own name after the refused rename.
            Assert.Equal("Drop two", (await agents.GetAgentAsync(second)).DisplayName);
        }

        [Fact]
        public async Task SqlServerAgentBuildsItsConnectionStringAndHidesThePassword()
        {
            // With UseStandardView the controller composes the connection string from server,
            // database and SQL login fields instead of taking a typed string.
            var form = new SqlServerAgentViewInformation
            {
                AgentDetails = new AgentDetailsViewInformation { DisplayName = "HR server" },
                UseStandardView = true,
                ServerName = "db1",
                DatabaseName = "hr",
                UseSQLAuthentication = true,
                Username = "hr",
                Password = "secret"
            };

            var created = (RedirectToRouteResult)await New<SqlServerAgentController>("SqlServerAgent").CreateOrEdit(form);
            var agentId = (Guid)created.RouteValues["id"];
            var stored = await new AgentClient(_Api.Address).GetSqlAgentAsync(agentId);
            // Display of this agent is a partial view whose model is a string, the connection
            // string without the password.
            var shown = (string)((PartialViewResult)await New<SqlServerAgentController>("SqlServerAgent").Display(new DisplayAgentInformation { AgentId = agentId })).Model;
            // Edit splits the stored connection string back into its fields, so ServerName comes
            // back as db1.
            var edit = Model<SqlServerAgentViewInformation>(await New<SqlServerAgentController>("SqlServerAgent").Edit(new EditAgentInformation { AgentId = agentId }));

            Assert.Contains("Password=secret", stored.Extended.ConnectionString);
            Assert.Contains("Data Source=db1", shown);
            Assert.DoesNotContain("secret", shown);
            Assert.Equal(agentId, edit.AgentDetails.Id);
            Assert.Equal("db1", edit.ServerName);
            Assert.True(edit.EditMode);
        }

        [Fact]
        public async Task OracleAgentWithABrokenConnectionStringIsNotSaved()
        {
            // Agent count taken first so the check after the refused save does not depend on
            // agents made by other tests.
            var agents = (await new AgentClient(_Api.Address).GetAllAgentsAsync()).Count;
            // Data Source without an equals sign is not a key=value pair; the form must come back
            // redisplayed and the agent count stay the same.
            var form = new OracleDbAgentViewInformation { AgentDetails = new AgentDetailsViewInformation { DisplayName = "Broken" }, ConnectionString = "Data Source" };

            var result = await New<OracleDbAgentController>("OracleDbAgent").CreateOrEdit(form);

            Assert.Equal("CreateOrEdit", ((ViewResult)result).ViewName);
            Assert.Equal(agents, (await new AgentClient(_Api.Address).GetAllAgentsAsync()).Count);
        }

        [Fact]
        public async Task OracleAgentIsCreatedAndShownWithoutItsPassword()
        {
            // EnableTransactions is set so the check can confirm it reaches the stored extended
            // information.
            var form = new OracleDbAgentViewInformation { AgentDetails = new AgentDetailsViewInformation { DisplayName = "Payroll" }, ConnectionString = "Data Source=orcl;User ID=hr;Password=secret", EnableTransactions = true };

            var created = (RedirectToRouteResult)await New<OracleDbAgentController>("OracleDbAgent").CreateOrEdit(form);
            var agentId = (Guid)created.RouteValues["id"];
            var shown = (string)((PartialViewResult)await New<OracleDbAgentController>("OracleDbAgent").Display(new DisplayAgentInformation { AgentId = agentId })).Model;

            Assert.True((await new AgentClient(_Api.Address).GetOracleAgentAsync(agentId)).Extended.EnableTransactions);
            Assert.Contains("Data Source=orcl", shown);
            Assert.DoesNotContain("secret", shown);
        }

        [Fact]
        public async Task OleDbAgentIsCreatedThroughItsForm()
        {
            var form = new OleDbAgentViewInformation { AgentDetails = new AgentDetailsViewInformation { DisplayName = "Access file" }, ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=/tmp/hr.mdb" };

            // The controller fills in the agent type; the test expects Elmerio.Agent.OleDb without
            // having set it.
            var created = (RedirectToRouteResult)await New<OleDbAgentController>("OleDbAgent").CreateOrEdit(form);
            var agent = await new AgentClient(_Api.Address).GetAgentAsync((Guid)created.RouteValues["id"]);

            Assert.Equal("Access file", agent.DisplayName);
            Assert.Equal("Elmerio.Agent.OleDb", agent.Type);
        }

        [Fact]
        public async Task OleDbAgentKeepsItsPasswordWhenSavedAsTheEditFormShowsIt()
        {
            var form = new OleDbAgentViewInformation { AgentDetails = new AgentDetailsViewInformation { DisplayName = "Staff file" }, ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=/tmp/staff.mdb;User ID=hr;Password=secret" };
            var agentId = (Guid)((RedirectToRouteResult)await New<OleDbAgentController>("OleDbAgent").CreateOrEdit(form)).RouteValues["id"];
            // The password slot of this edit holds AgentResources.ObscuredPasswordText instead of
            // a password; after saving, the stored connection string is expected to still carry
            // the original password.
            var edit = new OleDbAgentViewInformation { AgentDetails = new AgentDetailsViewInformation { Id = agentId, DisplayName = "Staff file" }, EditMode = true, ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=/tmp/staff.mdb;User ID=hr;Password=" + Elmerio.Connect.Web.Extensions.AgentResources.ObscuredPasswordText };

            await New<OleDbAgentController>("OleDbAgent").CreateOrEdit(edit);

            Assert.Contains("Password=secret", (await new AgentClient(_Api.Address).GetOleAgentAsync(agentId)).Extended.ConnectionString);
        }

        [Fact]
        public async Task OracleAndSqlServerAgentsKeepTheirPasswordsWhenTheirEditFormsAreSavedAsShown()
        {
            var oracle = new OracleDbAgentViewInformation { AgentDetails = new AgentDetailsViewInformation { DisplayName = "Ledger" }, ConnectionString = "Data Source=orcl;User ID=hr;Password=secret" };
            var oracleId = (Guid)((RedirectToRouteResult)await New<OracleDbAgentController>("OracleDbAgent").CreateOrEdit(oracle)).RouteValues["id"];
            var sql = new SqlServerAgentViewInformation { AgentDetails = new AgentDetailsViewInformation { DisplayName = "Ledger server" }, UseStandardView = true, ServerName = "db2", DatabaseName = "ledger", UseSQLAuthentication = true, Username = "hr", Password = "secret" };
            var sqlId = (Guid)((RedirectToRouteResult)await New<SqlServerAgentController>("SqlServerAgent").CreateOrEdit(sql)).RouteValues["id"];

            // Each Edit model is posted back untouched, as a user saving the form without changes
            // would, and both stored passwords are expected to survive.
            await New<OracleDbAgentController>("OracleDbAgent").CreateOrEdit(Model<OracleDbAgentViewInformation>(await New<OracleDbAgentController>("OracleDbAgent").Edit(new EditAgentInformation { AgentId = oracleId })));
            await New<SqlServerAgentController>("SqlServerAgent").CreateOrEdit(Model<SqlServerAgentViewInformation>(await New<SqlServerAgentController>("SqlServerAgent").Edit(new EditAgentInformation { AgentId = sqlId })));

            Assert.Contains("Password=secret", (await new AgentClient(_Api.Address).GetOracleAgentAsync(oracleId)).Extended.ConnectionString);
            Assert.Contains("Password=secret", (await new AgentClient(_Api.Address).GetSqlAgentAsync(sqlId)).Extended.ConnectionString);
        }

        [Fact]
        public async Task DefaultAgentListsTheAgentTypes()
        {
            // Display with an empty DisplayAgentInformation still lists the known agent types,
            // keyed by type name.
            var shown = (DefaultAgentViewInformation)(await New<DefaultAgentController>("DefaultAgent").Display(new DisplayAgentInformation())).Model;

            Assert.Contains(shown.KnownAgents, type => type.Key == "Elmerio.Agent.OracleDb");
        }

        [Fact]
        public async Task ODataGatewayIsCreatedAndEditedInPlace()
        {
            // Gateway saves also redirect with the id under id.
            var form = Model<ODataGatewayAgentViewInformation>(await New<ODataGatewayController>("ODataGateway").Create(new CreateGatewayInformation { Extensibility = "Elmerio.Gateway.OData" }));
            form.GatewayDetails.DisplayName = "Reports";
            form.Address = "http://127.0.0.1:59992/";
            form.AuthenticationType = ElmerioAuthenticationType.ADFS;
            form.Tenant = "corp";

            var created = (RedirectToRouteResult)await New<ODataGatewayController>("ODataGateway").CreateOrEdit(form);
            var gatewayId = (Guid)created.RouteValues["id"];
            var edit = Model<ODataGatewayAgentViewInformation>(await New<ODataGatewayController>("ODataGateway").Edit(new EditGatewayInformation { GatewayId = gatewayId }));
            edit.Address = "http://127.0.0.1:59993/";
            await New<ODataGatewayController>("ODataGateway").CreateOrEdit(edit);
            var shown = Model<ODataGatewayAgentViewInformation>(await New<ODataGatewayController>("ODataGateway").Display(new DisplayGatewayInformation { GatewayId = gatewayId }));

            Assert.Equal("Reports", shown.GatewayDetails.DisplayName);
            Assert.Equal("http://127.0.0.1:59993/", shown.Address);
            Assert.Equal(ElmerioAuthenticationType.ADFS, shown.AuthenticationType);
            // A single gateway named Reports shows that the edit replaced the record instead of
            // adding another.
            Assert.Single((await new GatewayClient(_Api.Address).GetAllGatewaysAsync()).Where(g => g.DisplayName == "Reports"));
        }

        [Fact]
        public async Task ScimGatewayMapsTheUsersOfTheChosenAdapterAndDropsBlankMappings()
        {
            // The adapter is added through the API, then found again by name in
            // GetAllAdaptersAsync to learn the AdapterId the service reports for it.
            await new AdapterClient(_Api.Address).AddAdapterAsync(new ZenmeDor.AdapterRemotingConfiguration(Guid.NewGuid(), "SCIM staff", "scimstaff", new Guid[0], "person", Guid.NewGuid(), "cn={0}", true, false));
            var adapterId = (await new AdapterClient(_Api.Address).GetAllAdaptersAsync()).Single(a => a.AdapterName == "SCIM staff").AdapterId;
            var gatewayId = await new GatewayClient(_Api.Address).AddSCIMGatewayAsync(new SCIMGatewayApiInformation { DisplayName = "Provisioning", Extended = new SCIMGatewayExtendedInformation { Address = "http://127.0.0.1:59988/" } });

            // Editing a SCIM gateway first returns an adapter-choice model; SubmitSelectedAdapter
            // then returns the mapping form for the chosen adapter.
            var choice = Model<SelectAdapterSCIMGatewayAgentViewInformation>(await New<SCIMGatewayController>("SCIMGateway").Edit(new EditGatewayInformation { GatewayId = gatewayId }));
            choice.UserAdapterId = adapterId;
            var form = Model<SCIMGatewayAgentViewInformation>(await New<SCIMGatewayController>("SCIMGateway").SubmitSelectedAdapter(choice));
            // GatewayDetails and EditMode are copied from the choice model so CreateOrEdit saves
            // onto the gateway being edited.
            form.GatewayDetails = choice.GatewayDetails;
            form.EditMode = choice.EditMode;
            // displayName maps to an empty value; the stored mappings are expected to keep only
            // userName.
            form.UserMappings = new Dictionary<string, string> { { "userName", "cn" }, { "displayName", string.Empty } };
            await New<SCIMGatewayController>("SCIMGateway").CreateOrEdit(form);
            var stored = await new GatewayClient(_Api.Address).GetSCIMGatewayAsync(gatewayId);

            // UserScimFields lists the SCIM attributes the form offers for mapping, userName among
            // them.
            Assert.Contains("userName", form.UserScimFields);
            Assert.Equal("Provisioning", stored.DisplayName);
            Assert.Equal(adapterId, stored.Extended.UsersMappings.AdapterId);
            Assert.Equal(new[] { "userName" }, stored.Extended.UsersMappings.Mappings.Keys);
        }

        [Fact]
        public async Task ScimGatewayEditCarriesTheAdapterChosenInPlaceOfTheStoredOne()
        {
            var adapters = new AdapterClient(_Api.Address);
            await adapters.AddAdapterAsync(new ZenmeDor.AdapterRemotingConfiguration(Guid.NewGuid(), "SCIM leavers", "scimleavers", new Guid[0], "person", Guid.NewGuid(), "cn={0}", true, false));
            await adapters.AddAdapterAsync(new ZenmeDor.AdapterRemotingConfiguration(Guid.NewGuid(), "SCIM joiners", "scimjoiners", new Guid[0], "person", Guid.NewGuid(), "cn={0}", true, false));
            var all = await adapters.GetAllAdaptersAsync();
            // The stored gateway maps userName to cn on the leavers adapter; the edit then picks
            // the joiners adapter instead.
            var stored = new SCIMGatewayMappingExtendedInformation { AdapterId = all.Single(a => a.AdapterName == "SCIM leavers").AdapterId, Mappings = new Dictionary<string, string> { { "userName", "cn" } } };
            var gatewayId = await new GatewayClient(_Api.Address).AddSCIMGatewayAsync(new SCIMGatewayApiInformation { DisplayName = "Movers", Extended = new SCIMGatewayExtendedInformation { Address = "http://127.0.0.1:59988/", UsersMappings = stored } });

            var choice = Model<SelectAdapterSCIMGatewayAgentViewInformation>(await New<SCIMGatewayController>("SCIMGateway").Edit(new EditGatewayInformation { GatewayId = gatewayId }));
            choice.UserAdapterId = all.Single(a => a.AdapterName == "SCIM joiners").AdapterId;
            var form = Model<SCIMGatewayAgentViewInformation>(await New<SCIMGatewayController>("SCIMGateway").SubmitSelectedAdapter(choice));

            // The mapping form carries the newly chosen adapter while still holding the stored
            // userName mapping.
            Assert.Equal(choice.UserAdapterId, form.UserAdapterId);
            Assert.Equal("cn", form.UserMappings["userName"]);
        }

        [Fact]
        public async Task NewScimGatewayChoosesItsAdapterBeforeItsMappings()
        {
            await new AdapterClient(_Api.Address).AddAdapterAsync(new ZenmeDor.AdapterRemotingConfiguration(Guid.NewGuid(), "SCIM pupils", "scimpupils", new Guid[0], "person", Guid.NewGuid(), "cn={0}", true, false));

            // Creating a SCIM gateway also starts at the adapter choice; its Adapters dictionary
            // maps adapter name to id and EditMode is false.
            var choice = Model<SelectAdapterSCIMGatewayAgentViewInformation>(await New<SCIMGatewayController>("SCIMGateway").Create(new CreateGatewayInformation { Extensibility = "Elmerio.Gateway.SCIM" }));
            choice.UserAdapterId = choice.Adapters["SCIM pupils"];
            var form = Model<SCIMGatewayAgentViewInformation>(await New<SCIMGatewayController>("SCIMGateway").SubmitSelectedAdapter(choice));
            form.GatewayDetails = new GatewayDetailsViewInformation { DisplayName = "Pupils" };
            form.UserMappings = new Dictionary<string, string> { { "userName", "cn" } };
            var created = (RedirectToRouteResult)await New<SCIMGatewayController>("SCIMGateway").CreateOrEdit(form);
            var stored = await new GatewayClient(_Api.Address).GetSCIMGatewayAsync((Guid)created.RouteValues["id"]);

            Assert.False(choice.EditMode);
            // The mapping form of a new gateway comes with an Address already filled in.
            Assert.Equal("http://localhost:59988/", form.Address);
            Assert.Equal("Pupils", stored.DisplayName);
            Assert.Equal(choice.UserAdapterId, stored.Extended.UsersMappings.AdapterId);
        }

        [Fact]
        public async Task DefaultGatewayListsTheGatewayTypes()
        {
            var shown = Model<DefaultGatewayViewInformation>(await New<DefaultGatewayController>("DefaultGateway").Display(new DisplayGatewayInformation()));

            Assert.Contains(shown.KnownGateways, type => type.Key == "Elmerio.Gateway.SCIM");
        }

        [Fact]
        public void IdentifierSearchTermIsReadFromItsText()
        {
            // The dictionary maps each opening bracket to its closing one; a term is a bracketed
            // identifier, an optional .Attribute, an operator and a bracketed value.
            var factory = new IdentifierEntitySearchInformationFactory(new Dictionary<char, char> { { '(', ')' }, { '[', ']' } });

            var term = factory.CreateComponent("(mail).Value == (ada@example.org)");
            // This term has no .Attribute, and the factory reports Attribute as Value, the same as
            // when it is written out.
            var bare = factory.CreateComponent("(cn) != [Ada Lovelace]");

            Assert.Equal(new[] { "mail", "Value", "==", "ada@example.org" }, new[] { term.Identifier, term.Attribute, term.Operator, term.Value });
            Assert.Equal(new[] { "cn", "Value", "!=", "Ada Lovelace" }, new[] { bare.Identifier, bare.Attribute, bare.Operator, bare.Value });
        }

        [Fact]
        public void IdentifierSearchTermWithoutAValueIsRefused()
        {
            // Only round brackets are known here; a term that stops after its operator has no
            // value.
            var factory = new IdentifierEntitySearchInformationFactory(new Dictionary<char, char> { { '(', ')' } });

            var error = Assert.Throws<ElmerioCommunicationException>(() => factory.CreateComponent("(mail) =="));

            // The refusal is an ElmerioCommunicationException whose message quotes the operator.
            Assert.Contains("==", error.Message);
        }
    }
}

/*
 * Drives each job of the web UI end to end and compares what the test sees with what the service
 * reports. xUnit builds a new instance of the class for each test, so every test gets its own
 * WebDomain pointed at the fixture's shared endpoint, and a WebJobs proxy inside that domain. Each
 * test calls WebJobs methods, which run the controllers over there and hand back plain strings,
 * ids or numbers. Because all tests share one service, names carry a random suffix so that one
 * test's lists and agents are not mistaken for another's.
 */
using System;
using System.Linq;
using Xunit;

namespace Security.Tests.EventBrokerWeb
{
    /// <summary>
    /// One test per job of the Event Broker web UI: each done through the controller, in a domain
    /// configured as Web.config configures the site, and read back through the product's client
    /// from the management endpoint.
    /// </summary>
    public class EventBrokerWebJobTests : IClassFixture<EventBrokerWebFixture>, IDisposable
    {
        /// <summary>
        /// Owns the temporary configuration folder that Dispose removes at the end of each test.
        /// </summary>
        private readonly WebDomain _Web;
        /// <summary>
        /// A proxy into the web domain: arguments and results cross the domain boundary by value,
        /// so only serializable values pass.
        /// </summary>
        private readonly WebJobs _Jobs;

        public EventBrokerWebJobTests(EventBrokerWebFixture fixture)
        {
            _Web = new WebDomain(fixture.EndpointAddress);
            // WebJobs derives from MarshalByRefObject, so Create instantiates it inside the new
            // domain and returns a proxy to it.
            _Jobs = _Web.Create<WebJobs>();
        }

        public void Dispose()
        {
            // WebDomain.Dispose only deletes the folder; the domain itself is not unloaded.
            _Web.Dispose();
        }

        private static string NewName(string prefix)
        {
            // Takes the first eight hex digits of an "N"-format Guid, e.g. "List" becomes "List
            // 3f2a9c1b".
            return prefix + " " + Guid.NewGuid().ToString("N").Substring(0, 8);
        }

        [Fact]
        public void SchedulerIsStoppedAndStartedFromTheDashboard()
        {
            // The three states are the scheduler view's model after disabling, the service's own
            // state after disabling, and the service's state after enabling.
            Assert.Equal("Stopped,Stopped,Started", _Jobs.DisableThenEnableScheduler());
        }

        [Fact]
        public void DashboardShowsTheServiceAlerts()
        {
            // Other tests' agents raise alerts from background connection checks, so the dashboard
            // is compared with the service only when the service's alerts held still around its read.
            string[] before, dashboard, after;
            // There is no attempt limit; the loop repeats until two service reads on either side
            // of the dashboard read agree.
            do
            {
                before = _Jobs.ServiceAlerts();
                dashboard = _Jobs.DashboardAlerts();
                after = _Jobs.ServiceAlerts();
            }
            while (!before.SequenceEqual(after));
            // Assert.Equal on arrays compares element by element, so the order of the alerts
            // matters as well.
            Assert.Equal(before, dashboard);
        }

        [Fact]
        public void OperationListIsCreatedEditedCopiedAndDeleted()
        {
            string name = NewName("List");
            Guid id = _Jobs.CreateOperationList(name);
            // The name is read from the service, not from the controller's result.
            Assert.Equal(name, _Jobs.OperationListName(id));

            _Jobs.EditOperationList(id, name + " edited");
            Assert.Equal(name + " edited", _Jobs.OperationListName(id));

            // The copy's id is not returned, so the copy can only be found by its name.
            _Jobs.CopyOperationList(id, name + " copy");
            Assert.True(_Jobs.OperationListExists(name + " copy"));

            // Only the original is deleted; the copy stays on the service.
            _Jobs.DeleteOperationLists(new[] { id });
            // The original now carries the edited name, so its absence under that name shows it
            // was deleted.
            Assert.False(_Jobs.OperationListExists(name + " edited"));
        }

        [Fact]
        public void CreateFormKeepsWhatWasTypedWhenItIsRefused()
        {
            // The controller is expected to return the same model when validation fails, so the
            // typed comment comes back.
            Assert.Equal("no name", _Jobs.CreateOperationListWithoutName());
        }

        [Fact]
        public void OperationListIsDisabledAndEnabled()
        {
            Guid id = _Jobs.CreateOperationList(NewName("Toggle"));
            // The list's Enabled flag read after disabling, then after enabling.
            Assert.Equal("False,True", _Jobs.DisableThenEnableOperationList(id));
        }

        [Fact]
        public void OperationListIsRunOnRequest()
        {
            string name = NewName("Run");
            Guid id = _Jobs.CreateOperationList(name);
            // The message the controller leaves after running the list should name the list.
            Assert.Contains(name, _Jobs.RunOperationList(id));
        }

        [Fact]
        public void OperationsAreAddedMovedAndDeletedInTheTree()
        {
            Guid listId = _Jobs.CreateOperationList(NewName("Tree"));
            // An empty parent with "Root" places the operation at the top of the tree; the second
            // is added as "Next" after the first.
            Guid first = _Jobs.AddOperation(listId, "Elmerio.EventBroker.PlugIn.ADCommit", Guid.Empty, "Root");
            Guid second = _Jobs.AddOperation(listId, "Elmerio.EventBroker.PlugIn.ADSyncCommit", first, "Next");
            Assert.Equal(new[] { first, second }, _Jobs.OperationIds(listId));

            // Moving the first operation next swaps the two in the flattened order.
            _Jobs.MoveOperationNext(listId, first);
            Assert.Equal(new[] { second, first }, _Jobs.OperationIds(listId));

            // Deleting the first leaves the second in place, even though the second was added as
            // the first's next.
            _Jobs.DeleteOperation(listId, first);
            Assert.Equal(new[] { second }, _Jobs.OperationIds(listId));
        }

        [Fact]
        public void SyncCommitOperationIsCreatedAndEditedInItsOwnForm()
        {
            Guid listId = _Jobs.CreateOperationList(NewName("Edit"));
            // The result is the view name and the plug-in name from its model; an unknown plug-in
            // gives no view, so the controller's message comes back instead.
            Assert.Equal("CreateADSyncCommitPlugInOperation:Elmerio.EventBroker.PlugIn.ADSyncCommit", _Jobs.NewOperationFormPlugIn(listId, "Elmerio.EventBroker.PlugIn.ADSyncCommit"));
            Assert.Equal("Operation plugin No.Such.PlugIn does not exist.", _Jobs.NewOperationFormPlugIn(listId, "No.Such.PlugIn"));
            Guid operationId = _Jobs.AddOperation(listId, "Elmerio.EventBroker.PlugIn.ADSyncCommit", Guid.Empty, "Root");
            // Editing uses the same view, with EditMode set to true in its model.
            Assert.Equal("CreateADSyncCommitPlugInOperation:True", _Jobs.EditOperationView(listId, operationId));
        }

        [Fact]
        public void OperationIsAddedOrEditedOnlyWithItsRole()
        {
            Guid listId = _Jobs.CreateOperationList(NewName("Roles"));
            // With the read role only, a new operation is redirected to Unauthorized; the list is
            // still empty, so nothing follows the colon.
            Assert.Equal("Unauthorized:", _Jobs.PostOperation(listId, Guid.NewGuid(), false, 1, "Elmerio.Event.Operations.Read"));

            Guid operationId = _Jobs.AddOperation(listId, "Elmerio.EventBroker.PlugIn.ADCommit", Guid.Empty, "Root");
            // Holding the create role is not enough to edit, so Retries stays at the 1 set by
            // AddOperation.
            Assert.Equal("Unauthorized:1", _Jobs.PostOperation(listId, operationId, true, 3, "Elmerio.Event.Operations.Read", "Elmerio.Event.Operations.Create"));
            // With the edit role the post saves, redirects to OperationList, and Retries becomes
            // 3.
            Assert.Equal("OperationList:3", _Jobs.PostOperation(listId, operationId, true, 3, "Elmerio.Event.Operations.Read", "Elmerio.Event.Operations.Edit"));
        }

        [Fact]
        public void ScheduleIsAddedAndDeleted()
        {
            Guid listId = _Jobs.CreateOperationList(NewName("Schedule"));
            _Jobs.CreateSchedule(listId);
            // Assert.Single checks that there is exactly one timing and returns its id.
            Guid timingId = Assert.Single(_Jobs.TimingIds(listId));

            _Jobs.DeleteSchedule(listId, timingId);
            Assert.Empty(_Jobs.TimingIds(listId));
        }

        /// <summary>
        /// Each row gives an agent plug-in name and that kind's own form fields as alternating keys
        /// and values.
        /// </summary>
        [Theory]
        [InlineData("Elmerio.EventBroker.Agent.FIM", new[] { "IsLocalInstance", "true", "UseStandardView", "true", "DatabaseServerName", "localhost", "FIMDatabaseName", "FIMSynchronizationService", "UseSQLAuthentication", "false" })]
        [InlineData("Elmerio.EventBroker.Agent.AD", new[] { "Server", "localhost", "PredefinedSelection", "Anonymous" })]
        [InlineData("Elmerio.EventBroker.Agent.SQLServer", new[] { "UseStandardView", "true", "UseWindowsAuthentication", "true", "ServerName", "localhost", "DatabaseName", "events" })]
        [InlineData("Elmerio.EventBroker.Agent.IdentityBroker", new[] { "EndPointAddress", "http://localhost:59991/IdentityBroker", "ManagementStudioEndPointConfigurationName", "management", "ChangesEndPointConfigurationName", "changes" })]
        [InlineData("Elmerio.EventBroker.Agent.OpenLDAP", new[] { "Server", "localhost:389", "AuthType", "Anonymous" })]
        public void AgentOfEachKindIsCreatedAndDeleted(string agentType, string[] fields)
        {
            string name = NewName("Agent");
            // The fields shared by every kind come first; EditMode "false" makes the post a
            // create.
            string[] form = new[] { "PlugInName", agentType, "Id", Guid.NewGuid().ToString(), "EditMode", "false", "Name", name }.Concat(fields).ToArray();
            Assert.Equal("saved", _Jobs.CreateAgent(agentType, form));
            Assert.Contains(name, _Jobs.AgentNames(agentType));

            // This removes every agent of this type on the service, not only the one made here.
            _Jobs.DeleteAgents(agentType);
            Assert.DoesNotContain(name, _Jobs.AgentNames(agentType));
        }

        [Fact]
        public void AgentIsEditedOnlyWithTheEditRole()
        {
            string agentType = "Elmerio.EventBroker.Agent.SQLServer";
            string name = NewName("Kept");
            string[] form = { "PlugInName", agentType, "Id", Guid.NewGuid().ToString(), "UseStandardView", "true", "UseWindowsAuthentication", "true", "ServerName", "localhost", "DatabaseName", "events" };
            // Created by the site user, who holds every role.
            Assert.Equal("saved", _Jobs.CreateAgent(agentType, form.Concat(new[] { "EditMode", "false", "Name", name }).ToArray()));

            string[] edit = form.Concat(new[] { "EditMode", "true", "Name", name + " renamed" }).ToArray();
            // An edit post by a user without the edit role is redirected to the Unauthorized
            // action.
            Assert.Equal("Unauthorized", _Jobs.CreateAgent(agentType, edit, "Elmerio.Event.Agents.Read", "Elmerio.Event.Agents.Create"));
            // The refused edit leaves the original name in place.
            Assert.Contains(name, _Jobs.AgentNames(agentType));
            Assert.Equal("saved", _Jobs.CreateAgent(agentType, edit, "Elmerio.Event.Agents.Read", "Elmerio.Event.Agents.Create", "Elmerio.Event.Agents.Edit"));
            Assert.Contains(name + " renamed", _Jobs.AgentNames(agentType));
            _Jobs.DeleteAgents(agentType);
        }

        [Fact]
        public void ServiceFaultsReachTheWebsOwnHandling()
        {
            // A list id that does not exist sends the user to Index, carrying the controller's
            // resource message.
            Assert.Equal("Index:" + Elmerio.EventBroker.Web.OperationControllerResources.OperationListDoesNotExist, _Jobs.CreateOperationInUnknownList());

            string agentType = "Elmerio.EventBroker.Agent.SQLServer";
            // The form has no Id; each post below adds a fresh one but keeps the same name.
            string[] form = { "PlugInName", agentType, "EditMode", "false", "Name", NewName("Twice"), "UseStandardView", "true", "UseWindowsAuthentication", "true", "ServerName", "localhost", "DatabaseName", "events" };
            // The first post is saved, so the second differs from it only by its id.
            Assert.Equal("saved", _Jobs.CreateAgent(agentType, form.Concat(new[] { "Id", Guid.NewGuid().ToString() }).ToArray()));
            // The form comes back with the fault's message, whose resource text is hidden (empty here).
            Assert.Equal(string.Empty, _Jobs.CreateAgent(agentType, form.Concat(new[] { "Id", Guid.NewGuid().ToString() }).ToArray()));
            // Cleanup also removes the first agent.
            _Jobs.DeleteAgents(agentType);
        }

        [Fact]
        public void LoggingSettingsAreSaved()
        {
            // The value returned is read back from the service after saving.
            Assert.Equal(9, _Jobs.SaveLoggingDays(9));
        }

        [Fact]
        public void LoggingSettingsAreSavedOnlyWithTheServiceRole()
        {
            // Sets a known starting value with the full-role user, so the refused post below can
            // be checked against it.
            _Jobs.SaveLoggingDays(7);
            // The logging read role alone is refused, and the days stay at 7.
            Assert.Equal("Unauthorized:7", _Jobs.SaveLoggingDaysAs(8, "Elmerio.Event.Logging.Read"));
            // Adding the service read role is enough: the post redirects to Index and saves 8.
            Assert.Equal("Index:8", _Jobs.SaveLoggingDaysAs(8, "Elmerio.Event.Logging.Read", "Elmerio.Event.Service.Read"));
        }

        [Fact]
        public void LogViewerGetsAPageOfEntries()
        {
            // LogPage posts sEcho 3; the DataTables server-side format echoes it and puts the rows
            // in aaData.
            string json = _Jobs.LogPage();
            Assert.Contains("\"sEcho\":3", json);
            Assert.Contains("\"aaData\":[", json);
        }

        [Fact]
        public void AboutShowsTheLicenceAndRefusesAnUnsignedOne()
        {
            string before = _Jobs.LicenceStatus();
            // Three arbitrary bytes are not a signed licence, so the submission is expected to
            // throw; the result starts with "refused".
            Assert.StartsWith("refused", _Jobs.SubmitLicence(new byte[] { 1, 2, 3 }));
            // A refused upload leaves the licence status as it was.
            Assert.Equal(before, _Jobs.LicenceStatus());
        }
    }
}

/*
 * Exercises the Plus link, locker, provisioning and dashboard actions by calling the Link, Locker,
 * PowerShellProvisioning and Plus controllers directly. After each action, the tests read what the
 * API then holds through its typed clients. Setup mixes raw JSON posts to the API through Call,
 * for adapters, lockers, connectors and mappings, with controller actions for links. NewLink and
 * NewSynchronizedLink chain these steps and return the link as the API reports it. NewController
 * gives every controller its own request with a fresh in-process session, so two controllers share
 * state only through the API. Saves that complete after an action returns are polled for with
 * WaitFor. ScheduleAdapterTests checks the schedule form adapters on their own, without the API.
 */
namespace Security.Tests.ConnectWeb.Plus
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Web;
    using System.Web.Mvc;
    using System.Web.Routing;
    using System.Web.SessionState;
    using Elmerio.Connect.Web;
    using Elmerio.Connect.Web.Client;
    using Elmerio.Product.IdentityBroker;
    using Elmerio.Product.Plus;
    using ZenmeDor;
    using ValueType = ZenmeDor.ValueType;
    using ZenmeDor.Web;
    using Xunit;

    /// <summary>
    /// The Connect (Plus) link and locker jobs through LinkController, LockerController and PlusController and the API clients,
    /// against the Identity Broker API stand-in.
    /// </summary>
    [Collection("IdentityBrokerApi")]
    public class PlusJobTests
    {
        /// <summary>
        /// A two-field schema in which uid is the key and mail is a plain string. The adapter and
        /// the locker of each link get the same schema, so their fields match by name. The fixed id
        /// of the mail entry is the one that MappingToAFieldRemovedFromTheLockerIsShownInvalid
        /// deletes.
        /// </summary>
        private const string Schema = "{\"ObjectClass\":\"person\",\"KeyIds\":{\"uid\":\"11111111-1111-1111-1111-111111111111\"},\"Errors\":[],\"Configurations\":{"
            + "\"11111111-1111-1111-1111-111111111111\":{\"Id\":\"11111111-1111-1111-1111-111111111111\",\"FieldName\":\"uid\",\"Key\":true,\"ValidatorFactoryName\":\"string\"},"
            + "\"22222222-2222-2222-2222-222222222222\":{\"Id\":\"22222222-2222-2222-2222-222222222222\",\"FieldName\":\"mail\",\"ValidatorFactoryName\":\"string\"}}}";

        /// <summary>
        /// The shared collection fixture; its Address is the base URL for Call and the typed
        /// clients.
        /// </summary>
        private readonly IdentityBrokerApiFixture _Api;

        public PlusJobTests(IdentityBrokerApiFixture api)
        {
            _Api = api;

            // The first request made in the test host starts System.Web, which replaces the
            // configuration the settings are read from; it is made before the address is set.
            NewController<PlusController>("/Extensibility/Plus/Index");
            // The address is set only after the first request above.
            IdentityBrokerApiFixture.SetApiAddress(api.Address);
        }

        private static T NewController<T>(string path, string query = "")
            where T : ControllerBase, new()
        {
            // The query string is empty unless a test passes one.
            var context = new HttpContext(new HttpRequest(string.Empty, "http://127.0.0.1" + path, query), new HttpResponse(TextWriter.Null));
            // The controller's own session keeps what it saves there (a locker's search terms) from one call to the next.
            SessionStateUtility.AddHttpSessionStateToContext(context, new HttpSessionStateContainer(string.Empty, new SessionStateItemCollection(), new HttpStaticObjectsCollection(), 20, true, HttpCookieMode.UseCookies, SessionStateMode.InProc, false));
            var routeData = new RouteData();
            // The controller route value comes from the type name without its suffix, for example
            // Link for LinkController.
            routeData.Values["controller"] = typeof(T).Name.Replace("Controller", string.Empty);
            // The action route value is the path's last segment, for example LinkDetails for
            // /Extensibility/Link/LinkDetails.
            routeData.Values["action"] = path.Split('/').Last();
            // The area token puts each controller in the Extensibility area that its views live
            // under.
            routeData.DataTokens["area"] = "Extensibility";
            var controller = new T();
            controller.ControllerContext = new ControllerContext(new RequestContext(new HttpContextWrapper(context), routeData), controller);
            return controller;
        }

        /// <summary>
        /// Posts raw JSON to api/{area}/{operation}. EnsureSuccessStatusCode throws on a
        /// non-success status, so a failed setup step fails the test at that point instead of
        /// later.
        /// </summary>
        private async Task Call(string area, string operation, string arguments)
        {
            using (var client = new System.Net.Http.HttpClient())
            {
                (await client.PostAsync(_Api.Address + "api/" + area + "/" + operation, new System.Net.Http.StringContent(arguments))).EnsureSuccessStatusCode();
            }
        }

        /// <summary>Adds an adapter and a locker (each with a schema) and a link between them through the link form.</summary>
        private async Task<LinkRemotingInformation> NewLink(string name)
        {
            // The adapter and the locker get the same schema, so both ends of the link have uid
            // and mail.
            await Call("Adapter", "AddAdapter", "{\"adapterConfiguration\":{\"AdapterName\":\"People\",\"ObjectClass\":\"person\",\"SchemaConfiguration\":" + Schema + "}}");
            await Call("Locker", "AddLocker", "{\"lockerConfiguration\":{\"DisplayName\":\"Staff\",\"ClassName\":\"staff\",\"SchemaConfiguration\":" + Schema + "}}");
            // The shared API keeps the adapters and lockers of earlier tests, and the test takes
            // the last one of each list as the one just added.
            var adapter = (await new AdapterClient(_Api.Address).GetAllAdaptersAsync()).Last();
            var locker = (await new LockerClient(_Api.Address).GetLockerConfigurationsAsync()).Last();
            // Only the inbound provision-on-create flag is set here;
            // LinkFormCreatesADisabledLinkWithItsProvisioningFlags checks that it lands inbound
            // and not outbound.
            var view = new LinkViewInformation { Key = Guid.NewGuid(), DisplayName = name, AdapterId = adapter.AdapterId, LockerId = locker.Key, BaselineRepeatLimit = 10, JoinExecutorName = "Elmerio.JoinExecutor.Simple", IsIncomingProvisionOnSourceCreate = true };

            // The redirect is checked inside the helper, so every test built on NewLink also
            // checks that the form goes to the new link's details page.
            var result = (RedirectToRouteResult)await NewController<LinkController>("/Extensibility/Link/ConfigureLinkAddLink").ConfigureLinkAddLink(view);

            Assert.Equal("LinkDetails", result.RouteValues["action"]);
            Assert.Equal(view.Key, result.RouteValues["linkId"]);
            // The link is returned as the API stores it, not as the form sent it.
            return await new LinkClient(_Api.Address).GetLinkInformationAsync(view.Key);
        }

        [Fact]
        public async Task LinkFormCreatesADisabledLinkWithItsProvisioningFlags()
        {
            var link = await NewLink("HR to Staff");

            Assert.Equal("HR to Staff", link.DisplayName);
            // The form sets no enabled flag, and a newly added link is expected to start disabled.
            Assert.False(link.Enabled);
            var provisioning = await new LinkClient(_Api.Address).GetProvisioningInformationAsync(link.Key);
            Assert.True(provisioning.Inbound.ProvisionOnSourceCreate);
            Assert.False(provisioning.Outbound.ProvisionOnSourceCreate);
        }

        [Fact]
        public async Task LinkDetailsShowsTheLinkWithItsAdapterJoinsAndMappings()
        {
            var link = await NewLink("Details");
            // The join is added through the client, so the details page must read it back from the
            // API.
            await new LinkClient(_Api.Address).AddJoinAsync(link.Key, new JoinRemotingInformation(Guid.NewGuid(), "uid", "uid"));

            var model = (LinkDetailViewInformation)((ViewResult)await NewController<LinkController>("/Extensibility/Link/LinkDetails").LinkDetails(link.Key)).Model;

            Assert.Equal("Details", model.LinkViewInformation.DisplayName);
            // AdapterDetails carries the adapter's name, People, as given in NewLink.
            Assert.Equal("People", model.AdapterDetails.Value);
            Assert.Equal("uid", model.LinkViewInformation.Joins.Single().AdapterField.ToString());
            Assert.True(model.LinkViewInformation.IsIncomingProvisionOnSourceCreate);
        }

        [Fact]
        public async Task JoinFormAddsAJoinOfTheChosenFields()
        {
            var link = await NewLink("Joins");
            // The form joins the adapter's mail to the locker's uid, and the saved join must keep
            // that pairing.
            var join = new CreateOrEditJoinViewInformation { LinkId = link.Key, JoinId = Guid.NewGuid(), AdapterId = link.AdapterId, LockerId = link.LockerId, AdapterField = "mail", LockerField = "uid" };

            await NewController<LinkController>("/Extensibility/Link/UpdateJoinResult").UpdateJoinResult(join);

            var saved = (await new LinkClient(_Api.Address).GetJoinsAsync(link.Key)).Single();
            Assert.Equal("mail", saved.AdapterField.ToString());
            Assert.Equal("uid", saved.LockerField.ToString());
        }

        [Fact]
        public async Task DeletingJoinsOrMappingsWithNoneChosenGoesBackToTheLink()
        {
            var link = await NewLink("None chosen");

            // The cast picks the DeleteJoins overload that takes the ticked join ids; null stands
            // for nothing ticked.
            var joins = (RedirectToRouteResult)await NewController<LinkController>("/Extensibility/Link/DeleteJoins").DeleteJoins(link.Key, (IEnumerable<Guid>)null);
            var mappings = (RedirectToRouteResult)await NewController<LinkController>("/Extensibility/Link/DeleteMappings").DeleteMappings(link.Key, null);

            Assert.Equal("LinkDetails", joins.RouteValues["action"]);
            Assert.Equal("LinkDetails", mappings.RouteValues["action"]);
        }

        [Fact]
        public async Task ApplyingASchemaProviderWithNoFieldTickedGoesBackToTheLocker()
        {
            var link = await NewLink("No fields ticked");

            // With no field list, nothing is applied, and the locker keeps exactly the two fields
            // of Schema.
            var result = (RedirectToRouteResult)await NewController<LockerController>("/Extensibility/Locker/LockerApplySchemaProviderResult").LockerApplySchemaProviderResult(link.LockerId, link.AdapterId, null);

            Assert.Equal("LockerDetails", result.RouteValues["action"]);
            Assert.Equal(2, (await new LockerClient(_Api.Address).GetLockerConfigurationAsync(link.LockerId)).SchemaConfiguration.Configurations.Count);
        }

        [Fact]
        public async Task MappingFormAddsAMappingWithItsOperator()
        {
            var link = await NewLink("Mappings");
            // The mapping operator chosen on the form, Modify, must reach the saved mapping.
            var mapping = new CreateOrEditMappingViewInformation { LinkId = link.Key, MappingId = Guid.NewGuid(), AdapterId = link.AdapterId, LockerId = link.LockerId, AdapterField = "mail", LockerField = "mail", MappingOperatorType = MappingOperatorType.Modify };

            await NewController<LinkController>("/Extensibility/Link/UpdateMappingResult").UpdateMappingResult(mapping);

            var saved = (await new LinkClient(_Api.Address).GetMappingsAsync(link.Key)).Single();
            Assert.Equal("mail", saved.LockerField.ToString());
            Assert.Equal(MappingOperatorType.Modify, saved.MappingOperatorType);
        }

        [Fact]
        public async Task NullFilterIsSavedWithoutAValue()
        {
            var link = await NewLink("Filters");
            // A value is typed in, but the IsNull operator takes none, so the saved filter's value
            // is expected to be empty.
            var filter = new CreateOrEditFilterViewInformation { LinkId = link.Key, IsAdd = true, FilterType = FilterViewInformationType.LinkDetailsViewOutgoingFilter, SourcePartition = link.LockerId, SourceField = "mail", OperatorType = FilterOperatorType.IsNull, FilterValue = "typed" };

            await NewController<LinkController>("/Extensibility/Link/LinkFiltersUpdateFilterResult").LinkFiltersUpdateFilterResult(filter);

            // This save is polled for in the same way as the schedule save.
            var saved = await WaitFor(async () => (await new LinkClient(_Api.Address).GetOutgoingFiltersAsync(link.Key)).SingleOrDefault());
            Assert.Equal(FilterOperatorType.IsNull, saved.FilterOperatorType);
            Assert.Equal(string.Empty, saved.FilterValue);
        }

        [Fact]
        public async Task FilterFormSavesBeforeGoingBackToTheLinkAndAFailedSaveShowsTheApiAnswer()
        {
            var link = await NewLink("Filter saves");
            var filter = new CreateOrEditFilterViewInformation { LinkId = link.Key, IsAdd = true, FilterType = FilterViewInformationType.LinkDetailsViewIncomingFilter, FilterId = Guid.NewGuid(), SourcePartition = link.AdapterId, SourceField = "mail", OperatorType = FilterOperatorType.Equal, FilterValue = "jdoe@example.org" };

            // The new filter is read immediately without polling, so this test relies on the
            // action saving before it redirects.
            var added = (RedirectToRouteResult)await NewController<LinkController>("/Extensibility/Link/LinkFiltersUpdateFilterResult").LinkFiltersUpdateFilterResult(filter);

            Assert.Equal("LinkDetails", added.RouteValues["action"]);
            Assert.Equal("jdoe@example.org", (await new LinkClient(_Api.Address).GetIncomingFiltersAsync(link.Key)).Single().FilterValue);

            // An edit of a filter the API no longer has (deleted meanwhile) goes back to the link with the API's answer.
            var gone = new CreateOrEditFilterViewInformation { LinkId = link.Key, IsAdd = false, FilterType = FilterViewInformationType.LinkDetailsViewIncomingFilter, FilterId = Guid.NewGuid(), SourcePartition = link.AdapterId, SourceField = "mail", OperatorType = FilterOperatorType.Equal, FilterValue = "other" };
            // This controller is kept in a variable so its TempData can be read after the call.
            var controller = NewController<LinkController>("/Extensibility/Link/LinkFiltersUpdateFilterResult");

            var edited = (RedirectToRouteResult)await controller.LinkFiltersUpdateFilterResult(gone);

            Assert.Equal("LinkDetails", edited.RouteValues["action"]);
            // The error text is built from the filter kind and the id of the filter that could not
            // be found.
            Assert.Equal("IncomingFilter " + gone.FilterId + " does not exist.", controller.TempData[ElmerioController.ErrorKey]);
        }

        [Fact]
        public async Task ScheduleFormSavesAOnceOffBaselineThatTheEditFormShowsAgain()
        {
            var link = await NewLink("Schedules");
            // A once-off baseline schedule; the Date and Time strings are combined into one
            // RunTime by the save.
            var form = new CreateSynchronizationScheduleViewInformation { LinkId = link.Key, Baseline = true, BaseOccurrenceType = BaseOccurrenceOptions.OnceOff };
            form.OnceOffViewInformation = new OnceOffViewInformation { Date = "2031-03-04", Time = "05:30" };

            // The action is called without await, so its save is then polled for.
            NewController<LinkController>("/Extensibility/Link/CreateOrEditBaselineSynchronizeTiming").CreateOrEditBaselineSynchronizeTiming(form);

            var timing = await WaitFor(async () => (await new LinkClient(_Api.Address).GetBaselineSynchronizeTimingsAsync(link.Key)).SingleOrDefault());
            Assert.Equal(new DateTime(2031, 3, 4, 5, 30, 0), timing.RunOnceTiming.RunTime);
            // Reopening the saved timing by its id gives the edit form. The time comes back with
            // seconds, so 05:30 is shown as 05:30:00.
            var edit = (CreateSynchronizationScheduleViewInformation)((ViewResult)await NewController<LinkController>("/Extensibility/Link/CreateOrEditBaselineSynchronizeTiming").CreateOrEditBaselineSynchronizeTiming(link.Key, true, timing.TimingId, null, null)).Model;
            Assert.True(edit.EditMode);
            Assert.Equal(BaseOccurrenceOptions.OnceOff, edit.BaseOccurrenceType);
            Assert.Equal("05:30:00", edit.OnceOffViewInformation.Time);
        }

        [Fact]
        public async Task BaselineOfAnEnabledLinkRecordsItsRun()
        {
            var link = await NewLink("Runs");

            // The link is enabled before the baseline is run, in this order.
            await NewController<LinkController>("/Extensibility/Link/Enable").Enable(link.Key);
            await NewController<LinkController>("/Extensibility/Link/Baseline").Baseline(link.Key);

            Assert.True((await new LinkClient(_Api.Address).GetLinkInformationAsync(link.Key)).Enabled);
            var statistics = await new LinkStatisticsClient(_Api.Address).GetLinkStatisticsAsync(link.Key);
            // A Completed time on the adapter-to-locker baseline shows the run finished before the
            // statistics were read.
            Assert.NotNull(statistics.AdapterToLockerBaselineRun.Completed);
        }

        [Fact]
        public async Task LockersOperationsBaselineTheTickedLockersLinksAndFailInTheRequestWithNothingTicked()
        {
            var link = await NewLink("Locker baseline");
            await NewController<LinkController>("/Extensibility/Link/Enable").Enable(link.Key);

            // The link is enabled first. Baseline on the ticked locker then runs the baselines of
            // that locker's links.
            await NewController<LockerController>("/Extensibility/Locker/LockerIndexOperations").LockerIndexOperations(new[] { link.LockerId }, "Baseline");

            var statistics = await new LinkStatisticsClient(_Api.Address).GetLinkStatisticsAsync(link.Key);
            Assert.NotNull(statistics.AdapterToLockerBaselineRun.Completed);
            // The failure reaches the request that MVC waits on (as async void it ended the site's process).
            await Assert.ThrowsAsync<ArgumentNullException>(() => NewController<LockerController>("/Extensibility/Locker/LockerIndexOperations").LockerIndexOperations(null, "Clear"));
        }

        [Fact]
        public async Task LastRunPanelOfANewLinkOrOfOneTheServiceDoesNotKnowShowsNoRuns()
        {
            var link = await NewLink("Never run");

            // The panel is checked for a link that has never run and for an id the service does
            // not know at all.
            foreach (var linkId in new[] { link.Key, Guid.NewGuid() })
            {
                // The false argument is passed as is; only the panel's model is read.
                var shown = ((LinkStatisticsLastRunViewInformation)((PartialViewResult)await NewController<LinkController>("/Extensibility/Link/LinkStatisticsLastRun").LinkStatisticsLastRun(linkId, false)).Model).LinkStatistics;
                var runs = new[] { shown.AdapterToLockerBaselineRun, shown.LockerToAdapterBaselineRun, shown.AdapterToLockerChangesRun, shown.LockerToAdapterChangesRun };

                // The panel's view reads each run to keep those that ran (a null one answered 500 until another page's call filled it in).
                Assert.DoesNotContain(runs, run => run.Running || run.Completed.HasValue || run.Errored.HasValue);
            }
        }

        [Fact]
        public async Task TestModeIsSwitchedOnFromTheLinksOperations()
        {
            // Test mode is switched for the whole service, not per link, so no link ids are
            // ticked. The operation names are the button texts the action matches.
            await NewController<LinkController>("/Extensibility/Link/LinkIndexOperations").LinkIndexOperations(new Guid[0], "Enable Test Mode");

            Assert.True(await new LinkClient(_Api.Address).TestModeEnabledAsync());
            // Test mode is switched off again, so tests that follow see the service as it was.
            await NewController<LinkController>("/Extensibility/Link/LinkIndexOperations").LinkIndexOperations(new Guid[0], "Disable Test Mode");
            Assert.False(await new LinkClient(_Api.Address).TestModeEnabledAsync());
        }

        [Fact]
        public async Task DashboardPanelCountsTheLinksWithTheirStatistics()
        {
            var link = await NewLink("Dashboard");
            // The link is enabled through the client, so it should be counted among the enabled
            // links.
            await new LinkClient(_Api.Address).ToggleLinkEnabledAsync(link.Key, true);

            var states = (CurrentLinksStates)((PartialViewResult)await NewController<PlusController>("/Extensibility/Plus/Links").Links(100)).Model;

            Assert.Contains(link.Key, states.EnabledLinks.Keys);
            Assert.Contains(link.Key, states.LinkStatistics.Keys);
        }

        [Fact]
        public async Task LockerFormCreatesALockerThatTheSchemaFormGivesAField()
        {
            // A locker made through the form with no schema; the field added next becomes its only
            // one.
            var view = new LockerViewInformation { Key = Guid.NewGuid(), DisplayName = "Contractors", ClassName = "contractor" };

            await NewController<LockerController>("/Extensibility/Locker/ConfigureLockerAddLocker").ConfigureLockerAddLocker(view);
            var field = new LockerSchemaCreateOrEditFieldViewInformation { LockerId = view.Key, FieldName = "badge", ValidatorFactoryName = "string" };
            await NewController<LockerController>("/Extensibility/Locker/LockerSchemaUpdateFieldResult").LockerSchemaUpdateFieldResult(field);

            var locker = await new LockerClient(_Api.Address).GetLockerConfigurationAsync(view.Key);
            Assert.Equal("Contractors", locker.DisplayName);
            Assert.Equal("badge", locker.SchemaConfiguration.Configurations.Values.Single().FieldName.ToString());
            var types = await new LockerClient(_Api.Address).GetLockerSchemaTypesAsync(view.Key);
            // The locker's schema types map its single field to ValueType.String, following the
            // string validator chosen on the form.
            Assert.Equal(ValueType.String, types.Single().Value);
        }

        [Fact]
        public async Task LockerDetailsShowTheLockerWithItsLinks()
        {
            var link = await NewLink("Locker details");

            // The details model lists the locker's links, which must include the link NewLink just
            // added.
            var model = (LockerDetailViewInformation)((ViewResult)await NewController<LockerController>("/Extensibility/Locker/LockerDetails").LockerDetails(link.LockerId)).Model;

            Assert.Equal("Staff", model.LockerDetails.DisplayName);
            Assert.Contains(model.Links, l => l.Key == link.Key);
        }

        [Fact]
        public async Task PowerShellTaskFormAddsATaskToTheProvisioningChain()
        {
            var link = await NewLink("Provisioning");
            // Guid.Empty as the previous provisioning id, with the incoming direction and the
            // pre-provisioning step, decides where the task sits.
            var form = new PowerShellProvisioningViewInformation
            {
                CoreDetails = new ProvisionDetailsViewInformation { LinkId = link.Key, PreviousProvisionId = Guid.Empty, IsIncoming = true, ProvisioningStep = ProvisioningStep.PreProvisioning, Enabled = true, RunType = ProvisioningTaskRunType.RunOnceOnly, Retries = 2 },
                Script = "Write-Output 1",
            };

            await NewController<PowerShellProvisioningController>("/Extensibility/PowerShellProvisioning/CreateOrEdit").CreateOrEdit(form);

            // true selects the incoming side, and the step matches the form, so the one task
            // listed there is the one just added.
            var task = (await new LinkClient(_Api.Address).GetAllProvisioningTaskInformationAsync(link.Key, true, ProvisioningStep.PreProvisioning)).Single();
            Assert.Equal(ProvisioningTaskRunType.RunOnceOnly, task.RunType);
            Assert.Equal("Write-Output 1", (await new LinkClient(_Api.Address).GetPowerShellProvisioningTaskAsync(link.Key, true, ProvisioningStep.PreProvisioning, task.Key)).Extended.Script);
        }

        [Fact]
        public async Task FieldPriorityOfALockerFieldGoesToTheChosenAdapter()
        {
            var link = await NewLink("Priorities");
            // The same check runs for both ends of the link.
            foreach (var partitionId in new[] { link.LockerId, link.AdapterId })
            {
                // Before any priority is set, the locker and the adapter answer for each field of their schema, the other end of the link unset.
                var fields = (await new LinkClient(_Api.Address).GetPartitionPriorityAsync(partitionId)).FieldPriorities;
                // The fields come back in schema order, uid then mail.
                Assert.Equal(new[] { "uid", "mail" }, fields.Select(f => f.Field.ValueName));
                // For mail, the only unset priority is the other end of the link: the adapter's id
                // when reading the locker, and the locker's id when reading the adapter.
                Assert.Equal(new[] { partitionId == link.LockerId ? link.AdapterId : link.LockerId }, fields[1].UnsetPriorities);
            }

            // Gives the locker's mail field a priority for the adapter.
            await NewController<LockerController>("/Extensibility/Locker/AddToSetPriority").AddToSetPriority(link.LockerId, "mail", link.AdapterId, true);

            var priority = await new LinkClient(_Api.Address).GetPartitionFieldPriorityAsync(link.LockerId, new[] { "mail" });
            // Once set, the adapter moves from the unset list to the set priorities of the
            // locker's mail field.
            Assert.Equal(new[] { link.AdapterId }, priority.Priorities);
            Assert.Empty(priority.UnsetPriorities);
        }

        /// <summary>
        /// Adds a CSV connector over a file with one person and imports it, an adapter over the connector, and a link
        /// from the adapter to a new locker that provisions the locker and maps uid and mail; then runs the link's baseline.
        /// </summary>
        private async Task<LinkRemotingInformation> NewSynchronizedLink(string name)
        {
            // A GUID-named file of one person, so each synchronised link joins exactly one entity.
            var file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".csv");
            File.WriteAllText(file, "uid,mail\njdoe,jdoe@example.org\n");
            // The connector gets the same schema as the adapter and the locker, so uid and mail
            // line up along the whole chain.
            await Call("Connector", "AddCSVConnector", "{\"connectorInformation\":{\"DisplayName\":\"HR\",\"Extended\":{\"Path\":\"" + file + "\",\"Local\":true},\"SchemaConfiguration\":" + Schema + "}}");
            var connectorId = (await new ConnectorClient(_Api.Address).GetAllConnectorsAsync()).Last().ConnectorId;
            // The import runs before the adapter over this connector is added.
            await Call("Connector", "StartImportAll", "{\"id\":\"" + connectorId + "\"}");
            await Call("Adapter", "AddAdapter", "{\"adapterConfiguration\":{\"AdapterName\":\"People\",\"ObjectClass\":\"person\",\"BaseConnectorId\":\"" + connectorId + "\",\"SchemaConfiguration\":" + Schema + "}}");
            await Call("Locker", "AddLocker", "{\"lockerConfiguration\":{\"DisplayName\":\"Staff\",\"ClassName\":\"staff\",\"SchemaConfiguration\":" + Schema + "}}");
            var adapter = (await new AdapterClient(_Api.Address).GetAllAdaptersAsync()).Last();
            var locker = (await new LockerClient(_Api.Address).GetLockerConfigurationsAsync()).Last();
            var view = new LinkViewInformation { Key = Guid.NewGuid(), DisplayName = name, AdapterId = adapter.AdapterId, LockerId = locker.Key, BaselineRepeatLimit = 10, JoinExecutorName = "Elmerio.JoinExecutor.Simple", IsIncomingProvisionOnSourceCreate = true };
            await NewController<LinkController>("/Extensibility/Link/ConfigureLinkAddLink").ConfigureLinkAddLink(view);
            foreach (var field in new[] { "uid", "mail" })
            {
                // Maps both uid and mail with Modify, so the baseline writes both values into the
                // locker.
                await Call("Link", "AddMapping", "{\"linkId\":\"" + view.Key + "\",\"mapping\":{\"AdapterField\":\"" + field + "\",\"LockerField\":\"" + field + "\",\"MappingOperatorType\":\"Modify\"}}");
            }

            // The link is enabled before the baseline, as in BaselineOfAnEnabledLinkRecordsItsRun;
            // the baseline then creates the locker entity and the join.
            await NewController<LinkController>("/Extensibility/Link/Enable").Enable(view.Key);
            await NewController<LinkController>("/Extensibility/Link/Baseline").Baseline(view.Key);
            return await new LinkClient(_Api.Address).GetLinkInformationAsync(view.Key);
        }

        [Fact]
        public async Task JoinPagesRemoveAJoinAndMakeItAgainByHand()
        {
            var link = await NewSynchronizedLink("Manual joins");
            var client = new LinkClient(_Api.Address);
            // The baseline joined the single person, so the link has exactly one connection.
            var connection = (await client.GetAllConnectionsForLinkAsync(link.Key)).Single();

            // Removes the connection by its locker entity id; afterwards no connection is left.
            await NewController<LockerController>("/Extensibility/Locker/DeleteJoins").DeleteJoins(link.Key, new[] { connection.LockerEntityId }, link.LockerId, false);
            Assert.Empty(await client.GetAllConnectionsForLinkAsync(link.Key));
            // Makes the same pair again by hand from the ids of the removed connection.
            await NewController<LockerController>("/Extensibility/Locker/AddManualJoins").AddManualJoins(link.Key, connection.AdapterEntityId, link.AdapterId, connection.LockerEntityId, link.LockerId);

            // The pair made by hand must now be listed among the manual connections.
            var manual = (await client.GetManualConnectionsForLinkAsync(link.Key)).Single();
            Assert.Equal(connection.AdapterEntityId, manual.AdapterEntityId);
            Assert.Equal(connection.LockerEntityId, manual.LockerEntityId);
        }

        [Fact]
        public async Task ManualJoinWithoutALockerEntityJoinsNothing()
        {
            var link = await NewLink("No locker entity");

            // A random adapter entity and an empty locker entity id; nothing is joined, and the
            // action returns without a connection.
            await NewController<LockerController>("/Extensibility/Locker/AddManualJoins").AddManualJoins(link.Key, Guid.NewGuid(), link.AdapterId, Guid.Empty, link.LockerId);

            Assert.Empty(await new LinkClient(_Api.Address).GetAllConnectionsForLinkAsync(link.Key));
        }

        [Fact]
        public async Task LockerEntityIsViewedAndItsValueTracedBackToTheConnector()
        {
            var link = await NewSynchronizedLink("Origins");
            // The synchronised locker holds exactly one entity, the imported person.
            var entity = (await new LockerEntityClient(_Api.Address).SearchEntitiesAsync(link.LockerId, new SearchInformation { Take = 10 })).Entities.Single();

            // The locker's view scope and search context constants are passed as the locker pages
            // pass them.
            var view = (LockerEntityViewInformation)((PartialViewResult)await NewController<LockerController>("/Extensibility/Locker/ViewEntity").ViewEntity(link.LockerId, entity.EntityId, LockerController.LockerViewEntityScopeName, 0, link.LockerId, LockerController.LockerEntitySearchContextKey)).Model;
            var origin = (LockerEntityOriginViewInformation)((PartialViewResult)await NewController<LockerController>("/Extensibility/Locker/EntityOrigin").EntityOrigin(entity.EntityId, link.LockerId, "mail", 0, link.LockerId)).Model;

            Assert.Equal("jdoe@example.org", view.EntityValues["mail"]);
            // The value's origin is traced back in steps: locker value, then adapter value, then
            // the initial connector value.
            var adapterValue = origin.Record.Ancestors.Single();
            Assert.Equal(OriginRecordType.Adapter, adapterValue.RecordType);
            Assert.Equal(link.AdapterId, adapterValue.ValueKey.PartitionId);
            Assert.Equal(OriginRecordType.Connector, adapterValue.Ancestors.Single().RecordType);
            Assert.True(adapterValue.Ancestors.Single().Initial);
        }

        [Fact]
        public void LockerSearchButtonOfAColumnWithQuotesAndMarkupInItsNameKeepsThemInItsId()
        {
            var controller = NewController<LockerController>("/Extensibility/Locker/SearchEntities");
            // Builds the compiled Razor page class of the locker search view directly, so one
            // helper can be rendered without a full request.
            var page = new ASP._Areas_Extensibility_Views_Locker_SearchEntities_cshtml();
            // A view model with mostly empty values; its locker id is Guid.Empty, which ends up in
            // the rendered id.
            var viewData = new ViewDataDictionary<SearchEntitiesViewInformation>(new SearchEntitiesViewInformation(null, null, Guid.Empty, 0, 10, 0, null, "Staff"));
            page.ViewContext = new ViewContext(controller.ControllerContext, new RazorView(controller.ControllerContext, "~/SearchEntities.cshtml", null, false, null), viewData, new TempDataDictionary(), TextWriter.Null);
            page.ViewData = viewData;
            // InitHelpers sets up the page's HTML helpers from the ViewContext and ViewData
            // assigned just above.
            page.InitHelpers();

            // The column name contains a quote and markup.
            var html = page.RenderColumnAddSearchTerm("Nick\"name<b>", "search.png", "one").ToHtmlString();

            // The id is made of the prefix, the given scope, the encoded column name and the
            // locker id. The quote and the angle brackets appear encoded, not dropped.
            Assert.Contains("id=\"addSearchTerms_one_Nick&quot;name&lt;b&gt;00000000-0000-0000-0000-000000000000\"", html);
        }

        [Fact]
        public async Task SavedDateSearchOfALockerIsEditedUnderAnotherCulture()
        {
            // Replaces the mail field of Schema with a started field that has a date validator, so
            // the locker has a date column to search.
            await Call("Locker", "AddLocker", "{\"lockerConfiguration\":{\"DisplayName\":\"Dates\",\"ClassName\":\"staff\",\"SchemaConfiguration\":" + Schema.Replace("\"mail\",\"ValidatorFactoryName\":\"string\"", "\"started\",\"ValidatorFactoryName\":\"date\"") + "}}");
            var lockerId = (await new LockerClient(_Api.Address).GetLockerConfigurationsAsync()).Last().Key;
            // The same controller is used for both saving and editing, because each NewController
            // call gets a new, empty session.
            var controller = NewController<LockerController>("/Extensibility/Locker/EntityColumnSearch");
            var form = (EntityColumnSearchViewInformation)((PartialViewResult)await controller.AddEntityColumnSearch(lockerId, "started")).Model;
            form.OperatorSelections["Value"] = ">=";
            form.DateValue = new DateTime(2021, 3, 5);
            form.IsScripted = true;
            // The three nulls are passed as is; only the form is posted.
            await controller.EntityColumnSearch(null, null, null, form);
            // Reads the saved term ids straight from the controller's session.
            var searchId = new EntitySearchInformationConsumer(() => controller.Session).Get(lockerId).Keys.Single();

            // The date is saved as "05/Mar/2021" in the invariant culture; a Saudi Arabian culture reads dates in its own calendar.
            var culture = CultureInfo.CurrentCulture;
            CultureInfo.CurrentCulture = new CultureInfo("ar-SA");
            EntityColumnSearchViewInformation edit;
            try
            {
                edit = (EntityColumnSearchViewInformation)((PartialViewResult)await controller.UpdateEntityColumnSearch(lockerId, searchId, null)).Model;
            }
            finally
            {
                CultureInfo.CurrentCulture = culture;
            }

            Assert.True(edit.EditMode);
            // The date must come back unchanged under the other culture, as in the connector
            // version of this test.
            Assert.Equal(new DateTime(2021, 3, 5), edit.DateValue);
        }

        [Fact]
        public async Task LinkAndLockerImagesAreServedAsPng()
        {
            var link = await NewLink("Images");

            var linkImage = (FileStreamResult)await NewController<LinkController>("/Extensibility/Link/LinkImage").LinkImage(link.Key);
            var lockerImage = (FileStreamResult)await NewController<LockerController>("/Extensibility/Locker/LockerImage").LockerImage(link.LockerId);

            foreach (var image in new[] { linkImage, lockerImage })
            {
                // Reads only the first four bytes of each stream and compares them with the header
                // the assertion lists.
                var header = new byte[4];
                image.FileStream.Read(header, 0, 4);
                Assert.Equal(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' }, header);
                Assert.Equal("image/png", image.ContentType);
            }
        }

        /// <summary>Renames the adapter's mail field to email with a rename transformation.</summary>
        private Task RenameAdapterMail(Guid adapterId)
        {
            // Guid.Empty as the previous transformation makes the rename the adapter's first
            // transformation, so mail no longer exists on the adapter side.
            return Call("Adapter", "AddRenameTransformation", "{\"adapterId\":\"" + adapterId + "\",\"previousTransformation\":\"" + Guid.Empty + "\",\"transformationInformation\":{\"Extended\":{\"ColumnMappings\":[{\"SourceColumn\":\"mail\",\"TargetColumn\":\"email\"}]}}}");
        }

        [Fact]
        public async Task MappingToAFieldRemovedFromTheLockerIsShownInvalid()
        {
            // Maps both fields, so the test can show that only the mapping to the removed field is
            // marked invalid.
            var link = await NewLink("Invalid mappings");
            foreach (var field in new[] { "uid", "mail" })
            {
                await Call("Link", "AddMapping", "{\"linkId\":\"" + link.Key + "\",\"mapping\":{\"AdapterField\":\"" + field + "\",\"LockerField\":\"" + field + "\",\"MappingOperatorType\":\"Modify\"}}");
            }

            // Deletes the locker's mail field by its fixed id in Schema.
            await NewController<LockerController>("/Extensibility/Locker/DeleteLockerSchemaRow").DeleteLockerSchemaRow(link.LockerId, new Guid("22222222-2222-2222-2222-222222222222"));

            var model = (LinkMappingViewInformation)((PartialViewResult)await NewController<LinkController>("/Extensibility/Link/LinkMapping").LinkMapping(link.Key)).Model;
            // Only the mapping to mail is invalid; the uid mapping stays valid.
            Assert.Equal(new[] { model.Mappings.Single(mapping => mapping.LockerField.ToString() == "mail").Key }, model.InvalidMappings);
        }

        [Fact]
        public async Task JoinOnAnAdapterFieldRenamedAwayIsShownInvalid()
        {
            var link = await NewLink("Invalid joins");
            // The mail join is kept in a variable so its key can be compared; the uid join is the
            // control that stays valid.
            var mail = new JoinRemotingInformation(Guid.NewGuid(), "mail", "mail");
            await new LinkClient(_Api.Address).AddJoinAsync(link.Key, new JoinRemotingInformation(Guid.NewGuid(), "uid", "uid"));
            await new LinkClient(_Api.Address).AddJoinAsync(link.Key, mail);

            // After the rename, the adapter has no mail field, so only the mail join should be
            // invalid.
            await RenameAdapterMail(link.AdapterId);

            var model = (LinkJoinViewInformation)((PartialViewResult)await NewController<LinkController>("/Extensibility/Link/LinkJoin").LinkJoin(link.Key)).Model;
            Assert.Equal(new[] { mail.Key }, model.InvalidJoins);
        }

        [Fact]
        public async Task IncomingFilterOnAnAdapterFieldRenamedAwayIsShownInvalid()
        {
            var link = await NewLink("Invalid filters");
            // The incoming filter is on the adapter's mail field, which the rename removes.
            var filter = new FilterRemotingInformation(Guid.NewGuid(), "mail", FilterOperatorType.IsNull, null);
            await new LinkClient(_Api.Address).AddIncomingFilterAsync(link.Key, filter);
            // An outgoing filter on mail is added too, but only the incoming filters page is read.
            await new LinkClient(_Api.Address).AddOutgoingFilterAsync(link.Key, new FilterRemotingInformation(Guid.NewGuid(), "mail", FilterOperatorType.IsNull, null));

            await RenameAdapterMail(link.AdapterId);

            var model = (FiltersViewInformation)((PartialViewResult)await NewController<LinkController>("/Extensibility/Link/LinkIncomingFilter").LinkIncomingFilter(link.Key)).Model;
            // Only the incoming filter on the renamed field is listed as invalid.
            Assert.Equal(new[] { filter.Key }, model.InvalidFilters);
        }

        /// <summary>
        /// Reads up to 50 times, waiting 100 ms after each null, which is about five seconds. One
        /// last read follows, and its result, null or not, goes to the caller. For example, a value
        /// that appears on the third read is returned after about 200 ms.
        /// </summary>
        private static async Task<T> WaitFor<T>(Func<Task<T>> read)
            where T : class
        {
            // The schedule form saves through an async void callback; its remote call completes shortly after.
            for (var attempt = 0; attempt < 50; attempt++)
            {
                var value = await read();
                if (value != null)
                {
                    return value;
                }

                await Task.Delay(100);
            }

            return await read();
        }
    }

    /// <summary>
    /// The schedule form adapters of the framework's schedule screens.
    /// </summary>
    public class ScheduleAdapterTests
    {
        [Fact]
        public void WeeklyFormWithExpiryRoundTripsThroughTheApiSchedule()
        {
            // A weekly form with an expiry date is turned into an API schedule and then back into
            // a form.
            var form = new CreateScheduleViewInformation { BaseOccurrenceType = BaseOccurrenceOptions.WeeklyOnDayAtTimeFromDate };
            form.WeeklyOnDayAtTimeFromDateViewInformation = new WeeklyOnDayAtTimeFromDateViewInformation { DayOfWeek = DayOfWeek.Tuesday, Time = "06:15", NumberOfWeeks = "2", StartFromDate = "2030-01-01" };
            form.ExpiryTimingViewInformation = new ExpiryTimingViewInformation { Selected = true, ExpiryDate = "2030-12-31", ExpiryTime = "23:00" };

            // The form adapter builds the timing, and the schedule adapter turns that into the
            // API's schedule type.
            var schedule = new ScheduleTimingInformationTwoWayAdapter().Transform(new CreateScheduleViewTwoWayAdapter<CreateScheduleViewInformation>().Transform(form));
            // The reverse direction starts from the API schedule, to show that the form's choices
            // survive both steps.
            var again = new CreateScheduleViewTwoWayAdapter<CreateScheduleViewInformation>().Transform(schedule);

            Assert.Equal(DayOfWeek.Tuesday, schedule.WeeklyTiming.DayOfWeek);
            // The form's NumberOfWeeks text, 2, becomes the number 2.
            Assert.Equal(2, schedule.WeeklyTiming.NumberOfWeeks);
            // The expiry date and time strings are combined into one DateTime, 23:00 on the expiry
            // date.
            Assert.Equal(new DateTime(2030, 12, 31, 23, 0, 0), schedule.Expiry);
            Assert.Equal(BaseOccurrenceOptions.WeeklyOnDayAtTimeFromDate, again.BaseOccurrenceType);
            Assert.True(again.ExpiryTimingViewInformation.Selected);
        }
    }
}

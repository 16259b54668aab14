/*
 * Drives the connector pages of the Connect web UI. Each test gets a ConnectorController or
 * CSVConnectorController from the shared fixture and calls its actions as the browser's posts
 * would. It then checks the returned results and view models, or reads the stored connector back
 * through ConnectorClient. Connectors are created straight through the API client when creation is
 * not what a test is about, and through the CSV form when it is. Tests that need a real file write
 * a temporary CSV under a fresh name and delete it in a finally block, so a failing assertion
 * leaves nothing behind. One test exercises MVC model validation alone, with neither a controller
 * nor the API.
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
    using ZenmeDor.Web;

    /// <summary>
    /// The connector jobs of the Connect web UI through ConnectorController, CSVConnectorController and the API clients against the stand-in.
    /// </summary>
    [Collection("IdentityBrokerApi")]
    public class ConnectorTests
    {
        /// <summary>
        /// The collection fixture; it supplies the API address and builds controllers bound to it.
        /// </summary>
        private readonly IdentityBrokerApiFixture _Api;

        public ConnectorTests(IdentityBrokerApiFixture api)
        {
            _Api = api;
        }

        /// <summary>
        /// Each call gives a fresh controller, as a new request would. Callers pass the controller
        /// name without its Controller suffix.
        /// </summary>
        private T New<T>(string controllerName) where T : ElmerioController, new()
        {
            return _Api.Controller<T>(controllerName);
        }

        /// <summary>
        /// Adds a CSV connector with only a display name and no file path, for tests that need just
        /// some connector.
        /// </summary>
        private Task<Guid> AddConnector(string name)
        {
            return new ConnectorClient(_Api.Address).AddCSVConnectorAsync(new CSVConnectorApiInformation { DisplayName = name });
        }

        [Fact]
        public async Task ConnectorFunctionsDisableTheChosenConnectorsOnly()
        {
            var connectors = New<ConnectorController>("Connector");
            var first = await AddConnector("Bulk one");
            var second = await AddConnector("Bulk two");
            var untouched = await AddConnector("Bulk three");

            // Only the first two ids are posted to the bulk Disable. The third, made in the same
            // test, shows whether anything beyond the chosen ids was touched.
            await connectors.ConnectorFunctions(new[] { first, second }, "Disable", null);
            var list = (ConnectorsModel)((PartialViewResult)await connectors.Connectors(null)).Model;

            // Each connector is picked by id with Single, so connectors left by other tests do not
            // matter.
            Assert.False(list.ConnectorViewInformations.Single(c => c.Id == first).Enabled);
            Assert.False(list.ConnectorViewInformations.Single(c => c.Id == second).Enabled);
            Assert.True(list.ConnectorViewInformations.Single(c => c.Id == untouched).Enabled);
        }

        [Fact]
        public async Task CsvConnectorIsCreatedThroughItsFormAndCopied()
        {
            var csv = New<CSVConnectorController>("CSVConnector");
            var form = new CSVConnectorViewInformation
            {
                Local = true,
                FilePath = "/tmp/people.csv",
                ConnectorDetails = new ConnectorDetailsViewInformation { DisplayName = "People file", DeletionThreshold = 25, Comment = "nightly" }
            };

            // A valid form post redirects to ConnectorDetails, with the new connector's id as the
            // connectorId route value.
            var created = (RedirectToRouteResult)await csv.CreateOrEdit(form);
            var connectorId = (Guid)created.RouteValues["connectorId"];
            var client = new ConnectorClient(_Api.Address);
            var stored = await client.GetCSVConnectorAsync(connectorId);

            Assert.Equal("ConnectorDetails", created.RouteValues["action"]);
            Assert.Equal("/tmp/people.csv", stored.Extended.Path);
            // The form's DeletionThreshold of 25 is stored as 0.25, so the whole percent is
            // divided by 100. The double is compared to 3 decimal places.
            Assert.Equal(0.25, stored.DeletionThreshold, 3);
            // The form's Comment becomes the connector comment, read back as a collection holding
            // one string.
            Assert.Equal("nightly", (await client.GetConnectorCommentAsync(connectorId)).Single());

            var connectors = New<ConnectorController>("Connector");
            await connectors.CopyConnector(new CopyConnectorViewInformation { Id = connectorId, Name = "People file copy" });
            var list = (ConnectorsModel)((PartialViewResult)await connectors.Connectors(null)).Model;
            // The copy is identified by its new name, the CSV connector type name, and an id
            // different from the source.
            Assert.Contains(list.ConnectorViewInformations, c => c.DisplayName == "People file copy" && c.Type == "Elmerio.Connectors.CSV" && c.Id != connectorId);
        }

        [Fact]
        public async Task RemoteCsvConnectorKeepsItsFtpAgentWhenCreatedAndEdited()
        {
            // The FTP agent stands for the remote source. Local is left unset on this form, and
            // the agent is chosen by AgentId.
            var agentId = await new AgentClient(_Api.Address).AddFtpAgentAsync(new FtpAgentApiInformation { DisplayName = "Remote staff drop" });
            var form = new CSVConnectorViewInformation { FilePath = "/hr/staff.csv", AgentId = agentId, ConnectorDetails = new ConnectorDetailsViewInformation { DisplayName = "Remote staff" } };

            // The created id is written back into the form's details, so the later Edit and
            // Display calls name the same connector.
            form.ConnectorDetails.ConnectorId = (Guid)((RedirectToRouteResult)await New<CSVConnectorController>("CSVConnector").CreateOrEdit(form)).RouteValues["connectorId"];
            // Edit loads the stored connector into a form, which is posted back unchanged. Each
            // step uses a fresh controller, as separate requests would.
            var edit = (CSVConnectorViewInformation)((ViewResult)await New<CSVConnectorController>("CSVConnector").Edit(new EditConnectorInformation { Id = form.ConnectorDetails.ConnectorId })).Model;
            await New<CSVConnectorController>("CSVConnector").CreateOrEdit(edit);
            var shown = (CSVConnectorViewInformation)(await New<CSVConnectorController>("CSVConnector").Display(new DisplayConnectorInformation { ConnectorId = form.ConnectorDetails.ConnectorId })).Model;

            // The agent must survive both the create post and the round trip through Edit.
            Assert.Equal(agentId, shown.AgentId);
        }

        [Fact]
        public async Task SchemaRowIsAddedSchemaProviderAppliesOnlyTheChosenFieldsAndAnAppliedFieldIsEditedIntoTheKey()
        {
            var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".csv");
            // The header gives the fields Id, Name and Mail that the CsvHeader provider is asked
            // about.
            File.WriteAllText(path, "Id,Name,Mail\n1,Ada,ada@example.org\n");
            try
            {
                var client = new ConnectorClient(_Api.Address);
                var connectorId = await client.AddCSVConnectorAsync(new CSVConnectorApiInformation { DisplayName = "Schema file", Extended = new CSVConnectorExtendedInformation { Local = true, Path = path } });
                var connectors = New<ConnectorController>("Connector");
                var rowId = Guid.NewGuid();

                // Adds a schema row for Id by hand, as a key field with the guid validator, under
                // a fresh row key. This sets up an overlap with the provider's fields.
                await connectors.CoreEntitySchemaValidator(new SchemaFieldDefinitionInformation { ConnectorId = connectorId, SchemaKey = rowId, FieldName = "Id", ValidatorName = "guid", Key = true });
                // Asks only for the merge result. With Id already in the schema, Id is expected as
                // intersecting and Name and Mail as new.
                var merge = (SchemaProviderApplicationViewInformation)((PartialViewResult)await connectors.ApplySchemaProviderResult(new SchemaProviderApplicationViewInformation { ConnectorId = connectorId, ProviderName = "CsvHeader" })).Model;
                // Applies Mail alone of the new fields, so Name must not reach the schema.
                await connectors.ApplySchemaProvider(new SchemaProviderApplicationViewInformation { ConnectorId = connectorId, ProviderName = "CsvHeader", AppliedFields = new[] { "Mail" } });
                var schema = (ConnectorEntitySchemaViewInformation)((PartialViewResult)await connectors.ConnectorSchema(connectorId)).Model;
                // The Mail row is opened for editing by its row id; the cast expects a max-length
                // field form for it.
                var form = (MaxLengthSchemaFieldDefinitionInformation)((ViewResult)await connectors.UpdateConnectorSchemaRow(connectorId, schema.Rows.Single(row => row.FieldName.ToString() == "Mail").Id)).Model;
                // ConnectorId and Key are set as a user's post would set them. Key turns Mail into
                // a key field.
                form.ConnectorId = connectorId;
                form.Key = true;
                await connectors.MaxLengthEntitySchemaValidator(form);
                var edited = ((ConnectorEntitySchemaViewInformation)((PartialViewResult)await connectors.ConnectorSchema(connectorId)).Model).Rows.Single(row => row.FieldName.ToString() == "Mail");

                // Names are ordered before comparing, so the check does not depend on the order of
                // the rows.
                Assert.Equal(new[] { "Mail", "Name" }, merge.MergedConnectorConfiguration.NewRows.Select(row => row.FieldName.ToString()).OrderBy(name => name));
                Assert.Equal("Id", merge.MergedConnectorConfiguration.IntersectingRows.Single().FieldName.ToString());
                // Id and Mail are present and Name is absent, so only the chosen field was
                // applied.
                Assert.Equal(new[] { "Id", "Mail" }, schema.Rows.Select(row => row.FieldName.ToString()).OrderBy(name => name));
                Assert.True(schema.HasProviders);
                Assert.True(edited.Key);
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void RangeBoundOutOfItsTypeOrLeftEmptyIsAFieldError()
        {
            // 3000000000 is above Int32.MaxValue (2147483647), and the test expects it out of
            // range for an Integer field. The maximum is enabled but left empty.
            var form = new RangedSchemaFieldDefinitionInformation { InnerValueType = ZenmeDor.ValueType.Integer, EnableMinValueFlag = true, MinValue = "3000000000", EnableMaxValueFlag = true };
            // The metadata is for the whole form object, so only validators that apply to the
            // object run, and each error names the member at fault.
            var metadata = ModelMetadataProviders.Current.GetMetadataForType(() => form, form.GetType());

            // Validate gets null as container because the form is the top-level model.
            var errors = ModelValidatorProviders.Providers.GetValidators(metadata, new ControllerContext()).SelectMany(validator => validator.Validate(null));

            // Exactly one error per bound is expected, MinValue before MaxValue; the order is part
            // of the check.
            Assert.Equal(new[] { "MinValue", "MaxValue" }, errors.Select(error => error.MemberName));
        }

        [Fact]
        public async Task UnknownSchemaProviderShowsTheServiceError()
        {
            // This connector is created without a file path, unlike the connector in the schema
            // test above.
            var connectorId = await AddConnector("No provider");
            var connectors = New<ConnectorController>("Connector");

            // A failing provider does not throw to the caller. The action answers a partial view
            // named IncorrectlyCalculatedSchemaProviderResult, whose model is the error text.
            var result = (PartialViewResult)await connectors.ApplySchemaProviderResult(new SchemaProviderApplicationViewInformation { ConnectorId = connectorId, ProviderName = "CsvHeader" });

            Assert.Equal("IncorrectlyCalculatedSchemaProviderResult", result.ViewName);
            // The error text must name the provider that failed.
            Assert.Contains("CsvHeader", (string)result.Model);
        }

        [Fact]
        public async Task PollingScheduleIsSavedFromTheFormAndToggled()
        {
            var connectorId = await AddConnector("Scheduled");
            var connectors = New<ConnectorController>("Connector");
            var form = new CreateConnectorScheduleViewInformation
            {
                ConnectorId = connectorId,
                TimingType = ConnectorTimingType.Polling,
                BaseOccurrenceType = BaseOccurrenceOptions.TimeSpanSchedule,
                RecurringTimeSpanViewInformation = new RecurringTimeSpanViewInformation { RecurringTimeSpan = "00:30:00", StartFromDate = "2026-12-14", StartFromTime = "06:00" }
            };

            // An error in a part the schedule does not use does not stop it.
            connectors.ModelState.AddModelError("OnceOffViewInformation.Date", "required");
            // The redirect asserted below shows the save went through despite the model error
            // added above.
            var saved = await connectors.CreateOrEditPollingTiming(form);
            // Exactly one polling timing exists for this connector, and its TimingId is what the
            // toggle needs.
            var timing = (await new ConnectorClient(_Api.Address).GetConnectorPollingTimingsAsync(connectorId)).Single();
            await connectors.TogglePollingTimingEnabled(connectorId, timing.TimingId, false);
            var shown = (ConnectorTimingViewInformation)((PartialViewResult)await connectors.DisplayPollingTimings(connectorId)).Model;

            Assert.IsType<RedirectToRouteResult>(saved);
            // The 00:30:00 time span is stored as ticks: 30 minutes is 30 × 60 × 10,000,000 =
            // 18,000,000,000.
            Assert.Equal(TimeSpan.FromMinutes(30).Ticks, timing.RecurringTimespanTiming.IncrementTicks);
            // The separate date and time strings combine into one DateTime. DateTime equality
            // compares ticks and ignores Kind.
            Assert.Equal(new DateTime(2026, 12, 14, 6, 0, 0), timing.RecurringTimespanTiming.StartFrom);
            // The toggle's false shows in the displayed timing as TimingState false.
            Assert.False(shown.Timings.Single().TimingInformation.TimingState);
        }

        [Fact]
        public async Task FullImportAndClearShowInTheJobsAndTheStatistics()
        {
            var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".csv");
            // Two data rows under a header, so a full import is expected to count 2 entities.
            File.WriteAllText(path, "Id,Name\n1,Ada\n2,Bob\n");
            try
            {
                var connectorId = await new ConnectorClient(_Api.Address).AddCSVConnectorAsync(new CSVConnectorApiInformation { DisplayName = "Imported", Extended = new CSVConnectorExtendedInformation { Local = true, Path = path } });
                var connectors = New<ConnectorController>("Connector");

                await connectors.ExecuteFullImport(connectorId);
                var job = (StatisticsJobViewInformationBase)((PartialViewResult)await connectors.ImportAllJob(connectorId)).Model;
                var jobs = (ConnectorStatisticsViewInformation)((PartialViewResult)await connectors.ConnectorJobs(connectorId)).Model;
                var statistics = (ConnectorStatisticsOperationInformation)((PartialViewResult)await connectors.ConnectorStatistics(connectorId)).Model;
                await connectors.ExecuteClearConnector(connectorId);
                var cleared = (ConnectorStatisticsOperationInformation)((PartialViewResult)await connectors.ConnectorStatistics(connectorId)).Model;

                // LastRunStarted gains a value only through a run, which here is the full import
                // just executed.
                Assert.True(job.LastRunStarted.HasValue);
                Assert.False(jobs.ConnectorSupportsPolling);
                Assert.Equal(2, statistics.EntityCount);
                // After the clear the count is 0, though the file still holds its two rows.
                Assert.Equal(0, cleared.EntityCount);
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}

/*
 * Drives the entity search and entity view actions of the connector and adapter pages in process,
 * reading results back as the JSON grid data the EntityData action returns. Each test imports a
 * three-row CSV file into a new CSV connector through ImportedConnector before any search, because
 * every search reads those imported entities. NewAdapter then builds an adapter over that
 * connector for the adapter tests. Every controller comes from New with a fake request whose
 * session is the test instance's one in-memory Session, so a search term or hidden column saved by
 * one action call is read by the next. The constructor writes the file and Dispose deletes it.
 */
namespace Security.Tests.ConnectWeb.IdentityBroker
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
    using Elmerio.Connect.Web;
    using Elmerio.Connect.Web.Client;
    using Elmerio.Product.IdentityBroker;
    using Newtonsoft.Json.Linq;
    using Xunit;
    using ZenmeDor.Web;

    /// <summary>
    /// The entity search and view jobs of the adapter and connector pages (IdentityBrokerEntitySearchController)
    /// through AdapterController, ConnectorController and the API clients against the stand-in, on the entities
    /// a CSV connector imports from its file.
    /// </summary>
    [Collection("IdentityBrokerApi")]
    public sealed class EntitySearchTests : IDisposable
    {
        /// <summary>
        /// Every search, data and view call passes this same context key, so a term saved by one
        /// call is found by the others.
        /// </summary>
        private const string All = IdentityBrokerEntitySearchController.StandardEntitySearchContextKey;

        /// <summary>
        /// The shared collection fixture; its Address is the base URL that the API clients and the
        /// controllers are pointed at.
        /// </summary>
        private readonly IdentityBrokerApiFixture _Api;

        /// <summary>
        /// A fresh GUID-named file for each test instance, so no test reads rows written for
        /// another test.
        /// </summary>
        private readonly string _Path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".csv");

        /// <summary>
        /// The session of the user, which keeps the search terms and hidden columns between requests.
        /// </summary>
        private readonly Session _Session = new Session();

        public EntitySearchTests(IdentityBrokerApiFixture api)
        {
            _Api = api;
            // The header matches the three fields ImportedConnector applies. Ada's Notes are 150
            // characters long, enough to be rendered as long text. Alan's Notes are short, and
            // Grace's Notes are empty.
            File.WriteAllText(_Path, "Id,Name,Notes\n1,Ada Byron," + new string('n', 150) + "\n2,Alan Kay,short\n3,Grace Hopper,\n");
        }

        public void Dispose()
        {
            // xUnit calls Dispose after each test, so each temp file lives only as long as its
            // test.
            File.Delete(_Path);
        }

        private T New<T>(string controllerName) where T : ElmerioController, new()
        {
            // The response writes to TextWriter.Null, so anything an action renders is discarded
            // and only the returned result objects are checked.
            var context = new HttpContext(new HttpRequest(string.Empty, "http://127.0.0.1/" + controllerName, string.Empty), new HttpResponse(TextWriter.Null));
            var routeData = new RouteData();
            routeData.Values["controller"] = controllerName;
            // The action route value is always SearchEntities, whichever action the test then
            // calls directly.
            routeData.Values["action"] = "SearchEntities";
            var controller = new T();
            // WithSession makes the request's Session the shared _Session. Every controller built
            // in one test, connector or adapter, therefore sees the same saved search terms and
            // column choices.
            controller.ControllerContext = new ControllerContext(new RequestContext(new WithSession(context, _Session), routeData), controller);
            controller.TempData = new TempDataDictionary();
            controller.Initialize();
            // The API address is set again on every New call, so controllers made at any point of
            // a test talk to the fixture's server.
            IdentityBrokerApiFixture.SetApiAddress(_Api.Address);
            return controller;
        }

        /// <summary>
        /// A CSV connector on the test's file, its schema taken from the file's header, imported through the connector page.
        /// </summary>
        private async Task<Guid> ImportedConnector(ConnectorController connectors)
        {
            // Local and Path point the new connector at this test's temp file.
            var connectorId = await new ConnectorClient(_Api.Address).AddCSVConnectorAsync(new CSVConnectorApiInformation { DisplayName = "People file", Extended = new CSVConnectorExtendedInformation { Local = true, Path = _Path } });
            // Applies the CsvHeader provider with all three header fields before the full import,
            // so the connector's schema has Id, Name and Notes when the rows are read.
            await connectors.ApplySchemaProvider(new SchemaProviderApplicationViewInformation { ConnectorId = connectorId, ProviderName = "CsvHeader", AppliedFields = new[] { "Id", "Name", "Notes" } });
            // Imports the file's three rows; every later search and view in the test reads these
            // entities.
            await connectors.ExecuteFullImport(connectorId);
            return connectorId;
        }

        /// <summary>
        /// An adapter over the connector, made through the adapter pages.
        /// </summary>
        private static async Task<Guid> NewAdapter(AdapterController adapters, Guid connectorId)
        {
            // The shared API keeps adapters from earlier tests, so a GUID suffix keeps each
            // adapter's container name and object class distinct.
            var unique = Guid.NewGuid().ToString("N");
            var form = new AdapterViewInformation { AdapterId = Guid.NewGuid(), AdapterName = "People", ContainerName = "people" + unique, ObjectClass = "person" + unique, BaseConnectorId = connectorId };
            // ConfigureAdapter answers with the distinguished-name step, whose model is filled in
            // and posted back.
            var setDn = (AdapterViewInformation)((ViewResult)await adapters.ConfigureAdapter(form)).Model;
            // With this template, each entity's distinguished name starts with its Name value, for
            // example cn=Ada Byron.
            setDn.Template = "cn=[Name]";
            // The new adapter's id is taken from the redirect's id route value rather than from
            // the form.
            return (Guid)((RedirectToRouteResult)await adapters.ConfigureAdapterSetDN(setDn)).RouteValues["id"];
        }

        private static async Task<JObject> Data(IdentityBrokerEntitySearchController controller, Guid partitionId)
        {
            // EntityData returns the grid JSON as a string; it holds aaData rows and an
            // iTotalRecords count.
            return JObject.Parse(await controller.EntityData(partitionId, All, false));
        }

        private static string[] Names(JObject data)
        {
            // Takes the third cell of each row, where the connector grid puts Name, and sorts the
            // values so assertions do not depend on row order.
            return data["aaData"].Select(row => (string)row[2]).OrderBy(name => name).ToArray();
        }

        [Fact]
        public async Task ColumnSearchIsAddedUpdatedAndRemoved()
        {
            var connectors = New<ConnectorController>("Connector");
            var connectorId = await ImportedConnector(connectors);

            // Opens the add-search form for the Name column; the returned model is filled in and
            // posted back like a browser would.
            var form = (EntityColumnSearchViewInformation)((PartialViewResult)await connectors.AddEntityColumnSearch(connectorId, "Name", All)).Model;
            form.OperatorSelections["Value"] = "StartsWith";
            form.Value = "A";
            // Posting saves the term in the session and redirects back to the search page. The
            // next data call is then filtered: StartsWith A keeps Ada Byron and Alan Kay and drops
            // Grace Hopper.
            var posted = (RedirectToRouteResult)await connectors.EntityColumnSearch(form);
            var added = await Data(connectors, connectorId);
            // Exactly one term has been saved, so its id is the single key of the rendered search
            // terms.
            var searchId = SearchIds(connectors, connectorId).Single();
            // Loading the saved term for editing refills the form. The term is captured before it
            // is changed, to prove the saved operator and value come back.
            var edit = (EntityColumnSearchViewInformation)((PartialViewResult)await connectors.UpdateEntityColumnSearch(connectorId, searchId, All)).Model;
            var editedTerm = edit.OperatorSelections["Value"] + " " + edit.Value;
            edit.OperatorSelections["Value"] = "EndsWith";
            edit.Value = "Kay";
            // Reposting the edited form replaces the same term instead of adding a second one, so
            // EndsWith Kay leaves only Alan Kay.
            await connectors.EntityColumnSearch(edit);
            var updated = await Data(connectors, connectorId);
            // After the term is removed, the data call is unfiltered again and counts all three
            // rows.
            connectors.SubmitRemoveEntityColumnSearch(connectorId, searchId);
            var removed = await Data(connectors, connectorId);

            Assert.Equal("SearchEntities", posted.RouteValues["action"]);
            Assert.Equal(new[] { "Ada Byron", "Alan Kay" }, Names(added));
            Assert.True(edit.EditMode);
            Assert.Equal("StartsWith A", editedTerm);
            Assert.Equal(new[] { "Alan Kay" }, Names(updated));
            Assert.Equal(3, (int)removed["iTotalRecords"]);
        }

        [Fact]
        public async Task SavedDateSearchIsEditedUnderAnotherCulture()
        {
            var connectors = New<ConnectorController>("Connector");
            var connectorId = await ImportedConnector(connectors);
            // Adds a date-typed Started field to the connector's schema. No imported row has a
            // value in it; only the saved term is checked.
            await new ConnectorClient(_Api.Address).AddConnectorSchemaRowAsync(connectorId, new EntitySchemaFieldDefinitionConfiguration("Started", false, false, false, "date"));
            var form = (EntityColumnSearchViewInformation)((PartialViewResult)await connectors.AddEntityColumnSearch(connectorId, "Started", All)).Model;
            form.OperatorSelections["Value"] = ">=";
            form.DateValue = new DateTime(2021, 3, 5);
            form.IsScripted = true;
            await connectors.EntityColumnSearch(form);

            // The date is saved as "05/Mar/2021" in the invariant culture; a Saudi Arabian culture reads dates in its own calendar.
            var culture = CultureInfo.CurrentCulture;
            // The culture is switched only around the edit call and is restored in finally, so an
            // assertion failure cannot leave other tests running in this culture.
            CultureInfo.CurrentCulture = new CultureInfo("ar-SA");
            EntityColumnSearchViewInformation edit;
            try
            {
                edit = (EntityColumnSearchViewInformation)((PartialViewResult)await connectors.UpdateEntityColumnSearch(connectorId, SearchIds(connectors, connectorId).Single(), All)).Model;
            }
            finally
            {
                CultureInfo.CurrentCulture = culture;
            }

            // The edit form must show the same date that was saved, even though it is read back
            // under a culture with a different calendar.
            Assert.Equal(new DateTime(2021, 3, 5), edit.DateValue);
        }

        [Fact]
        public async Task HiddenColumnIsShownAgain()
        {
            var connectors = New<ConnectorController>("Connector");
            var connectorId = await ImportedConnector(connectors);

            // Each toggle flips one column's visibility in the session; two toggles of Notes leave
            // it visible again.
            connectors.ToggleEntitySearchColumn(connectorId, "Notes");
            // The nulls leave paging and sorting unset, so the view model reflects only the
            // session's column choices.
            var hidden = (SearchEntitiesViewInformation)((ViewResult)await connectors.SearchEntities(connectorId, null, null, null, null, All)).Model;
            connectors.ToggleEntitySearchColumn(connectorId, "Notes");
            var shown = (SearchEntitiesViewInformation)((ViewResult)await connectors.SearchEntities(connectorId, null, null, null, null, All)).Model;

            Assert.Equal(new[] { "Notes" }, hidden.HiddenSchemaItems);
            Assert.False(hidden.FieldVisibility["Notes"]);
            Assert.Empty(shown.HiddenSchemaItems);
        }

        [Fact]
        public async Task EntityIsViewedWithItsValuesAndLongText()
        {
            var connectors = New<ConnectorController>("Connector");
            var connectorId = await ImportedConnector(connectors);
            // Finds Ada's row by its Name cell and takes its first cell, the entity id as a
            // string.
            var ada = (string)(await Data(connectors, connectorId))["aaData"].Single(row => (string)row[2] == "Ada Byron")[0];

            var view = (EntityViewInformation)((PartialViewResult)await connectors.ViewEntity(connectorId, Guid.Parse(ada), All, 0, connectorId)).Model;
            // LongTextView receives the same 150-character text the Notes link passes to
            // DisplayLongText, and should hand it to its partial unchanged.
            var longText = (PartialViewResult)connectors.LongTextView(new string('n', 150));

            Assert.Equal(Guid.Parse(ada), view.EntityId);
            Assert.Equal("Ada Byron", view.EntityDisplayValues["Name"]);
            // The long Notes value is shown as a javascript link that carries the full text,
            // rather than as the text itself.
            Assert.Contains("javascript:DisplayLongText('" + new string('n', 150) + "')", view.EntityDisplayValues["Notes"]);
            Assert.Equal("LongTextView", longText.ViewName);
            Assert.Equal(new string('n', 150), longText.Model);
        }

        [Fact]
        public async Task AdapterValueOriginGoesBackToItsConnector()
        {
            var connectors = New<ConnectorController>("Connector");
            var connectorId = await ImportedConnector(connectors);
            var adapters = New<AdapterController>("Adapter");
            var adapterId = await NewAdapter(adapters, connectorId);
            // Only one entity is needed, so Take is 1 with an empty filter list; the adapter holds
            // all three imported people.
            var entityId = (await new EntityClient(_Api.Address).SearchEntitiesAsync(adapterId, new SearchInformation { FilterInformation = new FilterInformation[0], Take = 1 })).Entities.Single().EntityId;

            // Asks where the adapter entity's Name value came from.
            var origin = (EntityOriginViewInformation)((PartialViewResult)await adapters.EntityOrigin(entityId, adapterId, "Name", 1, adapterId)).Model;

            Assert.Equal(OriginRecordType.Adapter, origin.Record.RecordType);
            Assert.Equal("Name", origin.Record.ValueKey.Field);
            // The adapter value has exactly one ancestor: the connector value it was initially
            // imported from.
            var source = origin.Record.Ancestors.Single();
            Assert.Equal(OriginRecordType.Connector, source.RecordType);
            Assert.Equal(connectorId, source.ValueKey.PartitionId);
            Assert.True(source.Initial);
        }

        [Fact]
        public async Task AdapterEntityIsViewedWithTheValuesOfItsTransformations()
        {
            var connectorId = await ImportedConnector(New<ConnectorController>("Connector"));
            var adapters = New<AdapterController>("Adapter");
            var adapterId = await NewAdapter(adapters, connectorId);
            var client = new AdapterClient(_Api.Address);
            // Guid.Empty as the previous transformation puts the rename first, moving Name to
            // FullName.
            var rename = await client.AddRenameTransformationAsync(adapterId, Guid.Empty, new RenameTransformationApiInformation { Extended = new RenameTransformationExtendedInformation { ColumnMappings = new List<AttributeMappingInformation> { new AttributeMappingInformation("Name", "FullName") } } });
            // The constant transformation is chained after the rename by passing the rename's id,
            // and adds a Company value to each entity.
            await client.AddConstantTransformationAsync(adapterId, rename, new ConstantTransformationApiInformation { Extended = new ConstantTransformationExtendedInformation { TargetKey = "Company", ValueType = ZenmeDor.ValueType.String, Value = "Acme" } });
            // Transformations change the column order, so Ada's row is found by any cell holding
            // her name rather than by a fixed position.
            var ada = (string)(await Data(adapters, adapterId))["aaData"].Single(row => row.Values<string>().Contains("Ada Byron"))[0];

            var view = (EntityViewInformation)((PartialViewResult)await adapters.ViewEntity(adapterId, Guid.Parse(ada), All, 0, adapterId)).Model;

            Assert.Equal("Ada Byron", view.EntityDisplayValues["FullName"]);
            Assert.Equal("Acme", view.EntityDisplayValues["Company"]);
            // After the rename, the entity has no Name value left, only FullName.
            Assert.False(view.EntityDisplayValues.ContainsKey("Name"));
        }

        [Fact]
        public async Task AdapterEntitiesShowTheDistinguishedNamesOfTheirTemplate()
        {
            var connectorId = await ImportedConnector(New<ConnectorController>("Connector"));
            var adapters = New<AdapterController>("Adapter");
            var adapterId = await NewAdapter(adapters, connectorId);
            // The container name is read back from the API, because it carries the random suffix
            // NewAdapter gave it.
            var container = (await new AdapterClient(_Api.Address).GetAdapterAsync(adapterId)).ContainerName;

            // In adapter grid rows, the second cell holds the distinguished name.
            var names = (await Data(adapters, adapterId))["aaData"].Select(row => (string)row[1]).OrderBy(name => name);

            // For example, Ada's entry must read cn=Ada Byron,ou= followed by the container name
            // and then ,dc=IdentityBroker.
            Assert.Equal(new[] { "Ada Byron", "Alan Kay", "Grace Hopper" }.Select(name => "cn=" + name + ",ou=" + container + ",dc=IdentityBroker"), names);
        }

        private IEnumerable<Guid> SearchIds(ConnectorController connectors, Guid connectorId)
        {
            // Reads the saved term ids from the model of the rendered current-terms partial, as
            // keys of its SearchContexts.
            return ((EntitySearchTermsViewInformation)((PartialViewResult)connectors.RenderCurrentSearchTerms(connectorId, All)).Model).SearchContexts.Keys;
        }

        /// <summary>
        /// The request of the tests with the user's session.
        /// </summary>
        private sealed class WithSession : HttpContextWrapper
        {
            /// <summary>
            /// The session returned in place of the wrapped HttpContext's own, which this test
            /// never sets up.
            /// </summary>
            private readonly HttpSessionStateBase _Session;

            public WithSession(HttpContext context, HttpSessionStateBase session)
                : base(context)
            {
                _Session = session;
            }

            public override HttpSessionStateBase Session
            {
                get { return _Session; }
            }
        }

        /// <summary>
        /// A session in memory.
        /// </summary>
        private sealed class Session : HttpSessionStateBase
        {
            /// <summary>
            /// Only the indexer is overridden. Any other HttpSessionStateBase member still throws
            /// NotImplementedException from the base class, so the controllers under test may only
            /// use the indexer.
            /// </summary>
            private readonly Dictionary<string, object> _Values = new Dictionary<string, object>();

            public override object this[string name]
            {
                get
                {
                    object value;
                    // A missing key reads as null instead of throwing, matching what the
                    // controllers expect from an unset entry.
                    return _Values.TryGetValue(name, out value) ? value : null;
                }

                set
                {
                    // Assigning again to the same name overwrites the earlier value.
                    _Values[name] = value;
                }
            }
        }
    }
}

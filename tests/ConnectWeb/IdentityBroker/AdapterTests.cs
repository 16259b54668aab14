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
    /// The adapter jobs of the Connect web UI through AdapterController and the API clients against the stand-in.
    /// </summary>
    [Collection("IdentityBrokerApi")]
    public class AdapterTests
    {
        /// <summary>
        /// The collection fixture; its Address is what every API client here is pointed at, and it
        /// is handed to the controllers through SetApiAddress.
        /// </summary>
        private readonly IdentityBrokerApiFixture _Api;

        public AdapterTests(IdentityBrokerApiFixture api)
        {
            _Api = api;
        }

        /// <summary>
        /// Builds a controller as a request to /Adapter would find it: route values
        /// controller=Adapter and action=Index, and an HttpContext whose query string is the given
        /// text. The query is what MVC's value providers read when an action is invoked through an
        /// invoker rather than called directly.
        /// </summary>
        private AdapterController NewAdapterController(string query = "")
        {
            var context = new HttpContext(new HttpRequest(string.Empty, "http://127.0.0.1/Adapter", query), new HttpResponse(TextWriter.Null));
            var routeData = new RouteData();
            routeData.Values["controller"] = "Adapter";
            routeData.Values["action"] = "Index";
            var controller = new AdapterController();
            controller.ControllerContext = new ControllerContext(new RequestContext(new HttpContextWrapper(context), routeData), controller);

            // As the controller factory does after creating a controller.
            controller.Initialize();
            // Done for every new controller, after Initialize, so the API address is in place
            // before any action runs.
            IdentityBrokerApiFixture.SetApiAddress(_Api.Address);
            return controller;
        }

        /// <summary>
        /// Creates an adapter in the UI's two steps and returns the id from the final redirect, not
        /// the AdapterId put in the form. For example, name "People" and container "people" give a
        /// connector "People source", object class "peopleObject" and comment "from People".
        /// </summary>
        private async Task<Guid> CreateAdapter(AdapterController adapters, string name, string container)
        {
            var connectorId = await new ConnectorClient(_Api.Address).AddCSVConnectorAsync(new CSVConnectorApiInformation { DisplayName = name + " source" });
            var form = new AdapterViewInformation { AdapterId = Guid.NewGuid(), AdapterName = name, ContainerName = container, ObjectClass = container + "Object", BaseConnectorId = connectorId, AdapterComment = "from " + name };
            // The first post answers with the DN step as a view model. Any other result type fails
            // the test here with an InvalidCastException.
            var setDn = (AdapterViewInformation)((ViewResult)await adapters.ConfigureAdapter(form)).Model;
            setDn.Template = "cn=[Name]";
            // Saving the DN template redirects, and the new adapter's id travels as the id route
            // value.
            var saved = (RedirectToRouteResult)await adapters.ConfigureAdapterSetDN(setDn);
            return (Guid)saved.RouteValues["id"];
        }

        [Fact]
        public async Task AdapterIsCreatedInTwoStepsAndListed()
        {
            var adapters = NewAdapterController();

            var adapterId = await CreateAdapter(adapters, "People", "people");
            var details = (AdapterViewInformation)((ViewResult)await adapters.AdapterDetails(adapterId)).Model;
            var list = (AdaptersViewInformation)((PartialViewResult)await adapters.Adapters(null)).Model;

            // The details resolve the base connector's display name from the connector id stored
            // on the adapter.
            Assert.Equal("People source", details.BaseConnectorName);
            Assert.Equal("cn=[Name]", details.Template);
            Assert.Equal("from People", details.AdapterComment);
            Assert.Contains(list.Adapters, adapter => adapter.AdapterId == adapterId && adapter.ContainerName == "people");
        }

        [Fact]
        public async Task AdapterPageIsReachedByTheAdapterIdOfTheLinkAndPriorityPages()
        {
            // The adapter is created with a separate controller, so the controller that serves the
            // request carries nothing over from creation.
            var adapterId = await CreateAdapter(NewAdapterController(), "Scanners", "scanners");
            // The id is given only in the query string, so the action can receive it only through
            // MVC's binding of adapterID.
            var adapters = NewAdapterController("adapterID=" + adapterId);
            // ResultInvoker runs the action through MVC's asynchronous invoker, parameter binding
            // included. It keeps the result instead of executing it, so no view engine is needed.
            var invoker = new ResultInvoker();

            // As MVC invokes the action for the link page's adapter name (adapterID) or the priority page's back square (AdapterId).
            await Task.Factory.FromAsync((callback, state) => invoker.BeginInvokeAction(adapters.ControllerContext, "AdapterDetails", callback, state), invoker.EndInvokeAction, null);

            // A model for the same AdapterId shows that the query value reached the action.
            Assert.Equal(adapterId, ((AdapterViewInformation)((ViewResult)invoker.Result).Model).AdapterId);
        }

        [Fact]
        public async Task ContainerNameInUseIsRefused()
        {
            var adapters = NewAdapterController();
            var existing = await CreateAdapter(adapters, "Staff", "staff");
            // The connector id is read from the stored adapter, so the second form names a
            // connector that exists and the container name is the only clash.
            var connectorId = (await new AdapterClient(_Api.Address).GetAdapterAsync(existing)).BaseConnectorId;

            var result = (ViewResult)await adapters.ConfigureAdapter(new AdapterViewInformation { AdapterId = Guid.NewGuid(), AdapterName = "Staff again", ContainerName = "staff", ObjectClass = "staffAgain", BaseConnectorId = connectorId });

            // Refusal comes back as the same form view with a model error on ContainerName, not as
            // an exception or a redirect.
            Assert.Equal("ConfigureAdapter", result.ViewName);
            Assert.False(adapters.ModelState.IsValidField("ContainerName"));
        }

        [Fact]
        public async Task AdaptersAreDisabledCopiedAndGivenANewTemplate()
        {
            var adapters = NewAdapterController();
            var adapterId = await CreateAdapter(adapters, "Contractors", "contractors");
            var client = new AdapterClient(_Api.Address);

            // The adapter is enabled first, so the false read later can only come from the bulk
            // Disable.
            await adapters.EnableAdapter(adapterId);
            await adapters.AdapterIndexOperations(new[] { adapterId }, "Disable", null);
            await adapters.UpdateDN(new AdapterConfigureDnViewInformation { AdapterId = adapterId, Template = "uid=[Id]" });
            await adapters.CopyAdapter(new CopyAdapterViewInformation { Id = adapterId, Name = "Contractors copy", ContainerName = "contractors2", ObjectClass = "contractor2" });

            Assert.False(await client.GetAdapterEnabledAsync(adapterId));
            // Single() proves UpdateDN replaced cn=[Name] rather than adding a second template.
            Assert.Equal("uid=[Id]", (await client.GetAdapterDNTemplateAsync(adapterId)).Single());
            // The copy is found by name and container, since the test keeps no id for it.
            Assert.Contains(await client.GetAllAdaptersAsync(), adapter => adapter.AdapterName == "Contractors copy" && adapter.ContainerName == "contractors2");
        }

        [Fact]
        public async Task RuntimeOperationsShowInTheStatistics()
        {
            var adapters = NewAdapterController();
            var adapterId = await CreateAdapter(adapters, "Rooms", "rooms");

            await adapters.SimulateChanges(adapterId);
            await adapters.ClearChanges(adapterId);
            var statistics = (AdapterOperationStatisticsViewInformation)((PartialViewResult)await adapters.AdapterStatistics(adapterId, true)).Model;
            var importAll = (StatisticsJobViewInformationBase)((PartialViewResult)await adapters.ImportAllJob(adapterId)).Model;

            // Simulated changes were cleared before the statistics were read, so none are pending.
            // ImportAll never ran on this adapter, so it has no last start.
            Assert.Equal(0, statistics.PendingChanges);
            Assert.False(statistics.Running);
            Assert.Null(importAll.LastRunStarted);
        }

        [Fact]
        public async Task AdapterEntitySearchPageAndDataAnswerForTheAdapter()
        {
            var adapters = NewAdapterController();
            var adapterId = await CreateAdapter(adapters, "Devices", "devices");

            // Both the page and the data use the standard entity search context key of
            // IdentityBrokerEntitySearchController.
            var page = (ViewResult)await adapters.SearchEntities(adapterId, null, null, null, null, IdentityBrokerEntitySearchController.StandardEntitySearchContextKey);
            // EntityData answers a JSON string in the DataTables server-side shape. iTotalRecords
            // is 0 because the new adapter holds no entities.
            var data = Newtonsoft.Json.Linq.JObject.Parse(await adapters.EntityData(adapterId, IdentityBrokerEntitySearchController.StandardEntitySearchContextKey, true));

            Assert.Equal("SearchEntities", page.ViewName);
            Assert.True(((SearchEntitiesViewInformation)page.Model).IsAdapterContext);
            Assert.Equal(0, (int)data["iTotalRecords"]);
        }

        [Fact]
        public async Task AdapterImageIsAPicture()
        {
            var adapters = NewAdapterController();
            var adapterId = await CreateAdapter(adapters, "Printers", "printers");

            using (var image = await new AdapterClient(_Api.Address).GetAdapterImageAsync(adapterId))
            {
                var signature = new byte[8];
                image.Stream.Read(signature, 0, signature.Length);

                // These eight bytes are the PNG file signature, so the image is a PNG picture.
                Assert.Equal(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G', 13, 10, 26, 10 }, signature);
            }
        }

        /// <summary>Invokes an action as MVC does and keeps its result rather than executing it.</summary>
        private sealed class ResultInvoker : System.Web.Mvc.Async.AsyncControllerActionInvoker
        {
            /// <summary>
            /// Stays null until the invoker reaches the result step after the action has run.
            /// </summary>
            public ActionResult Result { get; private set; }

            /// <summary>
            /// Replaces the step that would execute the result, so nothing is rendered and the test
            /// can inspect the result.
            /// </summary>
            protected override void InvokeActionResult(ControllerContext controllerContext, ActionResult actionResult)
            {
                Result = actionResult;
            }
        }
    }
}

/*
 * Drives the web application's HomeController, its controller factory, the partial-view error
 * attribute, the precompiled view engine, the site map and the About area routes against the
 * IdentityBrokerApiFixture service shared by the "IdentityBrokerApi" collection. NewRequest builds
 * a bare HttpContext and route data so controllers run without a web server, and NewHomeController
 * ties a controller to that context. The service address is process-wide state set through the
 * static IdentityBrokerApiFixture.SetApiAddress: the constructor sets it before every test, and a
 * test that changes it restores it in finally so that later tests reach the fixture again.
 */
namespace Security.Tests.ConnectWeb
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
    using ZenmeDor;
    using ZenmeDor.Web;
    using Xunit;

    /// <summary>
    /// The start of the Connect web application and its home page (dashboard) against the stand-in.
    /// </summary>
    [Collection("IdentityBrokerApi")]
    public class StartTests
    {
        /// <summary>
        /// The fixture shared by the collection; its Address is the value tests pass to clients,
        /// compare against and restore.
        /// </summary>
        private readonly IdentityBrokerApiFixture _Api;

        public StartTests(IdentityBrokerApiFixture api)
        {
            _Api = api;
            // SetApiAddress is static, so every test instance points it back at the fixture in
            // case an earlier test left another address behind.
            IdentityBrokerApiFixture.SetApiAddress(api.Address);
        }

        private static RequestContext NewRequest(string path)
        {
            // The URL is a loopback origin plus the given path, and the response writes into
            // TextWriter.Null, so rendered output is discarded.
            var context = new HttpContext(new HttpRequest(string.Empty, "http://127.0.0.1" + path, string.Empty), new HttpResponse(TextWriter.Null));
            var routeData = new RouteData();
            routeData.Values["controller"] = "Home";
            // The action is the last path segment, e.g. "/Home/Connectors" gives "Connectors"; the
            // controller value is always "Home", so a test for another controller overwrites it,
            // as the precompiled view test does.
            routeData.Values["action"] = path.Split('/').Last();
            return new RequestContext(new HttpContextWrapper(context), routeData);
        }

        private static HomeController NewHomeController(string path)
        {
            var controller = new HomeController();
            // Actions reach the request, response and TempData through this context, so it must be
            // set before any action is called.
            controller.ControllerContext = new ControllerContext(NewRequest(path), controller);
            return controller;
        }

        [Fact]
        public async Task HomePageShowsTheSchedulerStateOfTheService()
        {
            // The scheduler is started on the fixture first, so the dashboard model must report it
            // as enabled.
            await new ServiceClient(_Api.Address).StartSchedulerAsync();

            // Index returns a task whose result is cast to ViewResult; any other result type fails
            // the cast and so the test.
            var model = (HomeModel)((ViewResult)await NewHomeController("/Home/Index").Index()).Model;

            Assert.True(model.SchedulerEnabled);
            Assert.Empty(model.CurrentAlerts);
        }

        [Fact]
        public async Task HomePageFallsBackWhenTheServiceIsUnreachable()
        {
            var controller = NewHomeController("/Home/Index");
            // The service calls inside Index now go to an unreachable address, so the controller
            // has to take its fallback path.
            IdentityBrokerApiFixture.SetApiAddress("http://127.0.0.1:1/");
            try
            {
                var model = (HomeModel)((ViewResult)await controller.Index()).Model;

                Assert.False(model.SchedulerEnabled);
                Assert.Empty(model.CurrentAlerts);
                // The failure surfaces as an entry under ErrorKey in TempData rather than as an
                // exception thrown from Index.
                Assert.NotNull(controller.TempData[ElmerioController.ErrorKey]);
            }
            finally
            {
                // Restored in finally so that a failed assertion cannot leave later tests pointing
                // at the wrong service.
                IdentityBrokerApiFixture.SetApiAddress(_Api.Address);
            }
        }

        [Fact]
        public async Task DashboardListsConnectorsWithTheirNextPoll()
        {
            var connectorClient = new ConnectorClient(_Api.Address);
            var id = await connectorClient.AddCSVConnectorAsync(new CSVConnectorApiInformation());
            // The recurring timing began an hour ago and repeats every 15 minutes, so the next
            // poll lies within the coming 15 minutes: with a start at 09:00 and the time now
            // 10:07, the next poll is 10:15.
            await connectorClient.AddConnectorPollingTimingAsync(id, new ScheduleTimingInformation { RecurringTimespanTiming = new RecurringTimespanTimingInformation { StartFrom = DateTime.UtcNow.AddHours(-1), IncrementTicks = TimeSpan.FromMinutes(15).Ticks } });

            // Connectors returns a partial view whose model is the CurrentConnectorStates of every
            // connector the service knows.
            var states = (CurrentConnectorStates)((PartialViewResult)await NewHomeController("/Home/Connectors").Connectors(100, null, null, null)).Model;

            // Single fails if the new connector is missing from the states or listed more than
            // once.
            var state = states.CurrentDescriptions.Single(description => description.Key == id);
            Assert.InRange(state.NextPollingImport, DateTime.UtcNow, DateTime.UtcNow.AddMinutes(15));
            // Only a polling timing was added, so no get-all import is scheduled and its time
            // stays at DateTime.MinValue.
            Assert.Equal(DateTime.MinValue, state.NextGetAllImport);
        }

        [Fact]
        public void ControllerFactoryHandsBrandingAndAddressToControllers()
        {
            // The subclass below is needed only because GetControllerInstance is protected.
            var factory = new TestControllerFactory(ElmerioIdentityBrokerBranding.Instance, _Api.Address);

            var controller = (HomeController)factory.Create(NewRequest("/Home/Index"), typeof(HomeController));

            // Assert.Same checks reference identity, so the controller must hold the very branding
            // instance given to the factory.
            Assert.Same(ElmerioIdentityBrokerBranding.Instance, controller.Branding);
            Assert.Equal(_Api.Address, controller.ServiceAddress);
        }

        [Fact]
        public void PartialActionErrorsRenderThePartialErrorView()
        {
            var controller = NewHomeController("/Home/Alerts");
            // The ApiException carries status 503 and is wrapped in an AggregateException, as an
            // awaited call surfaces it through a task.
            var context = new ExceptionContext(controller.ControllerContext, new AggregateException(new ApiException("down", 503, null, null, null)));

            new HandleErrorPartialViewAttribute().OnException(context);

            var result = Assert.IsType<PartialViewResult>(context.Result);
            Assert.Equal(HandleErrorPartialViewAttribute.ErrorPartialViewName, result.ViewName);
            // The attribute unwraps the AggregateException, so the model of the error view holds
            // the inner ApiException.
            Assert.IsType<ApiException>(((HandleErrorInfo)result.Model).Exception);
            // The response status is 500 even though the ApiException carries 503.
            Assert.Equal(500, context.HttpContext.Response.StatusCode);
        }

        [Fact]
        public void PrecompiledViewsOfTheWebAssemblyAreFoundInTheirArea()
        {
            // Registering the web assembly lets the precompiled view engine find the views
            // compiled into it.
            BoC.Web.Mvc.PrecompiledViews.ApplicationPartRegistry.Register(typeof(MvcApplication).Assembly);
            var request = NewRequest("/Extensibility/Plus/Index");
            request.RouteData.Values["controller"] = "Plus";
            // The area is read from DataTokens, not from Values, so without it the engine would
            // search outside the Extensibility area.
            request.RouteData.DataTokens["area"] = "Extensibility";

            var result = new BoC.Web.Mvc.PrecompiledViews.PrecompiledViewEngine().FindPartialView(new ControllerContext(request, new HomeController()), "Index", false);

            Assert.NotNull(result.View);
            // The generated type name follows the virtual path, with its separators and the dot
            // replaced by underscores.
            Assert.Equal("_Areas_Extensibility_Views_Plus_Index_cshtml", BoC.Web.Mvc.PrecompiledViews.ApplicationPartRegistry.GetViewType("~/Areas/Extensibility/Views/Plus/Index.cshtml").Name);
        }

        [Fact]
        public void MenuOfTheDashboardLeadsIntoTheAreaOfLinksAndLockers()
        {
            // The host gives the application its virtual path (here the root) and the layout runs in a request.
            var appPath = AppDomain.CurrentDomain.GetData(".appVPath");
            // The previous virtual path is read first and restored in finally, just as
            // HttpContext.Current is reset, because both are process-wide state other tests share.
            AppDomain.CurrentDomain.SetData(".appVPath", "/");
            HttpContext.Current = new HttpContext(new HttpRequest(string.Empty, "http://127.0.0.1/Home/Index", string.Empty), new HttpResponse(TextWriter.Null));
            try
            {
                var siteMap = new IdentityBrokerSiteMapProvider();
                siteMap.InitializeForAssembly(typeof(MvcApplication).Assembly);

                // Maps each child node's key to its URL; ToDictionary throws if two children share
                // a key.
                var menu = siteMap.FindNodeByKey(SiteMapIdentityBrokerKey.HomeIndex).ChildNodes.Cast<SiteMapNode>().ToDictionary(node => node.Key, node => node.Url);

                Assert.Equal("/Extensibility/Link/LinksIndex", menu["LinksIndex"]);
                Assert.Equal("/Extensibility/Locker/LockersIndex", menu["LockersIndex"]);
                Assert.Equal("/Connector/Index", menu["ConnectorIndex"]);
            }
            finally
            {
                HttpContext.Current = null;
                AppDomain.CurrentDomain.SetData(".appVPath", appPath);
            }
        }

        [Fact]
        public void AboutOfTheMenuReachesTheAboutController()
        {
            var routes = new RouteCollection();
            // The area is registered before the Default route so that "/About/Index" matches the
            // About area's route first; routes are tried in the order they were added.
            new AboutFrameworkAreaRegistration().RegisterArea(new AreaRegistrationContext("About", routes));
            routes.MapRoute("Default", "{controller}/{action}/{id}", new { controller = "Home", action = "Index", id = UrlParameter.Optional });

            // The fake context carries only the request path, which is all GetRouteData needs to
            // choose a route.
            var route = routes.GetRouteData(new EventBrokerWeb.FakeHttpContext(new System.Collections.Specialized.NameValueCollection { { "path", "/About/Index" } }));

            Assert.Equal("About", route.Values["controller"]);
            Assert.Equal("Index", route.Values["action"]);
        }

        private sealed class TestControllerFactory : ElmerioControllerFactory
        {
            /// <summary>
            /// The third argument of the base constructor is passed as null; the tests need only
            /// the branding and the service address.
            /// </summary>
            public TestControllerFactory(Elmerio.Product.IdentityBroker.IElmerioBranding branding, string serviceAddress)
                : base(branding, serviceAddress, null)
            {
            }

            /// <summary>
            /// Public wrapper that lets the test call the protected GetControllerInstance directly.
            /// </summary>
            public IController Create(RequestContext requestContext, Type controllerType)
            {
                return GetControllerInstance(requestContext, controllerType);
            }
        }
    }
}

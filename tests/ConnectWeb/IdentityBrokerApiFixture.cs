namespace Security.Tests.ConnectWeb
{
    using System;
    using System.Collections.Specialized;
    using System.Configuration;
    using System.Net;
    using System.Net.Sockets;
    using System.IO;
    using System.Reflection;
    using System.Web;
    using System.Web.Mvc;
    using System.Web.Routing;
    using Elmerio.Stubs.IdentityBrokerApi;
    using Xunit;
    using ZenmeDor.Web;

    /// <summary>
    /// Starts the Identity Broker API stand-in on a free loopback port and points the web
    /// application's apiAddress setting at it.
    /// </summary>
    public sealed class IdentityBrokerApiFixture : IDisposable
    {
        private readonly ApiServer _Server;

        public IdentityBrokerApiFixture()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            Address = "http://127.0.0.1:" + port + "/";
            _Server = new ApiServer(Address, new ApiStore());
            _Server.Start();
        }

        public string Address { get; }

        /// <summary>
        /// Sets appSetting apiAddress for the controllers under test (the test host has no Web.config).
        /// </summary>
        public static void SetApiAddress(string address)
        {
            var settings = ConfigurationManager.AppSettings;
            typeof(NameObjectCollectionBase).GetProperty("IsReadOnly", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(settings, false, null);
            settings["apiAddress"] = address;
        }

        /// <summary>
        /// A controller of the web as a request to it would have it, reaching the stand-in.
        /// </summary>
        public T Controller<T>(string controllerName) where T : ElmerioController, new()
        {
            var context = new HttpContext(new HttpRequest(string.Empty, "http://127.0.0.1/" + controllerName, string.Empty), new HttpResponse(TextWriter.Null));
            var routeData = new RouteData();
            routeData.Values["controller"] = controllerName;
            routeData.Values["action"] = "Index";
            var controller = new T();
            controller.ControllerContext = new ControllerContext(new RequestContext(new HttpContextWrapper(context), routeData), controller);
            controller.TempData = new TempDataDictionary();
            controller.Url = new UrlHelper(controller.ControllerContext.RequestContext, RouteTable.Routes);
            controller.Initialize();
            SetApiAddress(Address);
            return controller;
        }

        public void Dispose()
        {
            _Server.Dispose();
        }
    }

    [CollectionDefinition("IdentityBrokerApi")]
    public class IdentityBrokerApiCollection : ICollectionFixture<IdentityBrokerApiFixture>
    {
    }
}

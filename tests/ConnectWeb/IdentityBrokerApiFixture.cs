namespace Security.Tests.ConnectWeb
{
    using System;
    using System.Collections.Specialized;
    using System.Configuration;
    using System.Net;
    using System.Net.Sockets;
    using System.Reflection;
    using Elmerio.Stubs.IdentityBrokerApi;
    using Xunit;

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

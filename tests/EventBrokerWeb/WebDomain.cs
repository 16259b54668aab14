using System;
using System.IO;
using System.Linq;

namespace Security.Tests.EventBrokerWeb
{
    /// <summary>
    /// An application domain configured like the web site: the ServerNotifications client
    /// endpoint and the endpointAddress setting of Web.config, pointed at the test endpoint, and
    /// the site's MVC 3 (the test project itself compiles against the Connect web's MVC 5).
    /// </summary>
    public sealed class WebDomain : IDisposable
    {
        private const string ConfigurationTemplate = @"<?xml version=""1.0"" encoding=""utf-8""?>
<configuration>
  <appSettings>
    <add key=""endpointAddress"" value=""{0}"" />
  </appSettings>
  <system.serviceModel>
    <bindings>
      <basicHttpBinding>
        <binding name=""ServerNotificationsBinding"" maxReceivedMessageSize=""2147483647"" maxBufferSize=""2147483647"">
          <readerQuotas maxDepth=""2147483647"" maxStringContentLength=""2147483647"" maxArrayLength=""2147483647"" maxBytesPerRead=""2147483647"" maxNameTableCharCount=""2147483647"" />
          <security mode=""None"" />
        </binding>
      </basicHttpBinding>
    </bindings>
    <client>
      <endpoint name=""ServerNotifications"" binding=""basicHttpBinding"" bindingConfiguration=""ServerNotificationsBinding""
                contract=""Elmerio.Product.EventBroker.IEventServiceCollector"" address=""{0}"" />
    </client>
  </system.serviceModel>
</configuration>";

        private readonly AppDomain _Domain;
        private readonly string _ConfigurationDirectory;

        public WebDomain(string endpointAddress)
        {
            // A folder of its own: Mono reloads a configuration file when files change beside it.
            _ConfigurationDirectory = Path.Combine(Path.GetTempPath(), "ebweb-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(_ConfigurationDirectory);
            string configurationFile = Path.Combine(_ConfigurationDirectory, "web.config");
            File.WriteAllText(configurationFile, string.Format(ConfigurationTemplate, endpointAddress));
            var setup = new AppDomainSetup
                {
                    ApplicationBase = EventBrokerAssemblies(_ConfigurationDirectory),
                    ConfigurationFile = configurationFile
                };
            _Domain = AppDomain.CreateDomain("EventBrokerWeb-" + Guid.NewGuid().ToString("N"), null, setup);
            Create<SiteMvc>();
        }

        /// <summary>
        /// A folder holding the Event Broker's assemblies only, as the site's bin and the service's
        /// folder do; the test folder's other web assemblies (MVC 5) must not be found from there.
        /// </summary>
        public static string EventBrokerAssemblies(string directory)
        {
            string applicationBase = Directory.CreateDirectory(Path.Combine(directory, "bin")).FullName;
            // The test assembly refers to the SharePoint example program (an .exe), so programs are copied too.
            foreach (var assembly in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "*.dll").Concat(Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "*.exe")))
            {
                string name = Path.GetFileName(assembly);
                if ((name.StartsWith("Elmerio.") && !name.StartsWith("Elmerio.Connect.")) || name.StartsWith("ZenmeDor") || name == "System.Management.Automation.dll" || name == "DirectoryServicesProtocols.Stubs.dll" || name == "ActiveDirectory.Stubs.dll" || name.StartsWith("xunit.") || name == Path.GetFileName(typeof(WebDomain).Assembly.Location))
                {
                    File.Copy(assembly, Path.Combine(applicationBase, name));
                }
            }
            return applicationBase;
        }

        public T Create<T>() where T : MarshalByRefObject
        {
            return (T)_Domain.CreateInstanceAndUnwrap(typeof(T).Assembly.FullName, typeof(T).FullName);
        }

        /// <summary>
        /// Binds the domain to the site's MVC 3 when the test code asks for the MVC 5 it was
        /// compiled against.
        /// </summary>
        public sealed class SiteMvc : MarshalByRefObject
        {
            private const string SiteMvcAssemblyName = "System.Web.Mvc, Version=3.0.0.0, Culture=neutral, PublicKeyToken=31bf3856ad364e35";

            public SiteMvc()
            {
                AppDomain.CurrentDomain.AssemblyResolve += (sender, args) =>
                    new System.Reflection.AssemblyName(args.Name).Name == "System.Web.Mvc" ? System.Reflection.Assembly.Load(SiteMvcAssemblyName) : null;
            }
        }

        public void Dispose()
        {
            // The domain stays loaded: Mono crashes the test host when a domain that ran WCF is unloaded.
            Directory.Delete(_ConfigurationDirectory, true);
        }
    }
}

/*
 * Starts the Identity Broker host from an XML configuration file, taken from the first argument or
 * IdentityBroker.config.xml in the application's base directory. The console sink is subscribed
 * before any engine is built, so messages raised while loading configuration are also printed. The
 * adapter, configuration, change log and security engines are registered under singleton plug-in
 * keys; that dictionary, the scheduler, the message service and the branding are handed to the
 * LDAP factory. Main then blocks on the Stopping event, delivering queued notifications every 50
 * ms, and on a stop signal shuts down in a fixed order.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using ZenmeDor;
using Elmerio.Notification;
using Elmerio.IdentityBroker;
using Elmerio.IdentityBroker.Configuration.Extensions;
using Elmerio.IdentityBroker.LDAP.Engine.Notification;
using Elmerio.IdentityBroker.Security;
using Elmerio.Product.IdentityBroker;
using Elmerio.Product.IdentityBroker.Adapters;
using Elmerio.Product.IdentityBroker.ChangeLog.Entity;

namespace Elmerio.IdentityBroker.Service
{
    /// <summary>
    /// The shortest start of the Identity Broker service: it creates the engines the LDAP gateway depends on
    /// (in-memory adapters and change log, XML configuration, security), creates the gateway through
    /// <see cref="LDAPEnginePlugInFactory"/> and sets it going until Ctrl+C or SIGTERM.
    /// Usage: Elmerio.IdentityBroker.Service.exe [configuration file].
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Signalled by Ctrl+C or process exit; the main loop waits on it.
        /// </summary>
        private static readonly ManualResetEvent Stopping = new ManualResetEvent(false);

        /// <summary>Starts the service.</summary>
        public static int Main(string[] args)
        {
            var baseDirectory = AppDomain.CurrentDomain.BaseDirectory;
            // A relative argument is resolved against the current directory by GetFullPath.
            var configurationPath = args.Length > 0 ? Path.GetFullPath(args[0]) : Path.Combine(baseDirectory, "IdentityBroker.config.xml");
            var messageService = new AsyncNotificationMessageServiceDecorator(new NotificationMessageService());
            var console = new ConsoleSink();
            messageService.Subscribe<ILogEntryNotification>(console);

            var configurationEngine = new XmlConfigurationEngine(configurationPath, messageService);
            var root = configurationEngine.Root;
            // The Branding element must exist; a missing attribute becomes null through the
            // XAttribute string cast.
            var branding = new IdentityBrokerBranding((string)root.Element("Branding").Attribute("fullCompanyName"), (string)root.Element("Branding").Attribute("companyAndProductName"));
            var changeLogEngine = new ChangeLogEngine();
            var adapterEngine = new AdapterEngine(root.Element("AdapterEngine"), changeLogEngine, messageService);
            // The security engine gets the configuration file's directory and the adapter engine
            // it works with.
            var securityEngine = new SecurityEngine(root.Element("SecurityEngine"), Path.GetDirectoryName(configurationPath), adapterEngine);

            // Each engine is registered under its key type's singleton instance, so lookups by key
            // find exactly these objects.
            var plugIns = new Dictionary<IElmerioEnginePlugInKey, IElmerioEnginePlugIn>
            {
                { SingletonBase<AdapterEnginePlugInKey>.Instance, adapterEngine },
                { SingletonBase<ConfigurationEnginePlugInKey>.Instance, configurationEngine },
                { SingletonBase<ChangeLogEnginePlugInKey>.Instance, changeLogEngine },
                { SingletonBase<SecurityEnginePlugInKey>.Instance, securityEngine }
            };
            var scheduler = new ScheduleComposite();
            var factory = new LDAPEnginePlugInFactory();
            var ldapEngine = factory.CreateComponent(new ElmerioEnginePlugInFactoryInformation<IIdentityBrokerBranding>(plugIns, scheduler, messageService, branding));
            // The LDAP engine is registered under the factory's own key after it is created,
            // completing the plug-in set.
            plugIns.Add(factory.PlugInKey, ldapEngine);

            using (var polling = new PollingScheduleDecorator(scheduler, new AsynchronousJobExecutor()))
            {
                // Setting Cancel stops Ctrl+C from ending the process at once, so the shutdown
                // steps below still run.
                Console.CancelKeyPress += (sender, e) => { e.Cancel = true; Stopping.Set(); };
                AppDomain.CurrentDomain.ProcessExit += (sender, e) => Stopping.Set();
                ldapEngine.Initialize();
                ldapEngine.Start();
                // Polling starts only after the LDAP engine is initialized and started, so
                // scheduled jobs run against a running engine.
                polling.Start();
                // The gateway's notifications are queued; they are delivered here until the service stops.
                while (!Stopping.WaitOne(50))
                {
                    messageService.DeliverMessages();
                }
                // The engine stops before polling does, and a last delivery flushes notifications
                // queued during shutdown before the engine is disposed.
                ldapEngine.Stop();
                polling.Stop();
                messageService.DeliverMessages();
                ldapEngine.Dispose();
            }
            return 0;
        }

        /// <summary>Writes the log entries, among them the request events, to the console.</summary>
        private class ConsoleSink : INotificationSink<ILogEntryNotification>
        {
            /// <summary>
            /// Writes each entry's text; for an LDAP request event that carries an error, also
            /// writes the error on the next line.
            /// </summary>
            public void Notify(ILogEntryNotification message)
            {
                Console.WriteLine(message.GetLogEntry());
                var request = message as LDAPRequestEvent;
                if (request != null && request.Error != null) Console.WriteLine(request.Error);
            }
        }
    }
}

/*
 * Builds the configuration engine plug-in from the factory information: its service directory,
 * async message service and scheduler go into an AssemblyDirectoryConfigurationEngine. That engine
 * is then wrapped in a logging decorator that shares the same message service. The factory reports
 * null dependencies and identifies itself by the singleton ConfigurationEnginePlugInKey.
 */
using System.Collections.Generic;
using System.IO;
using System.IO.IsolatedStorage;

namespace Elmerio.Product.EventBroker
{
    using ZenmeDor;

    public class ConfigurationEnginePlugInFactory : IElmerioEnginePlugInFactory
    {
        public IEnumerable<IElmerioEnginePlugInKey> Dependencies
        {
            get { return null; }
        }

        public IElmerioEnginePlugInKey PlugInKey
        {
            get { return ConfigurationEnginePlugInKey.Instance; }
        }

        public IElmerioEnginePlugIn CreateComponent(IElmerioEnginePlugInFactoryInformation factoryInformation)
        {
            DirectoryInfo extensibilityDirectory = factoryInformation.ServiceDirectory;
            IAsyncNotificationMessageService messageService = factoryInformation.MessageService;
            IScheduleComposite scheduler = factoryInformation.Scheduler;
            AssemblyDirectoryConfigurationEngine directoryConfigurationEngine = new AssemblyDirectoryConfigurationEngine(messageService, scheduler, extensibilityDirectory);

            // The caller gets the decorator rather than the bare engine, and both hold the same
            // message service instance.
            return new ConfigurationEngineLoggingDecorator(directoryConfigurationEngine, messageService);
        }
    }
}

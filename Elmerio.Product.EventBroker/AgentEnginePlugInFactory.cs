/*
 * Builds the agent engine plug-in. It names its dependencies and its own key, then wires accessors
 * over the supplied plug-ins into an AgentEngine. That engine is wrapped in a logging decorator,
 * and the decorator is what callers receive.
 */
using System.Collections.Generic;
using ZenmeDor;

namespace Elmerio.Product.EventBroker
{
    public class AgentEnginePlugInFactory : IElmerioEnginePlugInFactory
    {
        public IEnumerable<IElmerioEnginePlugInKey> Dependencies
        {
            get 
            { return new IElmerioEnginePlugInKey[]
                 {SingletonBase<ConfigurationEnginePlugInKey, ConfigurationEnginePlugInKey>.Instance
                 , SingletonBase<AlertEnginePlugInKey, AlertEnginePlugInKey>.Instance
                 , SingletonBase<StoredValuesEnginePlugInKey, StoredValuesEnginePlugInKey>.Instance}; }
        }

        public IElmerioEnginePlugInKey PlugInKey
        {
            get { return SingletonBase<AgentEnginePlugInKey, AgentEnginePlugInKey>.Instance; }
        }

        public IElmerioEnginePlugIn CreateComponent(IElmerioEnginePlugInFactoryInformation factoryInformation)
        {

            IAsyncNotificationMessageService messageService = factoryInformation.MessageService;
            var scheduler = factoryInformation.Scheduler;
            IConfigurationEngine configurationEngine = new ConfigurationEngineAccessor(factoryInformation.PlugIns);
            ILicensingEngine licensingEngine = new LicensingEngineAccessor(factoryInformation.PlugIns);
            IStoredValuesEngine storedValuesEngine = new StoredValuesEngineAccessor(factoryInformation.PlugIns);
            // The AgentEngine constructor subscribes the engine to messageService. It throws
            // ArgumentNullException when the configuration, licensing, message or stored-values
            // argument is null.
            IAgentEngine agentEngine = new AgentEngine(configurationEngine, licensingEngine, messageService, storedValuesEngine, scheduler);
            // Returning the decorator means successful adds, updates and removes, and any
            // exceptions, are logged before being rethrown.
            IAgentEngine agentEngineDecorator = new AgentEngineLoggingDecorator(agentEngine, messageService);
            return agentEngineDecorator;
        }
    }
}

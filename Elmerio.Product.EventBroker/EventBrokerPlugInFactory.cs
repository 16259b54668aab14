/*
 * Builds the event broker engine plug-in. CreateComponent wraps the factory information's loaded
 * plug-in collection in seven engine accessors and passes them, together with the scheduler and
 * message service, to a new EventBrokerEngine. PlugInKey identifies this factory, and Dependencies
 * names the plug-in keys it declares it needs.
 */
using System.Collections.Generic;
using ZenmeDor;

namespace Elmerio.Product.EventBroker
{
    /// <summary>
    /// EventBrokerPlugInFactory
    /// </summary>
    public class EventBrokerPlugInFactory : IElmerioEnginePlugInFactory
    {
        #region IElmerioEnginePlugInFactory Members

        /// <summary>
        /// CreateComponent
        /// </summary>
        public IElmerioEnginePlugIn CreateComponent(IElmerioEnginePlugInFactoryInformation factoryInformation)
        {
            // Every accessor below is built over this same collection, so all of them see the same
            // set of loaded plug-ins.
            var loadedPlugIns = factoryInformation.PlugIns;

            var configurationEngine = new ConfigurationEngineAccessor(loadedPlugIns);
            var operationEngine = new OperationEngineAccessor(loadedPlugIns);
            var agentEngine = new AgentEngineAccessor(loadedPlugIns);
            var groupEngine = new GroupEngineAccessor(loadedPlugIns);
            var loggingEngine = new LoggingEngineAccessor(loadedPlugIns);
            var licensingEngine = new LicensingEngineAccessor(loadedPlugIns);
            var alertEngine = new AlertEngineAccessor(loadedPlugIns);

            // The arguments go in a different order from the accessors above: logging comes first
            // and configuration second. The scheduler and message service are passed straight
            // through from the factory information.
            return new EventBrokerEngine(
                loggingEngine,
                configurationEngine,
                operationEngine,
                agentEngine,
                groupEngine,
                licensingEngine,
                alertEngine,
                factoryInformation.Scheduler,
                factoryInformation.MessageService
                );
        }

        /// <summary>
        /// PlugInKey
        /// </summary>
        public IElmerioEnginePlugInKey PlugInKey
        {
            // Returns the static Instance of EventBrokerPlugInKey rather than creating a new key.
            get { return EventBrokerPlugInKey.Instance; }
        }

        #region IDependencyPlugInFactory<IElmerioEnginePlugIn,IElmerioEnginePlugInFactoryInformation,IElmerioEnginePlugInKey> Members

        public IEnumerable<IElmerioEnginePlugInKey> Dependencies
        {
            get
            {
                // A new array is built on each read, so a caller that changes it does not affect
                // later reads.
                return new IElmerioEnginePlugInKey[]
                           {
                               ConfigurationEnginePlugInKey.Instance,
                               AgentEnginePlugInKey.Instance,
                               OperationEnginePlugInKey.Instance,
                               GroupEnginePlugInKey.Instance,
                               LoggingEnginePlugInKey.Instance
                           };
            }
        }

        #endregion

        #endregion
    }
}

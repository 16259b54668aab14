/*
 * Builds the group engine plug-in: a GroupEngine reading configuration through an accessor over
 * the other plug-ins, wrapped in the logging decorator so every caller goes through logging. It
 * declares the configuration engine as its only dependency and identifies itself by the group
 * engine's singleton key.
 */
using System.Collections.Generic;
using ZenmeDor;

namespace Elmerio.Product.EventBroker
{
    public class GroupEnginePlugInFactory : IElmerioEnginePlugInFactory
    {
        #region Public  Methods

        public IElmerioEnginePlugIn CreateComponent(IElmerioEnginePlugInFactoryInformation factoryInformation)
        {
            var messageService = factoryInformation.MessageService;
            IConfigurationEngine configurationEngine = new ConfigurationEngineAccessor(factoryInformation.PlugIns);

            var groupEngine = new GroupEngine(configurationEngine, messageService);

            return new GroupEngineLoggingDecorator(groupEngine, messageService);
        }

        #endregion

        #region 'IDependencyPlugInFactory' Members

        public IEnumerable<IElmerioEnginePlugInKey> Dependencies
        {
            // The configuration engine is needed because Start reads the stored groups from it.
            get { return new IElmerioEnginePlugInKey[] { SingletonBase<ConfigurationEnginePlugInKey, ConfigurationEnginePlugInKey>.Instance }; }
        }

        public IElmerioEnginePlugInKey PlugInKey
        {
            get { return SingletonBase<GroupEnginePlugInKey, GroupEnginePlugInKey>.Instance; }
        }

        #endregion
    }
}

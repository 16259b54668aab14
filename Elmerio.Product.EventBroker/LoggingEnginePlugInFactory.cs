namespace Elmerio.Product.EventBroker
{
    using System.Collections.Generic;
    using ZenmeDor;

    /// <summary>
    /// PlugIn a LoggingEngine into the EventBroker.
    /// </summary>
    public class LoggingEnginePlugInFactory : IElmerioEnginePlugInFactory
    {
        #region IElmerioEnginePlugInFactory implementations

        /// <summary>
        /// Gets an <see cref="IEnumerable{T}"/> of <see cref="IElmerioEnginePlugInKey"/> that are dependencies of this factory.
        /// </summary>
        public IEnumerable<IElmerioEnginePlugInKey> Dependencies
        {
            // The configuration engine must be built first, because the logging engine's
            // constructor reads its configuration from it.
            get { return new[] { SingletonBase<ConfigurationEnginePlugInKey, ConfigurationEnginePlugInKey>.Instance }; }
        }

        /// <summary>
        /// Gets the <see cref="IElmerioEnginePlugInKey"/> that identifies this factory.
        /// </summary>
        public IElmerioEnginePlugInKey PlugInKey
        {
            get { return SingletonBase<LoggingEnginePlugInKey, LoggingEnginePlugInKey>.Instance; }
        }

        /// <summary>
        /// Creates the component, <see cref="IElmerioEnginePlugIn"/> from the <paramref name="factoryInformation"/> provided.
        /// </summary>
        /// <param name="factoryInformation">The factory information.</param>
        public IElmerioEnginePlugIn CreateComponent(IElmerioEnginePlugInFactoryInformation factoryInformation)
        {
            // The accessor finds the configuration engine by its key among the plug-ins already
            // created.
            IConfigurationEngine configurationEngine = new ConfigurationEngineAccessor(factoryInformation.PlugIns);

            //Create the logging engine, and the logging engine decorator...
            ILoggingEngine loggingEngine = new LoggingEngine(factoryInformation.MessageService, factoryInformation.ServiceDirectory, configurationEngine);
            // The factory returns the decorator, not the engine itself, so every call through the
            // plug-in is logged on failure.
            ILoggingEngine loggingEngineLoggingDecorator = new LoggingEngineLoggingDecorator(loggingEngine, factoryInformation.MessageService);

            //Return the decorated Logging Engine
            return loggingEngineLoggingDecorator;
        }

        #endregion
    }
}

/*
 * Registers the alert engine as a plug-in with no dependencies and builds it on request, returning
 * the engine wrapped in the logging decorator.
 */
using System.Collections.Generic;
using System.Linq;
using ZenmeDor;

namespace Elmerio.Product.EventBroker
{
    public class AlertEnginePlugInFactory : IElmerioEnginePlugInFactory
    {
        #region IDependencyPlugInFactory<IElmerioEnginePlugIn,IElmerioEnginePlugInFactoryInformation,IElmerioEnginePlugInKey> Members

        public IEnumerable<IElmerioEnginePlugInKey> Dependencies { get { return Enumerable.Empty<IElmerioEnginePlugInKey>(); } }

        #endregion

        #region IPlugInFactory<IElmerioEnginePlugIn,IElmerioEnginePlugInKey,IElmerioEnginePlugInFactoryInformation> Members

        public IElmerioEnginePlugInKey PlugInKey
        {
            get { return AlertEnginePlugInKey.Instance; }
        }

        public IElmerioEnginePlugIn CreateComponent(IElmerioEnginePlugInFactoryInformation factoryInformation)
        {
            // Both objects share this message service: the engine subscribes through it and the
            // decorator publishes log entries through it. A null service makes the AlertEngine
            // constructor throw ArgumentNullException.
            var messageService = factoryInformation.MessageService;
            var alertEngine = new AlertEngine(messageService);
            var loggingEngine = new AlertEngineLoggingDecorator(alertEngine,messageService);
            return loggingEngine;
        }

        #endregion
    }
}

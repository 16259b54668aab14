/*
 * Exposes the configuration engine found among the registered plug-ins as an IConfigurationEngine
 * and passes every call through to it.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using ZenmeDor;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>The configuration engine as registered in the plug-ins.</summary>
    public class ConfigurationEngineAccessor : EngineAccessorBase<IConfigurationEngine, ConfigurationEnginePlugInKey>, IConfigurationEngine
    {
        /// <summary>Creates the accessor.</summary>
        public ConfigurationEngineAccessor(IDictionary<IElmerioEnginePlugInKey, IElmerioEnginePlugIn> plugIns) : base(plugIns) { }

        /// <inheritdoc />
        public XDocument RetrieveConfiguration(IElmerioEnginePlugInKey plugInKey)
        {
            // Forwards the key unchanged, so the engine alone decides what happens for a key it
            // does not know.
            return Engine.RetrieveConfiguration(plugInKey);
        }
    }
}

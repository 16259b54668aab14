namespace Elmerio.Product.EventBroker
{
    using System.IO;
    using System.Xml.Linq;
    using ZenmeDor;

    /// <summary>
    /// The retrieval of an engine's configuration from a named configuration file.
    /// </summary>
    public abstract partial class ConfigurationEngineBase
    {
        /// <summary>
        /// Retrieves the configuration of the given engine from the given configuration file; throws when it is missing.
        /// </summary>
        /// <param name="engine">The engine whose configuration is retrieved.</param>
        /// <param name="configurationFile">The configuration file.</param>
        /// <returns>The configuration.</returns>
        public abstract XDocument RetrieveConfiguration(IElmerioEnginePlugInKey engine, FileInfo configurationFile);
    }
}

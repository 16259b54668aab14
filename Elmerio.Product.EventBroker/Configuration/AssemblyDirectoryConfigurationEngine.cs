namespace Elmerio.Product.EventBroker
{
    using System;
    using System.IO;
    using System.Xml.Linq;
    using ZenmeDor;

    /// <summary>
    /// The retrieval of an engine's configuration from a named configuration file.
    /// </summary>
    public partial class AssemblyDirectoryConfigurationEngine
    {
        /// <summary>
        /// Retrieves the configuration of the given engine from the given configuration file.
        /// </summary>
        /// <param name="engine">The engine whose configuration is retrieved.</param>
        /// <param name="configurationFile">The configuration file.</param>
        /// <returns>The configuration.</returns>
        /// <exception cref="ArgumentNullException">Thrown when an argument is null.</exception>
        /// <exception cref="ElmerioConfigurationException">Thrown when the file does not exist.</exception>
        public override XDocument RetrieveConfiguration(IElmerioEnginePlugInKey engine, FileInfo configurationFile)
        {
            return RetrieveConfigurationFromFile(engine, configurationFile, () => { throw GetBadConfigurationException(engine, MissingConfigurationMessage); });
        }

        /// <summary>
        /// Retrieves the configuration of the given engine from the given configuration file, or the default
        /// configuration when the file does not exist.
        /// </summary>
        /// <param name="engine">The engine whose configuration is retrieved.</param>
        /// <param name="configurationFile">The configuration file.</param>
        /// <param name="defaultConfiguration">The configuration returned when the file does not exist.</param>
        /// <returns>The configuration.</returns>
        /// <exception cref="ArgumentNullException">Thrown when an argument is null.</exception>
        public override XDocument RetrieveConfiguration(IElmerioEnginePlugInKey engine, FileInfo configurationFile, XDocument defaultConfiguration)
        {
            if (defaultConfiguration == null)
                throw new ArgumentNullException("defaultConfiguration");

            return RetrieveConfigurationFromFile(engine, configurationFile, () => defaultConfiguration);
        }

        /// <summary>
        /// Reads the given configuration file under the engine's reader lock.
        /// </summary>
        private XDocument RetrieveConfigurationFromFile(IElmerioEnginePlugInKey engine, FileInfo configurationFile, Func<XDocument> missingFunction)
        {
            if (ReferenceEquals(engine, null))
                throw new ArgumentNullException("engine");

            if (configurationFile == null)
                throw new ArgumentNullException("configurationFile");

            XDocument configuration = null;
            Lock.RunWithReaderLock(
                engine,
                LockTime,
                readerWriterLock =>
                    {
                        configurationFile.Refresh();
                        configuration = configurationFile.Exists
                                            ? XDocument.Load(configurationFile.FullName)
                                            : missingFunction();
                    }
                );

            return configuration;
        }
    }
}

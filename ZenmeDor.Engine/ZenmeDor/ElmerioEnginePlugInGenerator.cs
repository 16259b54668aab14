/*
 * Acts as a composite of plug-in factories, seeded with the factories found in the Extensibility
 * subfolder of the given location. The engine adds further factories through Add after
 * construction. As a factory it has no dependencies and reports the ElmerioEnginePlugInKey
 * singleton as its key.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace ZenmeDor
{
    /// <inheritdoc />
    /// <summary>
    /// </summary>
    public class ElmerioEnginePlugInGenerator : PlugInGeneratorComposite<IElmerioEnginePlugInFactory, IElmerioEnginePlugIn, IElmerioEnginePlugInFactoryInformation>, IElmerioEnginePlugInFactoryComposite
    {
        #region Private Other
        /// <summary>
        /// </summary>
        private const string ExtensibilityFolderName = "Extensibility";
        #endregion Private Other

        #region Public Constructors
        /// <summary>
        /// </summary>
        /// <param name="executingAssemblyLocation"></param>
        /// <exception cref="T:System.ArgumentNullException"></exception>
        public ElmerioEnginePlugInGenerator(FileSystemInfo executingAssemblyLocation)
        {
            // A null location throws at once, before any path is built.
            if (null == executingAssemblyLocation)
            {
                throw new ArgumentNullException(nameof(executingAssemblyLocation));
            }

            // For example, a location whose full name is /app gives the folder /app/Extensibility.
            var extensibilityFolder = new DirectoryInfo(Path.Combine(executingAssemblyLocation.FullName, ExtensibilityFolderName));

            // The factories are keyed by string, and only the values are used.
            IDictionary<string, IElmerioEnginePlugInFactory> extensibilityFactories = new ExtensibilityPlugInDictionary<IElmerioEnginePlugInFactory, IElmerioEnginePlugIn, IElmerioEnginePlugInFactoryInformation>(extensibilityFolder);

            // Folder factories are added first, so any added later by the engine come after them.
            AddRange(extensibilityFactories.Values);
        }
        #endregion Public Constructors

        #region Public Properties
        /// <summary>
        /// </summary>
        public IEnumerable<IElmerioEnginePlugInKey> Dependencies => null;

        /// <summary>
        /// </summary>
        public IElmerioEnginePlugInKey PlugInKey => ElmerioEnginePlugInKey.Instance;
        #endregion Public Properties
    }
}

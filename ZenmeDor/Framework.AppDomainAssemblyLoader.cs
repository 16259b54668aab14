namespace ZenmeDor
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using System.Reflection;

    /// <summary>
    /// Provides a mechanism by which assemblies are loaded on an as-requested basis (read: lazily loaded).
    /// Assemblies are embedded in the referencing assembly and a reference to the embedded resource is obtained.
    /// </summary>
    /// <remarks>
    /// The name of the embedded assembly in the containing/hosting/referencing assembly should always be: '{Default Namespace}.Embedded.{Name}.dll.'
    /// </remarks>
    public class AppDomainAssemblyLoader
    {
        /// <summary>
        /// Creates the template for the app domain resource loader template.
        /// </summary>
        private const string AppDomainResourceLoaderTemplate = @"{0}.Embedded.{1}.dll";

        /// <summary>
        /// Defines the buffer size used by <b>AssemblyResolveEventHandler</b> to create the memory stream array size.
        /// </summary>
        private const int BufferSize = 2048;

        /// <summary>
        /// Defines the mutual exclusion thread synchronisation lock used private to the synchronised <b>AssemblyResolveEventHandler</b>.
        /// </summary>
        private readonly object _AssemblyResolveEventHandlerLock = new object();

        /// <summary>
        /// Defines the assembly (full qualified dot notation) and its associated assembly.
        /// </summary>
        private readonly IDictionary<string, Assembly> _AssemblyDictionary;

        /// <summary>
        /// Defines the (default) namespace where the containing assembly resides.
        /// </summary>
        private readonly string _DefaultNamespace;

        /// <summary>
        /// Defines the containing assembly (which possibly contains an embedded referenced assembly).
        /// </summary>
        private readonly Assembly _ContainingAssembly;

        /// <summary>
        /// Initialises a new instance of the <see cref="AppDomainAssemblyLoader"/> class.
        /// </summary>
        /// <param name="defaultNamespace">The (default) namespace where the containing assembly resides.</param>
        /// <param name="containingAssembly">The containing assembly (which possibly contains an embedded referenced assembly).</param>
        /// <exception cref="System.ArgumentNullException">
        /// defaultNamespace is null
        /// or
        /// containingAssembly is null
        /// </exception>
        public AppDomainAssemblyLoader(string defaultNamespace, Assembly containingAssembly)
        {
            if (defaultNamespace == null)
                throw new ArgumentNullException("defaultNamespace");

            if (containingAssembly == null)
                throw new ArgumentNullException("containingAssembly");

            this._DefaultNamespace = defaultNamespace;
            this._ContainingAssembly = containingAssembly;
            this._AssemblyDictionary = new Dictionary<string, Assembly>();

            // Add the event handler for handling AppDomain.CurrentDomain.AssemblyResolve events during creation
            AppDomain.CurrentDomain.AssemblyResolve += this.AssemblyResolveEventHandler;
        }

        /// <summary>
        /// Handles the <see cref="AppDomain.AssemblyResolve"/> event of the current app domain instance.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="args">The <see cref="ResolveEventArgs"/> that provides the arguments of the <see cref="AppDomain.AssemblyResolve"/> event.</param>
        /// <returns>The <see cref="Assembly"/> that resolves the type, assembly, or resource.</returns>
        private Assembly AssemblyResolveEventHandler(object sender, ResolveEventArgs args)
        {
            // Since this may be invoked on multiple threads disregarding the appdomain, we need to synchronise the execution
            lock (this._AssemblyResolveEventHandlerLock)
            {
                // Start with clean logic
                Assembly targetAssembly = null;

                // We were passed dot notation... as ex. "Assembly.Assembly, version=.... : So grab the first element in the collection
                var fullName = args.Name;
                // The requested name still carries version, culture and key text here; only the
                // simple name before the first comma is used for lookup.
                Debug.WriteLine(string.Format("Resolving: {0}", fullName));

                // Substring the name such that we just have the name (and remove the comma and everything following it)
                var fileName = ObtainAssemblyFileName(fullName);

                // Look up an assembly that has already been loaded under this name
                if (!this._AssemblyDictionary.TryGetValue(fileName, out targetAssembly))
                {
                    // The assembly has not been loaded yet
                    Debug.WriteLine(string.Format("Not already loaded: {0}", fileName));

                    // Build the name of the embedded resource as [Namespace].Embedded.[AssemblyName].dll
                    var resourceName = string.Format(AppDomainResourceLoaderTemplate, this._DefaultNamespace, fileName);

                    // Any failure while loading, including a missing resource, is caught and
                    // logged, and the handler returns null so the runtime keeps trying its other
                    // resolvers.
                    try
                    {
                        // Open the stream for the assembly in the resource
                        using (var assemblyFile = this._ContainingAssembly.GetManifestResourceStream(resourceName))
                        {
                            Debug.WriteLine(string.Format("Loading from manifest: {0}", resourceName));
                            // A missing resource yields a null stream, which LoadAssembly rejects;
                            // the catch below then turns that into a null result.
                            targetAssembly = this.LoadAssembly(fileName, assemblyFile);
                        }
                    }
                    catch (Exception e)
                    {
                        Debug.WriteLine(string.Format("Unable to load the embedded resource '{0}' from {1}: {2}", resourceName, this._ContainingAssembly.FullName, e.Message));
                    }
                }
                else
                {
                    // A repeat request for the same simple name returns the cached assembly, so
                    // each embedded dll is loaded at most once per loader.
                    Debug.WriteLine(string.Format("Assembly already loaded: {0}", fileName));
                }

                // Return the target assembly
                return targetAssembly;
            }
        }

        /// <summary>
        /// Loads the specified assembly into this <i>AppDomain</i> given the assembly file name and the read-only stream, synchronously.
        /// </summary>
        /// <param name="assemblyFileName">The assembly file name.</param>
        /// <param name="assemblyFile">The read-only stream pointing to the embedded resource.</param>
        /// <returns>The loaded assembly.</returns>
        /// <exception cref="System.ArgumentOutOfRangeException">
        /// The assembly '{0}' could not be resolved.
        /// </exception>
        private Assembly LoadAssembly(string assemblyFileName, Stream assemblyFile)
        {
            if (assemblyFile == null)
                throw new ArgumentOutOfRangeException(string.Format("The assembly '{0}' could not be resolved.", assemblyFileName));

            byte[] assemblyBuffer;
            using (var memoryStream = new MemoryStream())
            {
                // Write the stream to the memory stream using the buffer
                var buffer = new byte[BufferSize];
                int bufferSize;
                do
                {
                    // Reading stops at the first read that returns fewer bytes than the buffer.
                    // For a 5000 byte resource the reads return 2048, 2048 and 904. A stream that
                    // returns a short read before its end would stop here too early.
                    bufferSize = assemblyFile.Read(buffer, 0, BufferSize);
                    memoryStream.Write(buffer, 0, bufferSize);
                }
                while (bufferSize == BufferSize);

                // Close the memory stream
                memoryStream.Close();

                // Convert the memory stream to an array
                assemblyBuffer = memoryStream.ToArray();
            }

            // Load the assembly and add it to the dictionary
            var targetAssembly = Assembly.Load(assemblyBuffer);
            // The cache key is the simple name with no version, so requests for different versions
            // of the same name all share the first assembly loaded.
            this._AssemblyDictionary[assemblyFileName] = targetAssembly;
            return targetAssembly;
        }

        private static string ObtainAssemblyFileName(string assemblyName)
        {
            if (assemblyName == null)
                throw new ArgumentNullException("assemblyName");

            // Split the assembly name at the first comma, and take the name part
            var parts = assemblyName.Split(new[] { Comma }, SplitCount);
            // Split always returns at least one element, so taking the first part is defined even
            // for an empty name.
            return parts[0];
        }

        #region Private Constants

        /// <summary>
        /// Defines the char constant for a comma (',')
        /// </summary>
        private const char Comma = ',';

        /// <summary>
        /// Defines the number of parts to return for the splitted name.
        /// </summary>
        private const int SplitCount = 2;

        #endregion
    }
}

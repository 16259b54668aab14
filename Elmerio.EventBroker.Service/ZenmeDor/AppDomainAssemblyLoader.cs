using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace ZenmeDor
{
    /// <summary>
    /// In-Memory resource AppDomain Assembly Loader.
    /// </summary>
    public class AppDomainAssemblyLoader
    {
        /// <summary>
        /// The Embedded Resource Name Template.
        /// </summary>
        private const string AppDomainResourceLoaderTemplate = "{0}.Embedded.{1}.dll";
        /// <summary>
        /// The Buffer Size.
        /// </summary>
        private const int BufferSize = 2048;
        /// <summary>
        /// Assembly Name Comma Separator.
        /// </summary>
        private const char Comma = ',';
        /// <summary>
        /// Split on Comma Count.
        /// </summary>
        private const int SplitCount = 2;

        /// <summary>
        /// The Assembly Cache Dictionary.
        /// </summary>
        private readonly IDictionary<string, Assembly> _AssemblyDictionary;
        /// <summary>
        /// The Default Namespace.
        /// </summary>
        private readonly string _DefaultNamespace;
        /// <summary>
        /// The Assembly to Acquire the Embedded Resource from.
        /// </summary>
        private readonly Assembly _ContainingAssembly;

        /// <summary>
        /// Constructs an instance of the Application Domain Assembly Loader.
        /// </summary>
        /// <param name="defaultNamespace">The default Namespace template.</param>
        /// <param name="containingAssembly">The Assembly.</param>
        public AppDomainAssemblyLoader(string defaultNamespace, Assembly containingAssembly)
        {
            if (defaultNamespace == null)
            {
                throw new ArgumentNullException("defaultNamespace");
            }
            if (containingAssembly == null)
            {
                throw new ArgumentNullException("containingAssembly");
            }
            _DefaultNamespace = defaultNamespace;
            _ContainingAssembly = containingAssembly;
            // Subscribed before the cache exists; a resolve request arriving in between would find
            // a null dictionary, so keep this order only while construction runs before any
            // lookup.
            AppDomain.CurrentDomain.AssemblyResolve += AssemblyResolveEventHandler;
            _AssemblyDictionary = new Dictionary<string, Assembly>();
        }

        /// <summary>
        /// The Assembly Resolve Event Handler, to resolve Assemblies from resources.
        /// Note that the Assembly <see cref="AssemblyName.Name"/> must correspond to an embedded resource template
        /// <code>..ContainingNamespace.Embedded.{AssemblyName.Name}.dll"</code>
        /// </summary>
        /// <param name="sender">The Sender.</param>
        /// <param name="args">The Resolve Event Arguments.</param>
        /// <returns>The Resolved Assembly.</returns>
        private Assembly AssemblyResolveEventHandler(object sender, ResolveEventArgs args)
        {
            // Resolve requests can arrive on several threads; the lock keeps one resource from
            // being loaded twice and the dictionary from concurrent writes.
            lock (this)
            {
                Assembly assembly;
                var assemblyName = args.Name;
                // Only the simple name is used as the key, so every version or culture of one
                // assembly maps to the same cached entry.
                var fileName = ObtainAssemblyFileName(assemblyName);
                if (!_AssemblyDictionary.TryGetValue(fileName, out assembly))
                {
                    // With namespace "Elmerio.Product.EventBroker" and name "Foo" this gives
                    // "Elmerio.Product.EventBroker.Embedded.Foo.dll".
                    var rcName = string.Format(AppDomainResourceLoaderTemplate, _DefaultNamespace, fileName);
                    using (var stream = _ContainingAssembly.GetManifestResourceStream(rcName))
                    {
                        // A missing resource leaves the assembly null, which tells the runtime
                        // this handler cannot resolve it; nothing is cached, so a later request
                        // tries the resource again.
                        if (stream != null)
                        {
                            byte[] bytes;
                            using (var output = new MemoryStream())
                            {
                                var buffer = new byte[BufferSize];
                                int read;
                                do
                                {
                                    read = stream.Read(buffer, 0, BufferSize);
                                    output.Write(buffer, 0, read);
                                } while (read == BufferSize);
                                output.Close();
                                // ToArray still returns the written bytes after the stream is
                                // closed.
                                bytes = output.ToArray();
                            }
                            // Loading from bytes gives the assembly no file location, so code
                            // relying on its Location sees no path.
                            assembly = Assembly.Load(bytes);
                            _AssemblyDictionary[fileName] = assembly;
                        }
                    }
                }
                return assembly;
            }
        }

        /// <summary>
        /// Obtains the Assembly FileName from the Assembly Name.
        /// </summary>
        /// <param name="assemblyName">The Assembly Name.</param>
        /// <returns>Assembly FileName.</returns>
        private static string ObtainAssemblyFileName(string assemblyName)
        {
            if (assemblyName == null)
            {
                throw new ArgumentNullException("assemblyName");
            }
            // .NET Assembly fully Qualified Names are Comma seperated, with the AssemblyName First.
            // e.g. "AssemblyName, Version=3.0.0.0, Culture=neutral, PublicKeyToken=2a29e37faefdfb5"
            var split = assemblyName.Split(new[] { Comma }, SplitCount);
            // Split with a count of two always yields at least one element, so the first entry is
            // the simple name even when no comma is present.
            var fileName = split[0];
            return fileName;
        }
    }
}

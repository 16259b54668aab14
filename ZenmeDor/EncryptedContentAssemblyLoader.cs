using System;
using System.Collections.Generic;
using System.Reflection;
using System.IO;

namespace ZenmeDor
{
    /// <summary>
    ///   Responsible for loading embedded assemblies that are 3'rd party required assemblies.
    /// </summary>
    /// <typeparam name = "T"></typeparam>
    public class EncryptedContentAssemblyLoader<T>
        where T : ElmerioLicenseBase<T>
    {


        private const string _AppDomainResourceLoaderTemplate = "{0}.Embedded.{1}.dll.encrypted";
        private const char _Comma = ',';
        private const int _SplitCount = 2;
        private readonly IDictionary<string, Assembly> _AssemblyDictionary;
        private readonly ProductContentStreamDecrypter<T> _Decryptor;
        private readonly string _DefaultNamespace;
        private readonly Assembly _SourceManifestAssembly;

        /// <summary>
        ///   Constructor for <see cref = "EncryptedContentAssemblyLoader{T}" /> that loads encrypted resources from the
        ///   <paramref name = "sourceManifestAssembly" /> that has a namespace path + '.Embedded.' + the assembly name + '.dll.encrypted', e.g. &quot;MonoCross.Resource.Embedded.System.Windows.Forms.dll.encrypted&quot;
        ///   <paramref name = "defaultNamespace" /> is the default namespace for the calling assembly, e.g. if your code was in the assembly &quot;MonoCross.Resource&quot;, then
        ///   this value would be &quot;MonoCross.Resource&quot;. The decryption parameters
        ///   required for de-encryption are encapsulated within the license instance passed in <paramref name = "licenseDetails" />.
        /// </summary>
        /// <param name = "defaultNamespace"></param>
        /// <param name = "licenseDetails"></param>
        /// <param name = "sourceManifestAssembly"></param>
        public EncryptedContentAssemblyLoader(string defaultNamespace,
            T licenseDetails, Assembly sourceManifestAssembly)
        {
            if (defaultNamespace == null)
            {
                throw new ArgumentNullException("defaultNamespace");
            }
            if (licenseDetails == null)
            {
                throw new ArgumentNullException("licenseDetails");
            }
            if (sourceManifestAssembly == null)
            {
                throw new ArgumentNullException("sourceManifestAssembly");
            }
            _DefaultNamespace = defaultNamespace;
            _SourceManifestAssembly = sourceManifestAssembly;
            // From here on, this instance is asked whenever the runtime cannot resolve an
            // assembly. The handler stays registered for the life of the AppDomain.
            AppDomain.CurrentDomain.AssemblyResolve += AssemblyResolveEventHandler;
            _AssemblyDictionary = new Dictionary<string, Assembly>();
            _Decryptor = new ProductContentStreamDecrypter<T>(licenseDetails);
        }

        private Assembly AssemblyResolveEventHandler(object sender, ResolveEventArgs args)
        {
            // Locking serialises concurrent resolve requests, so the dictionary is never modified
            // by two threads at once.
            lock (this)
            {
                string assemblyName = args.Name;
                Assembly assembly;
                // The cache key is the full display name. The same simple name with a different
                // version or culture is therefore decrypted and loaded again.
                if (_AssemblyDictionary.TryGetValue(assemblyName, out assembly) == false)
                {
                    string assemblyFileName = ObtainAssemblyFileName(assemblyName);
                    string resourceName = string.Format(_AppDomainResourceLoaderTemplate,
                        _DefaultNamespace, assemblyFileName);
                    using (Stream resourceStream = _SourceManifestAssembly.GetManifestResourceStream(resourceName))
                    {
                        // If there is no matching resource, this returns null, which lets the
                        // runtime keep looking elsewhere. Nothing is cached for that name.
                        if (resourceStream != null)
                        {
                            byte[] data;
                            using (var memoryStream = new MemoryStream())
                            {
                                _Decryptor.DecryptStream(resourceStream, memoryStream);
                                // MemoryStream.ToArray still works after Close, so the decrypted
                                // bytes remain available.
                                memoryStream.Close();
                                data = memoryStream.ToArray();

                            }
                            assembly = Assembly.Load(data);
                            _AssemblyDictionary[assemblyName] = assembly;
                        }
                    }
                }
                return assembly;
            }
        }

        private static string ObtainAssemblyFileName(string assemblyName)
        {
            if (assemblyName == null)
            {
                throw new ArgumentNullException("assemblyName");
            }
            string[] argumentNameParts = assemblyName.Split(new[]
			{
				_Comma
			}, _SplitCount);
            return argumentNameParts[0];
        }
    }
}

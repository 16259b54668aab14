namespace ZenmeDor.Web
{
    using System;
    using Elmerio.Product.IdentityBroker;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Reflection;

    /// <summary>
    /// The plug-in factories of a studio, keyed by the name of their marker attribute: every public
    /// class of the assemblies in the plug-in folder that carries <typeparamref name="TAttributeMarker"/>
    /// and implements <typeparamref name="TFactory"/> is created once and added under that name.
    /// </summary>
    public class ExtensibilityPlugInDictionary<TFactory, TPlugIn, TFactoryInfo, TAttributeMarker> : Dictionary<string, TFactory>
        where TFactory : class, IPlugInFactory<TPlugIn, TFactoryInfo>
        where TAttributeMarker : ElmerioPlugInFactoryAttributeBase
    {
        private const string AssemblyFileMask = "*.dll";

        private readonly List<string> _PlugInErrors = new List<string>();

        /// <summary>
        /// Initializes a new instance of the dictionary from the assemblies of a folder.
        /// </summary>
        /// <param name="plugInFolder">The folder of the plug-in assemblies.</param>
        /// <param name="branding">The branding of the studio loading the plug-ins.</param>
        public ExtensibilityPlugInDictionary(string plugInFolder, IElmerioBranding branding)
            : this(new DirectoryInfo(plugInFolder ?? throw new ArgumentNullException("plugInFolder")), plugInFolder, branding)
        {
        }

        /// <summary>
        /// Initializes a new instance of the dictionary from the assemblies of a folder.
        /// </summary>
        /// <param name="plugInDirectory">The folder of the plug-in assemblies.</param>
        /// <param name="assemblyFolder">The folder assemblies are resolved from.</param>
        /// <param name="branding">The branding of the studio loading the plug-ins.</param>
        public ExtensibilityPlugInDictionary(DirectoryInfo plugInDirectory, string assemblyFolder, IElmerioBranding branding)
            : base(StringComparer.Ordinal)
        {
            if (plugInDirectory == null)
            {
                throw new ArgumentNullException("plugInDirectory");
            }

            Branding = branding;
            AssemblyFolder = assemblyFolder;
            if (!plugInDirectory.Exists)
            {
                return;
            }

            var loaded = AppDomain.CurrentDomain.GetAssemblies()
                                  .Where(assembly => !assembly.IsDynamic && !string.IsNullOrEmpty(assembly.Location))
                                  .GroupBy(assembly => Path.GetFullPath(assembly.Location), StringComparer.OrdinalIgnoreCase)
                                  .ToDictionary(group => group.Key, group => group.First(), StringComparer.OrdinalIgnoreCase);
            foreach (var file in plugInDirectory.GetFiles(AssemblyFileMask))
            {
                Assembly assembly;
                try
                {
                    if (!loaded.TryGetValue(file.FullName, out assembly))
                    {
                        assembly = Assembly.Load(AssemblyName.GetAssemblyName(file.FullName));
                    }

                    AddFactories(assembly);
                }
                catch (Exception exception) when (exception is BadImageFormatException || exception is FileLoadException || exception is FileNotFoundException || exception is ReflectionTypeLoadException)
                {
                    _PlugInErrors.Add(file.Name + ": " + exception.Message);
                    Trace.TraceWarning("Plug-in assembly {0} was not loaded: {1}", file.FullName, exception.Message);
                }
            }
        }

        /// <summary>
        /// Gets the branding of the studio loading the plug-ins.
        /// </summary>
        public IElmerioBranding Branding { get; private set; }

        /// <summary>
        /// Gets the folder assemblies are resolved from.
        /// </summary>
        public string AssemblyFolder { get; private set; }

        /// <summary>
        /// Gets the assemblies that could not be read, with the reason.
        /// </summary>
        public IEnumerable<string> PlugInErrors
        {
            get { return _PlugInErrors; }
        }

        private void AddFactories(Assembly assembly)
        {
            foreach (var type in assembly.GetExportedTypes())
            {
                if (type.IsAbstract || !typeof(TFactory).IsAssignableFrom(type))
                {
                    continue;
                }

                var marker = (TAttributeMarker)type.GetCustomAttributes(typeof(TAttributeMarker), false).FirstOrDefault();
                if (marker == null || ContainsKey(marker.PlugInName))
                {
                    continue;
                }

                Add(marker.PlugInName, (TFactory)Activator.CreateInstance(type));
            }
        }
    }
}

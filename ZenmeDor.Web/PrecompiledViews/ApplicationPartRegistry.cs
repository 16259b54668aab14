namespace BoC.Web.Mvc.PrecompiledViews
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;
    using System.Web.Mvc;
    using System.Web.WebPages;

    /// <summary>
    /// Serves views compiled into assemblies (RazorGenerator output: classes marked with
    /// <see cref="PageVirtualPathAttribute"/>) and the site's own .cshtml files, which
    /// <see cref="RazorViewCompiler"/> compiles on first use. <see cref="Register"/> adds an
    /// assembly's views; the first registration puts <see cref="PrecompiledViewEngine"/> in front of
    /// the view engines and makes the views the pages' virtual path factory (layouts, _ViewStart).
    /// </summary>
    public static class ApplicationPartRegistry
    {
        private static readonly object Lock = new object();

        private static readonly Dictionary<string, Type> Views = new Dictionary<string, Type>(StringComparer.OrdinalIgnoreCase);

        private static readonly HashSet<Assembly> Assemblies = new HashSet<Assembly>();

        private static PrecompiledViewEngine _Engine;

        /// <summary>
        /// Registers the precompiled views of an assembly; an assembly registered again is skipped.
        /// </summary>
        public static void Register(Assembly assembly)
        {
            if (assembly == null)
            {
                throw new ArgumentNullException("assembly");
            }

            lock (Lock)
            {
                if (!Assemblies.Add(assembly))
                {
                    return;
                }

                foreach (var type in LoadableTypes(assembly).Where(type => typeof(WebPageRenderingBase).IsAssignableFrom(type) && !type.IsAbstract))
                {
                    var attribute = (PageVirtualPathAttribute)type.GetCustomAttributes(typeof(PageVirtualPathAttribute), false).FirstOrDefault();
                    if (attribute != null && !Views.ContainsKey(attribute.VirtualPath))
                    {
                        Views.Add(attribute.VirtualPath, type);
                    }
                }

                if (_Engine == null)
                {
                    _Engine = new PrecompiledViewEngine();
                    ViewEngines.Engines.Insert(0, _Engine);
                    VirtualPathFactoryManager.RegisterVirtualPathFactory(new PrecompiledVirtualPathFactory());
                }
            }
        }

        /// <summary>
        /// Gets the view class of a virtual path ("~/Views/Home/Index.cshtml"): a registered
        /// precompiled class, else the compiled .cshtml file of the site, else null.
        /// </summary>
        public static Type GetViewType(string virtualPath)
        {
            if (virtualPath == null)
            {
                return null;
            }

            Type type;
            lock (Lock)
            {
                if (Views.TryGetValue(virtualPath, out type))
                {
                    return type;
                }
            }

            return RazorViewCompiler.GetViewType(virtualPath);
        }

        /// <summary>
        /// Tells whether a virtual path has a view (precompiled or a .cshtml file of the site).
        /// </summary>
        public static bool ViewExists(string virtualPath)
        {
            if (virtualPath == null)
            {
                return false;
            }

            lock (Lock)
            {
                if (Views.ContainsKey(virtualPath))
                {
                    return true;
                }
            }

            return RazorViewCompiler.FileExists(virtualPath);
        }

        private static IEnumerable<Type> LoadableTypes(Assembly assembly)
        {
            try
            {
                return assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException exception)
            {
                return exception.Types.Where(type => type != null);
            }
        }
    }
}

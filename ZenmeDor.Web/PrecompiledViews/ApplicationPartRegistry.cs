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

    /// <summary>
    /// A Razor view engine whose views are the registered precompiled classes: it looks views up at
    /// the usual Razor locations and creates the class registered for the path.
    /// </summary>
    public class PrecompiledViewEngine : VirtualPathProviderViewEngine
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PrecompiledViewEngine"/> class.
        /// </summary>
        public PrecompiledViewEngine()
        {
            AreaViewLocationFormats = new[] { "~/Areas/{2}/Views/{1}/{0}.cshtml", "~/Areas/{2}/Views/Shared/{0}.cshtml" };
            AreaMasterLocationFormats = AreaViewLocationFormats;
            AreaPartialViewLocationFormats = AreaViewLocationFormats;
            ViewLocationFormats = new[] { "~/Views/{1}/{0}.cshtml", "~/Views/Shared/{0}.cshtml" };
            MasterLocationFormats = ViewLocationFormats;
            PartialViewLocationFormats = ViewLocationFormats;
            FileExtensions = new[] { "cshtml" };
        }

        /// <inheritdoc/>
        protected override bool FileExists(ControllerContext controllerContext, string virtualPath)
        {
            return ApplicationPartRegistry.ViewExists(virtualPath);
        }

        /// <inheritdoc/>
        protected override IView CreatePartialView(ControllerContext controllerContext, string partialPath)
        {
            return new PrecompiledView(partialPath, null, false);
        }

        /// <inheritdoc/>
        protected override IView CreateView(ControllerContext controllerContext, string viewPath, string masterPath)
        {
            return new PrecompiledView(viewPath, masterPath, true);
        }
    }

    /// <summary>
    /// Creates the pages of layouts and _ViewStart files from the registered views.
    /// </summary>
    public class PrecompiledVirtualPathFactory : IVirtualPathFactory
    {
        /// <inheritdoc/>
        public bool Exists(string virtualPath)
        {
            return ApplicationPartRegistry.ViewExists(virtualPath);
        }

        /// <inheritdoc/>
        public object CreateInstance(string virtualPath)
        {
            var type = ApplicationPartRegistry.GetViewType(virtualPath);
            if (type == null)
            {
                return null;
            }

            var page = (WebPageExecutingBase)Activator.CreateInstance(type);
            page.VirtualPath = virtualPath;
            return page;
        }
    }

    /// <summary>
    /// Renders one precompiled view class the way <see cref="RazorView"/> renders a compiled .cshtml.
    /// </summary>
    public class PrecompiledView : IView
    {
        private readonly string _VirtualPath;

        private readonly string _LayoutPath;

        private readonly bool _RunViewStartPages;

        /// <summary>
        /// Initializes a new instance of the <see cref="PrecompiledView"/> class.
        /// </summary>
        public PrecompiledView(string virtualPath, string layoutPath, bool runViewStartPages)
        {
            if (virtualPath == null)
            {
                throw new ArgumentNullException("virtualPath");
            }

            _VirtualPath = virtualPath;
            _LayoutPath = layoutPath;
            _RunViewStartPages = runViewStartPages;
        }

        /// <inheritdoc/>
        public void Render(ViewContext viewContext, System.IO.TextWriter writer)
        {
            if (viewContext == null)
            {
                throw new ArgumentNullException("viewContext");
            }

            var type = ApplicationPartRegistry.GetViewType(_VirtualPath);
            if (type == null)
            {
                throw new InvalidOperationException("No precompiled view is registered for " + _VirtualPath + ".");
            }

            var page = (WebViewPage)Activator.CreateInstance(type);
            page.VirtualPath = _VirtualPath;
            page.ViewContext = viewContext;
            page.ViewData = viewContext.ViewData;
            page.InitHelpers();
            if (!string.IsNullOrEmpty(_LayoutPath))
            {
                page.Layout = _LayoutPath;
            }

            WebPageRenderingBase startPage = null;
            if (_RunViewStartPages)
            {
                startPage = StartPage.GetStartPage(page, "_ViewStart", new[] { "cshtml" });
            }

            page.ExecutePageHierarchy(new WebPageContext(viewContext.HttpContext, null, null), writer, startPage);
        }
    }
}

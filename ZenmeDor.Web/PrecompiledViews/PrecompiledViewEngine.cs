namespace BoC.Web.Mvc.PrecompiledViews
{
    using System.Web.Mvc;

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
}

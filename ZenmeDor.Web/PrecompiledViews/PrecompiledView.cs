/*
 * Resolves the page type for the stored virtual path through ApplicationPartRegistry, instantiates
 * it, hands it the view context and data, then executes it with an optional layout override and
 * the _ViewStart pages.
 */
namespace BoC.Web.Mvc.PrecompiledViews
{
    using System;
    using System.Web.Mvc;
    using System.Web.WebPages;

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

            // The type needs a public parameterless constructor and must derive from WebViewPage,
            // or this line throws.
            var page = (WebViewPage)Activator.CreateInstance(type);
            page.VirtualPath = _VirtualPath;
            page.ViewContext = viewContext;
            page.ViewData = viewContext.ViewData;
            // Runs after ViewContext and ViewData are set, because the Html, Ajax and Url helpers
            // are built from them.
            page.InitHelpers();
            // A null or empty layout path keeps whatever layout the page sets itself.
            if (!string.IsNullOrEmpty(_LayoutPath))
            {
                page.Layout = _LayoutPath;
            }

            WebPageRenderingBase startPage = null;
            if (_RunViewStartPages)
            {
                // Finds the _ViewStart.cshtml files from the view's folder upward; the returned
                // start page runs them and then the view.
                startPage = StartPage.GetStartPage(page, "_ViewStart", new[] { "cshtml" });
            }

            // No model is passed to the context; the page reads its model through the ViewData set
            // above.
            page.ExecutePageHierarchy(new WebPageContext(viewContext.HttpContext, null, null), writer, startPage);
        }
    }
}

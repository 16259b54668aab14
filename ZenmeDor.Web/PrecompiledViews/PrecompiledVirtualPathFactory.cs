namespace BoC.Web.Mvc.PrecompiledViews
{
    using System;
    using System.Web.WebPages;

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
}

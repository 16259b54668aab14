namespace ZenmeDor.Web
{
    using System;
    using Elmerio.Product.IdentityBroker;
    using System.Web.Mvc;
    using System.Web.Routing;

    /// <summary>
    /// URL helpers of the studios.
    /// </summary>
    public static class UrlHelperExtensions
    {
        /// <summary>
        /// The folder of the web icons.
        /// </summary>
        public const string WebIconFolder = "~/Content/Icons/";

        /// <summary>
        /// Gets the URL of a web icon by its file name.
        /// </summary>
        public static string WebIcon(this UrlHelper urlHelper, string iconName)
        {
            if (urlHelper == null)
            {
                throw new ArgumentNullException("urlHelper");
            }

            return urlHelper.Content(WebIconFolder + iconName);
        }

        /// <summary>
        /// Gets the name of the controller executing the request.
        /// </summary>
        public static string ExecutingControllerName(this RouteData routeData)
        {
            if (routeData == null)
            {
                throw new ArgumentNullException("routeData");
            }

            return (string)routeData.Values["controller"];
        }

        /// <summary>
        /// Gets the branding of the controller executing the view.
        /// </summary>
        public static IElmerioBranding GetCurrentBranding(this HtmlHelper htmlHelper)
        {
            if (htmlHelper == null)
            {
                throw new ArgumentNullException("htmlHelper");
            }

            var controller = htmlHelper.ViewContext.Controller as ElmerioController;
            return controller == null ? null : controller.Branding;
        }
    }
}

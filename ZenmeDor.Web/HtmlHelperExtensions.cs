namespace ZenmeDor.Web
{
    using System;
    using System.Globalization;
    using System.Web;
    using System.Web.Mvc;

    /// <summary>
    /// HTML helpers of the studios.
    /// </summary>
    public static class HtmlHelperExtensions
    {
        /// <summary>
        /// Renders a part of the page that an action fills and refreshes every
        /// <paramref name="timeout"/> milliseconds (Content/Site.js loads it); without script the
        /// part links to <paramref name="fallbackController"/>'s index.
        /// </summary>
        public static MvcHtmlString ActionRefresh(this HtmlHelper htmlHelper, UrlHelper urlHelper, string id, int timeout, string actionName, object routeValues, string fallbackController, string onLoading, string onLoaded)
        {
            if (urlHelper == null)
            {
                throw new ArgumentNullException("urlHelper");
            }

            return RefreshPart(id, timeout, urlHelper.Action(actionName, routeValues), urlHelper.Action("Index", fallbackController, new { area = string.Empty }), onLoading, onLoaded);
        }

        /// <summary>
        /// Renders a part of the page that an action of a controller fills and refreshes every
        /// <paramref name="timeout"/> milliseconds; without script the part links to <paramref name="fallbackUrl"/>.
        /// </summary>
        public static MvcHtmlString ActionRefresh(this HtmlHelper htmlHelper, UrlHelper urlHelper, string id, int timeout, string actionName, string controllerName, object routeValues, string fallbackUrl, string onLoading, string onLoaded)
        {
            if (urlHelper == null)
            {
                throw new ArgumentNullException("urlHelper");
            }

            return RefreshPart(id, timeout, urlHelper.Action(actionName, controllerName, routeValues), fallbackUrl, onLoading, onLoaded);
        }

        private static MvcHtmlString RefreshPart(string id, int timeout, string url, string fallbackUrl, string onLoading, string onLoaded)
        {
            var part = new TagBuilder("div");
            part.MergeAttribute("id", id);
            part.MergeAttribute("data-load", url);
            part.MergeAttribute("data-refresh", timeout.ToString(CultureInfo.InvariantCulture));
            if (!string.IsNullOrEmpty(onLoading))
            {
                part.MergeAttribute("data-loading", onLoading);
            }

            if (!string.IsNullOrEmpty(onLoaded))
            {
                part.MergeAttribute("data-loaded", onLoaded);
            }

            var fallback = new TagBuilder("a");
            fallback.MergeAttribute("href", fallbackUrl ?? url);
            fallback.SetInnerText(url);
            return new MvcHtmlString(part.ToString() + "<noscript>" + fallback + "</noscript>");
        }
    }
}

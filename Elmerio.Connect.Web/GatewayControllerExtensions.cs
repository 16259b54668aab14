/*
 * Builds the markup for a gateway operations button, either for one gateway or for the whole
 * gateway list. Each method first builds an Ajax dialog with RenderExtensions.AjaxFunctionDialog,
 * bound to a div id and an action URL. It adds that dialog to a named list in the view data
 * instead of putting it in the returned string. It then returns a span with two versions of the
 * same button: one for script-enabled browsers that carries the div id, and one inside noscript
 * that is a plain link to the same action URL.
 */
using System;
using System.Web;
using System.Web.Mvc;
using ZenmeDor;
using System.Web.Routing;
using ZenmeDor.Web;
using Elmerio.Connect.Web.Extensions;

namespace Elmerio.Connect.Web
{
	/// <summary>
	/// Provides extension methods for gateway controllers.
	/// </summary>
	public static class GatewayControllerExtensions
	{
		/// <summary>
		/// Renders the core operations a gateway can perform.
		/// </summary>
		/// <param name="html"> The HTML. </param>
		/// <param name="url"> The URL helper to use </param>
        /// <param name="gatewayId"> The gateway to which the operation applies </param>
		/// <returns>The core operations menu.</returns>
        public static MvcHtmlString RenderGatewayOperationsMenu(this HtmlHelper html, UrlHelper url, Guid gatewayId)
		{
            // The div id links the dialog registered below to the script-enabled button, and is
            // functions_ followed by the Guid in its default hyphenated text form.
            string divId = "functions_" + gatewayId;
            // One action URL serves both the Ajax dialog and the noscript fallback link, so a
            // routing change affects both.
            string url2 = url.Action("StandardGatewayFunctions", "Gateway", new { gatewayId = gatewayId });
            string dialog = RenderExtensions.AjaxFunctionDialog(html, "StandardGatewayFunctions", divId, url2);
            // The dialog goes into the view-data list named StandardGatewaysFunctions, not into
            // the returned string.
            RenderExtensions.AddListItem(html.ViewData, "StandardGatewaysFunctions", dialog);

            // The {0} slot gets the id attribute only in the script-enabled copy, so only one
            // element in this menu carries the div id.
            string menuTemplate = @"<span title=""" + GatewayResources.FunctionMenuBtnTitle + @""" alt=""" + GatewayResources.FunctionMenuBtnTitle + @""" class=""OperationButton m-btn mini mini-form"" {0} >" + GatewayResources.FunctionMenuBtnText + @"</span>";
            var menuScriptOnly = string.Format(menuTemplate, @"id=""" + divId + @"""");
            var menuNoScript = string.Format(menuTemplate, string.Empty);

            // Script-enabled clients see a javascript:; anchor inside the scriptonly span, while
            // the noscript anchor goes straight to the action URL.
            string menu = @"<span>&nbsp;"
                        + @"<span class=""scriptonly""><a href=""" + @"javascript:;" + @""">" + menuScriptOnly + @"</a></span>"
                        + @"<noscript><a href=""" + url2 + @"""/>" + menuNoScript + @"</a></noscript>"
                        + @"</span>";

            // Wrapping the string in MvcHtmlString stops the view engine from HTML-encoding the
            // markup again.
            return new MvcHtmlString(menu);
		}

        /// <summary>
        /// Uses the same layout as the per-gateway menu, but with the fixed id functions_gateways,
        /// an action URL with no route values, and the GatewaysFunctions view-data list.
        /// </summary>
        public static MvcHtmlString RenderGatewaysOperationsMenu(this HtmlHelper html, UrlHelper url)
        {
            string divId = "functions_" + "gateways";
            string url2 = url.Action("GatewaysFunctions", "Gateway");
            string dialog = RenderExtensions.AjaxFunctionDialog(html, "GatewaysFunctions", divId, url2);
            RenderExtensions.AddListItem(html.ViewData, "GatewaysFunctions", dialog);

            string menuTemplate = @"<span title=""" + GatewayResources.FunctionMenuBtnTitle + @""" alt=""" + GatewayResources.FunctionMenuBtnTitle + @""" class=""OperationButton m-btn mini mini-form"" {0} >" + GatewayResources.FunctionMenuBtnText + @"</span>";
            var menuScriptOnly = string.Format(menuTemplate, @"id=""" + divId + @"""");
            var menuNoScript = string.Format(menuTemplate, string.Empty);

            string menu = @"<span>&nbsp;"
                        + @"<span class=""scriptonly""><a href=""" + @"javascript:;" + @""">" + menuScriptOnly + @"</a></span>"
                        + @"<noscript><a href=""" + url2 + @"""/>" + menuNoScript + @"</a></noscript>"
                        + @"</span>";

            return new MvcHtmlString(menu);
        }
	}
}

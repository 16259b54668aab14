/*
 * Provides HTML helpers for link pages and a mapping from link remoting data to its view model.
 * Both menu helpers follow the same sequence: build the functions action URL, register an Ajax
 * dialog script in the view data list, then return button markup that has a script variant and a
 * noscript fallback link. Key names are kept here as string constants.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Web;
using System.Web.Mvc;
using ZenmeDor.Web;
using ZenmeDor.Web.Authorization;
using Elmerio.Product.IdentityBroker;
using Elmerio.Product.Plus;

namespace Elmerio.Connect.Web
{
    public static class LinkViewExtensions
    {
        /// <summary>
        /// These key strings are matched verbatim, so changing a value changes every lookup that
        /// uses these constants.
        /// </summary>
        public const string DynamicLinkIdKey = "LinkId";
        public const string DynamicFilterIdKey = "FilterId";
        public const string DynamicJoinIdKey = "JoinId";
        public const string DynamicMappingIdKey = "mappingId";

        public const string PreviousProvisionId = "PreviousProvisionId";
        public const string IsIncoming = "IsIncoming";
        public const string ProvisioningStep = "ProvisioningStep";

        /// <summary>
        /// Renders the operations menu for links
        /// </summary>
        public static MvcHtmlString RenderLinksOperationsMenu(this HtmlHelper html, UrlHelper url, bool testModeEnabled, Guid? groupId = null)
        {
            const string functionMenu = "functions_" + "Links";
            // isScripted is false so the same URL also works as the plain noscript target;
            // testModeEnabled and groupId are passed along as route values.
            var functionsUrl = url.Action("LinksFunctions", "Link", new { isScripted = false, testModeEnabled, groupId });
            var script = html.AjaxFunctionDialog("LinksFunctions", functionMenu, functionsUrl);
            // The dialog script is stored in the view data list under LinksFunctions instead of
            // being part of the returned markup.
            html.ViewData.AddListItem("LinksFunctions", script);
            var manageButtonBase = @"<span title=""" + "Functions" + @""" alt=""" + "Functions" + @""" class=""OperationButton m-btn mini mini-form"" {0} >" + PlusResources.OperationsMenuText + @"</span>";
            // The script variant carries an id built from the same functionMenu string given to
            // AjaxFunctionDialog, so the two stay matched; the noscript variant gets no id.
            var manageButtonJavascript = string.Format(manageButtonBase, ("id=\"" + functionMenu + "\""));
            var manageButtonNoscript = string.Format(manageButtonBase, string.Empty);
            const string LinkJavascriptEscape = "javascript:;";
            // This builds a function dialogue menu or a hyperlink to the path depending on the capabilities of the browser.
            var manageButton = @"<span>&nbsp;<span class=""scriptonly""><a href=""" + LinkJavascriptEscape + @""">" + manageButtonJavascript + @"</a></span>"
                               + @"<noscript>"
                               + @"<a href=""" + functionsUrl + @"""/>" + manageButtonNoscript + @"</a>"
                               + @"</noscript></span>";
            // MvcHtmlString marks the markup as already encoded, so Razor writes it without
            // escaping it again.
            return new MvcHtmlString(manageButton);
        }
        /// <summary>
        /// Copies eight properties from the remoting object into a new view model; any other view
        /// model properties keep their defaults, and a null remoting argument throws
        /// NullReferenceException.
        /// </summary>
        public static LinkViewInformation ToView(this LinkRemotingInformation remoting)
        {
            return new LinkViewInformation()
            {
                Key = remoting.Key,
                DisplayName = remoting.DisplayName,
                AdapterId = remoting.AdapterId,
                LockerId = remoting.LockerId,
                BaselineRepeatLimit = remoting.BaselineRepeatLimit,
                Enabled = remoting.Enabled,
                QueueMissed = remoting.QueueMissed,
                JoinExecutorName = remoting.JoinExecutorName
            };
        }

        /// <summary>
        /// Renders the operations menu for link details
        /// </summary> 
        public static MvcHtmlString RenderLinkDetailsOperationsMenu(this HtmlHelper html, UrlHelper url,  Guid linkId)
        {
            const string functionMenu = "functions_" + "linkDetails";
            // Same pattern as the links menu, but the URL targets LinkDetailsFunctions and carries
            // the link id, and the script is stored under LinkDetailsFunctions.
            var functionsUrl = url.Action("LinkDetailsFunctions", "Link", new { isScripted = false, linkId = linkId });
            var script = html.AjaxFunctionDialog("LinkDetailsFunctions", functionMenu, functionsUrl);
            html.ViewData.AddListItem("LinkDetailsFunctions", script);
            var manageButtonBase = @"<span title=""" + "Functions" + @""" alt=""" + "Functions" + @""" class=""OperationButton m-btn mini mini-form"" {0} >" + PlusResources.OperationsMenuText + @"</span>";
            var manageButtonJavascript = string.Format(manageButtonBase, ("id=\"" + functionMenu + "\""));
            var manageButtonNoscript = string.Format(manageButtonBase, string.Empty);
            const string LinkJavascriptEscape = "javascript:;";
            // This builds a function dialogue menu or a hyperlink to the path depending on the capabilities of the browser.
            var manageButton = @"<span>&nbsp;<span class=""scriptonly""><a href=""" + LinkJavascriptEscape + @""">" + manageButtonJavascript + @"</a></span>"
                               + @"<noscript>"
                               + @"<a href=""" + functionsUrl + @"""/>" + manageButtonNoscript + @"</a>"
                               + @"</noscript></span>";
            return new MvcHtmlString(manageButton);
        }
    }
}

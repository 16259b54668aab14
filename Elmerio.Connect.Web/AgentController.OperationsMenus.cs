/*
 * Builds the HTML for the operations button shown beside one agent or beside the agent list. Each
 * helper registers an AJAX function dialog in view data, bound to a container id, and then returns
 * a button whose span carries that same id, so the two ids must stay matched. A noscript copy of
 * the button has no id and links straight to the action address.
 * StandardAgentFunctionsViewInformation carries the agent id and type for the per-agent functions
 * view.
 */
namespace Elmerio.Connect.Web
{
    using System;
    using System.Linq;
    using System.Web;
    using System.Web.Mvc;
    using Elmerio.Connect.Web.Client;
    using Elmerio.Connect.Web.Extensions;
    using ZenmeDor;
    using ZenmeDor.Collections;
    using ZenmeDor.Scheduling;
    using ZenmeDor.Web;
    using ZenmeDor.Web.Authorization;
    using ZenmeDor.Web.SiteMap;
    using Elmerio.IdentityBroker.Client;
    using Elmerio.Product.IdentityBroker;

    /// <summary>
    /// Represents the standard agent functions view model.
    /// </summary>
    public class StandardAgentFunctionsViewInformation
    {
        /// <summary>
        /// Provides the identiifer of the agent.
        /// </summary>
        public Guid AgentId
        {
            get;
            set;
        }

        /// <summary>
        /// provides the agent reference.
        /// </summary>
        public string Type
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Represents custom extension methods for the agent controller.
    /// </summary>
    public static class AgentControllerExtensions
    {
        /// <summary>
        /// Renders the agent operations menu.
        /// </summary>
        /// <param name="html">The HTML context.</param>
        /// <param name="url">The URL context.</param>
        /// <param name="agentId">The agent identifier.</param>
        public static MvcHtmlString RenderAgentOperationsMenu(this HtmlHelper html, UrlHelper url, Guid agentId)
        {
            // The container id is "functions_" plus the agent Guid in its default hyphenated form,
            // so each agent on a page gets a distinct id.
            string functionContainerId = string.Concat("functions_", agentId);

            string functionAddress = url.Action("StandardAgentFunctions", "Agent", new { agentId = agentId });

            // The dialog is bound to functionContainerId, and the span id built below must be
            // identical to it.
            string functionDialog = html.AjaxFunctionDialog("StandardAgentFunctions", functionContainerId, functionAddress);

            // The dialog markup goes into view data, not into the returned string; only the button
            // markup is returned.
            html.ViewData.AddListItem("StandardAgentsFunctions", functionDialog);

            // The {0} slot takes either the id attribute or nothing. The resource texts joined
            // into this format must contain no braces, because string.Format would read them as
            // placeholders.
            string htmlFormat = @"<span title=""" + AgentResources.FunctionMenuBtnTitle + @""" alt=""" + AgentResources.FunctionMenuBtnTitle + @""" class=""OperationButton m-btn mini mini-form"" {0} >" + AgentResources.FunctionMenuBtnText + "</span>";

            string scriptFunctionsContainer = string.Format(htmlFormat, @"id=""" + functionContainerId + @"""");

            string noScriptFunctionsContainer = string.Format(htmlFormat, string.Empty);

            // With script, a javascript:; anchor wraps the span that carries the id. In the
            // noscript branch, the anchor links to functionAddress, so the action still opens as
            // an ordinary page.
            string html1 = "<span>&nbsp;<span class=\"scriptonly\"><a href=\"" + "javascript:;" + "\">" + scriptFunctionsContainer + "</a></span><noscript><a href=\"" + functionAddress + "\"/>" + noScriptFunctionsContainer + "</a></noscript></span>";

            return new MvcHtmlString(html1);
        }

        /// <summary>
        /// Renders the agents operations menu.
        /// </summary>
        /// <param name="html">The HTML context.</param>
        /// <param name="url">The URL context.</param>
        public static MvcHtmlString RenderAgentsOperationsMenu(this HtmlHelper html, UrlHelper url)
        {
            // Uses the fixed id "functions_agents" instead of an agent Guid, because the
            // AgentsFunctions action takes no route values.
            string functionContainerId = string.Concat("functions_", "agents");

            string functionAddress = url.Action("AgentsFunctions", "Agent");

            string functionDialog = html.AjaxFunctionDialog("AgentsFunctions", functionContainerId, functionAddress);

            html.ViewData.AddListItem("AgentsFunctions", functionDialog);


            // Uses the same template and layout as the per-agent menu; only the id, the address
            // and the view data key differ.
            string htmlFormat = @"<span title=""" + AgentResources.FunctionMenuBtnTitle + @""" alt=""" + AgentResources.FunctionMenuBtnTitle + @""" class=""OperationButton m-btn mini mini-form"" {0} >" + AgentResources.FunctionMenuBtnText + "</span>";

            string scriptFunctionsContainer = string.Format(htmlFormat, @"id=""" + functionContainerId + @"""");

            string noScriptFunctionsContainer = string.Format(htmlFormat, string.Empty);

            string html1 = "<span>&nbsp;<span class=\"scriptonly\"><a href=\"" + "javascript:;" + "\">" + scriptFunctionsContainer + "</a></span><noscript><a href=\"" + functionAddress + "\"/>" + noScriptFunctionsContainer + "</a></noscript></span>";

            return new MvcHtmlString(html1);
        }
    }
}

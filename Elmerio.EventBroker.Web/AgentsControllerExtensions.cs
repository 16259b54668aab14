/*
 * Builds an HTML-encoded agent heading for MVC views by filling a resource template.
 */
using System.Web.Mvc;
using System.Web.Mvc.Html;

namespace Elmerio.EventBroker.Web {
    public static class AgentsControllerExtensions  {
        public static MvcHtmlString CreateAgentTitle(this HtmlHelper htmlHelper, string agentName, string createOrUpdate) {
            // The template receives createOrUpdate as {0} and agentName as {1}, each HTML-encoded
            // before insertion.
            string heading = string.Format(AgentsControllerResources.CreateAgentHeadingTemplate, htmlHelper.Encode(createOrUpdate), htmlHelper.Encode(agentName));
            // Returning MvcHtmlString keeps the view from encoding the already-encoded text a
            // second time.
            return MvcHtmlString.Create(heading);
        }
    }
}

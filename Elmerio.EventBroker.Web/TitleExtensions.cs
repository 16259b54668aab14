using System.Web;
using System.Web.Mvc;

namespace Elmerio.EventBroker.Web
{
    /// <summary>
    /// Renders page headings.
    /// </summary>
    public static class TitleExtensions
    {
        /// <summary>
        /// Renders the text, HTML-encoded, as the page's heading.
        /// </summary>
        /// <param name="htmlHelper">The HTML helper.</param>
        /// <param name="title">The heading text.</param>
        /// <returns>The heading element.</returns>
        public static IHtmlString Title(this HtmlHelper htmlHelper, string title)
        {
            var heading = new TagBuilder("h2");
            heading.SetInnerText(title);
            return MvcHtmlString.Create(heading.ToString());
        }
    }
}

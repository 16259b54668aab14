/*
 * HTML helpers for the about page. One fills the branded about text with the four parts of the web
 * assembly's version; the other builds a mailto link.
 */
using System;
using System.Reflection;
using System.Web.Mvc;
using Elmerio.Product.EventBroker;

namespace Elmerio.EventBroker.Web
{
    public static class AboutControllerExtensions
    {
        public static MvcHtmlString CreateAboutMessage(this HtmlHelper htmlHelper)
        {
            var version = Assembly.GetAssembly(typeof(MvcApplication)).GetName().Version;
            var formattedString = string.Format(EventBrokerBranding.Instance.AboutInformation, version.Major, version.Minor, version.Build, version.Revision);
            // Newlines become <br /> tags so the text keeps its line breaks in HTML, and wrapping
            // it in MvcHtmlString keeps those tags from being encoded.
            formattedString = formattedString.Replace(Environment.NewLine, "<br />");
            return new MvcHtmlString(formattedString);
        }

        public static string CreateMailToLink(this HtmlHelper htmlHelper, string address, string subject)
        {
            return string.Format("mailto:{0}?subject={1}", address, subject);
        }
    }
}

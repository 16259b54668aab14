namespace ASP
{
    using System;
    using System.Web;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.Routing;
    using Elmerio.Connect.Web;
    using Elmerio.Connect.Web.Extensions;
    using ZenmeDor;
    using ZenmeDor.Web;
    using Elmerio.Product.IdentityBroker;
    using Elmerio.Product.Plus;



    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Areas/Extensibility/Views/Plus/Index.cshtml")]
    public class _Areas_Extensibility_Views_Plus_Index_cshtml : System.Web.Mvc.WebViewPage<Elmerio.Connect.Web.PlusIndexViewInformation>
    {
        public _Areas_Extensibility_Views_Plus_Index_cshtml()
        {
        }

        public override void Execute()
        {

WriteLiteral("\r\n");



WriteLiteral("\r\n");




int? linksCount;
Elmerio.Connect.Web.TryParseToNullable.FromInt(ViewContext.HttpContext.Request.QueryString.Get("linksCount"), out linksCount);

int? lockersCount;
Elmerio.Connect.Web.TryParseToNullable.FromInt(ViewContext.HttpContext.Request.QueryString.Get("lockersCount"), out lockersCount);

WriteLiteral("\r\n<h2>");

Write(PlusResources.HomeLinksHeading);

WriteLiteral("</h2>\r\n\r\n");


if (Model.SchedulerEnabled)
{

WriteLiteral("    <div>\r\n        ");

Write(Html.ActionRefresh(Url, "LinksRefresh", 10000, "Links", new { linksCount, area = "Extensibility", controller = "Plus" }, "Home", "function(cache) { }", "function(cache) { $(\'.scriptonly\').show(); $(\'.noscript\').hide(); }"));

WriteLiteral("\r\n    </div>\r\n");


}
else
{

WriteLiteral("    <p>");

Write(PlusResources.SchedulerDisabledLinksMessage);

WriteLiteral("</p>\r\n");


}

WriteLiteral("\r\n<h2>");

Write(PlusResources.HomeLockersHeading);

WriteLiteral("</h2>\r\n\r\n");


if (Model.SchedulerEnabled)
{

WriteLiteral("    <div>\r\n        ");

Write(Html.ActionRefresh(Url, "LockersRefresh", 10000, "Lockers", new { lockersCount, area = "Extensibility", controller = "Plus" }, "Home", "function(cache) { }", "function(cache) { $(\'.scriptonly\').show(); $(\'.noscript\').hide(); }"));

WriteLiteral("\r\n    </div>\r\n");


}
else
{

WriteLiteral("    <p>");

Write(PlusResources.SchedulerDisabledLockersMessage);

WriteLiteral("</p>\r\n");


}




        }
    }
}
#pragma warning restore 1591

namespace ASP
{
    using System;
    using System.Linq;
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
    [System.Web.WebPages.PageVirtualPathAttribute("~/Areas/Extensibility/Views/Plus/Links.cshtml")]
    public class _Areas_Extensibility_Views_Plus_Links_cshtml : System.Web.Mvc.WebViewPage<Elmerio.Connect.Web.CurrentLinksStates>
    {
        public System.Web.WebPages.HelperResult RenderInnerLinksRunning(ILinkJobInformation jobInformation,
              string runningText, string loadingImageUrl)
        {
            return new System.Web.WebPages.HelperResult(__razor_helper_writer =>
            {
            if (jobInformation != null && jobInformation.Running)
            {
WriteLiteralTo(__razor_helper_writer, "        <span class=\"LinkAndStatusSeparator\">-</span>\r\n");

WriteLiteralTo(__razor_helper_writer, "        <span>");

WriteTo(__razor_helper_writer, runningText);

WriteLiteralTo(__razor_helper_writer, "</span>\r\n");

WriteLiteralTo(__razor_helper_writer, "        <span class=\"LinkAndStatusSeparator\">-</span>\r\n");

WriteLiteralTo(__razor_helper_writer, "        <span><img src=\"");

WriteTo(__razor_helper_writer, loadingImageUrl);

WriteLiteralTo(__razor_helper_writer, "\" alt=\"");

WriteTo(__razor_helper_writer, PlusResources.LoadingImageUrlAltText);

WriteLiteralTo(__razor_helper_writer, "\" title=\"");

WriteTo(__razor_helper_writer, PlusResources.LoadingImageUrlAltText);

WriteLiteralTo(__razor_helper_writer, "\" /></span>\r\n");

            }
});

        }

        public _Areas_Extensibility_Views_Plus_Links_cshtml()
        {
        }

        public override void Execute()
        {

WriteLiteral("\r\n");



WriteLiteral("\r\n");











var loaderImageUrl = Url.WebIcon("Loader.gif");

var queryString = HttpContext.Current.Request.QueryString;

var routeValues = new RouteValueDictionary();

foreach (var key in queryString.AllKeys)
{
    routeValues.Add(key, queryString[key]);
}

routeValues["area"] = null;

routeValues["linksCount"] = Model.LinksCount + Model.LinkIncrement;

var linkStatistics = Model.LinkStatistics;

if (Model.EnabledLinksWithCount.Any())
{

WriteLiteral("    <table class=\"RightSpaced\">\r\n\r\n");



    foreach (var link in Model.EnabledLinksWithCount)
    {
        ILinkStatistics linkStatistic;
        linkStatistics.TryGetValue(link.Key, out linkStatistic);

WriteLiteral("        <tr>\r\n            <td>\r\n                <img title=\"");

Write(link.Value.DisplayName);

WriteLiteral("\" class=\"AutoThumbnail\" alt=\"");

Write(link.Value.DisplayName);

WriteLiteral("\" src=\"");

Write(Url.Action("LinkImage", "Link", new { id = link.Key }));

WriteLiteral("\"/>\r\n            </td>\r\n            <td>\r\n                <a href=\"");

Write(Url.Action("LinkDetails", "Link", new { linkId = link.Key }));

WriteLiteral("\">");

Write(link.Value.DisplayName);

WriteLiteral("</a>\r\n            </td>\r\n            <td>\r\n                <span class=\"LinkAndS" +
"tatusSeparator\">-</span>\r\n                <span>\r\n");

Html.RenderAction("LinkStatistics", "Link", new { id = link.Key, isInline = true });

WriteLiteral("                </span>\r\n            </td>\r\n            <td>\r\n");


                            if (linkStatistic != null)
                            {
                                Write(RenderInnerLinksRunning(linkStatistic.AdapterToLockerBaselineRun,
                                    PlusResources.AdapterToLockerBaselineRunText, loaderImageUrl));
                                Write(RenderInnerLinksRunning(linkStatistic.AdapterToLockerChangesRun,
                                    PlusResources.AdapterToLockerChangesRunText, loaderImageUrl));
                                Write(RenderInnerLinksRunning(linkStatistic.LockerToAdapterBaselineRun,
                                    PlusResources.LockerToAdapterBaselineRunText, loaderImageUrl));
                                Write(RenderInnerLinksRunning(linkStatistic.LockerToAdapterChangesRun,
                                    PlusResources.LockerToAdapterChangesRunText, loaderImageUrl));
                            }

WriteLiteral("            </td>\r\n        </tr>\r\n");


    }

WriteLiteral("\r\n    </table>\r\n");


    if (Model.EnabledLinks.Count >= Model.LinksCount)
    {

WriteLiteral("        <hr />\r\n");

WriteLiteral("        <div>\r\n            <p style=\"text-align: center\">\r\n                " +
"");

WriteLiteral("\r\n                ");

WriteLiteral("\r\n                ");

Write(Html.ActionLink(PlusResources.HomeLoadMoreLinksText, "Index", "Home", routeValues, null));

WriteLiteral("\r\n                ");

WriteLiteral("\r\n                ");

WriteLiteral("\r\n            </p>\r\n        </div>\r\n");


    }
}
else
{

WriteLiteral("    <p>");

Write(PlusResources.HomeNoOperationalLinksText);

WriteLiteral("</p>\r\n");


}

WriteLiteral("\r\n");


        }
    }
}
#pragma warning restore 1591

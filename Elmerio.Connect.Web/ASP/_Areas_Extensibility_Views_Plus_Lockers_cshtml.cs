#pragma warning disable 1591

namespace ASP
{
    using System;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.Linq;
    using System.Net.Http;
    using System.Web;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.Routing;
    using System.Web.Security;
    using System.Web.UI;
    using Elmerio.Connect.Web;
    using Elmerio.Connect.Web.Shared.Entities;
    using ZenmeDor.Branding.ConfigurationManagers;
    using ZenmeDor.Web;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Areas/Extensibility/Views/Plus/Lockers.cshtml")]
    public class _Areas_Extensibility_Views_Plus_Lockers_cshtml : System.Web.Mvc.WebViewPage<Elmerio.Connect.Web.CurrentLockersStates>
    {
        public _Areas_Extensibility_Views_Plus_Lockers_cshtml()
        {
        }
        public override void Execute()
        {

            NameValueCollection CurrentParameters = HttpContext.Current.Request.QueryString;
            RouteValueDictionary LoadMoreLockersValues = new RouteValueDictionary();
            foreach (string tmpKey in CurrentParameters.AllKeys)
            {
                LoadMoreLockersValues.Add(tmpKey, CurrentParameters[tmpKey]);
            }
            LoadMoreLockersValues["area"] = null;
            LoadMoreLockersValues["lockersCount"] = Model.LockersCount + Model.LockerIncrement;
            if (Model.Lockers.Any())
            {
            WriteLiteral("    <table class=\"RightSpaced\">\r\n\r\n");
                 foreach (KeyValuePair<Guid, Elmerio.Product.Plus.LockerRemotingInformation> tmpLocker in Model.Lockers)
                {
                    
WriteLiteral("        <tr>\r\n            <td>\r\n                <img title=\"");
            this.Write(tmpLocker.Value.DisplayName);
WriteLiteral("\" class=\"AutoThumbnail\" alt=\"");
            this.Write(tmpLocker.Value.DisplayName);
            WriteLiteral("\" src=\"");
            this.Write(Url.Action("LockerImage", "Locker", new { id = tmpLocker.Key }));
            WriteLiteral("\" />\r\n            </td>\r\n            <td>\r\n                ");
            this.Write(Html.ActionLink(tmpLocker.Value.DisplayName, "LockerDetails", "Locker", new { id = tmpLocker.Key }, null));
            WriteLiteral("\r\n            </td>\r\n            <td>\r\n                <span class=\"LockerAndStatusSeparator\">-</span>\r\n                <span>\r\n");
            Html.RenderAction("LockerStatistics", "Locker", new { id = tmpLocker.Key, isInline = true });
            WriteLiteral("                </span>\r\n            </td>\r\n            ");
WriteLiteral("\r\n            ");
WriteLiteral("\r\n        </tr>\r\n");
                }
            WriteLiteral("\r\n    </table>\r\n");
            if (!(Model.Lockers.Count < Model.LockersCount))
            {
WriteLiteral("        <hr />\r\n");
WriteLiteral("        <div>\r\n            <p style=\"text-align: center\">\r\n                ");
WriteLiteral("\r\n                ");
WriteLiteral("\r\n                ");
            this.Write(Html.ActionLink(PlusResources.HomeLoadMoreLockersText, "Index", "Home", LoadMoreLockersValues, null));
            WriteLiteral("\r\n                ");
WriteLiteral("\r\n                ");
WriteLiteral("\r\n            </p>\r\n        </div>\r\n");
            }
            }
            else
            {
            WriteLiteral("    <p>");
            this.Write(PlusResources.HomeNoOperationalLockersText);
            WriteLiteral("</p>\r\n");
            }
        }
    }
}
#pragma warning restore 1591

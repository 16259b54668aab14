#pragma warning disable 1591

namespace ASP
{
    using System;
    using System.Globalization;
    using System.Web;
    using System.Web.Helpers;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.Routing;
    using System.Web.Security;
    using System.Web.UI;
    using Elmerio.Connect.Web;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Areas/Extensibility/Views/Link/LinkStatistics.cshtml")]
    public class _Areas_Extensibility_Views_Link_LinkStatistics_cshtml : System.Web.Mvc.WebViewPage<Elmerio.Connect.Web.LinkStatisticsViewInformation>
    {
        public System.Web.WebPages.HelperResult CountLink(System.Guid linkId,bool incoming,int count) {
            return new System.Web.WebPages.HelperResult(__razor_helper_writer => {
                
            #line 12 "..\..\Areas\Extensibility\Views\Link\LinkStatistics.cshtml"
 
    var url = Url.Action("LinkSyncChangeSearch", "Link", new { linkId = linkId, incoming = incoming});
    var countStr = count.ToString(CultureInfo.InvariantCulture);

                
            #line default
#line hidden
WriteLiteralTo(__razor_helper_writer, "    <a href=\"");

            
            #line 15 "..\..\Areas\Extensibility\Views\Link\LinkStatistics.cshtml"
        WriteTo(__razor_helper_writer, url);

            
            #line default
#line hidden
WriteLiteralTo(__razor_helper_writer, "\">");

            
            #line 15 "..\..\Areas\Extensibility\Views\Link\LinkStatistics.cshtml"
              WriteTo(__razor_helper_writer, countStr);

            
            #line default
#line hidden
WriteLiteralTo(__razor_helper_writer, "</a>\r\n");

            
            #line 16 "..\..\Areas\Extensibility\Views\Link\LinkStatistics.cshtml"
}
            );

        }
        public _Areas_Extensibility_Views_Link_LinkStatistics_cshtml()
        {
        }
        public override void Execute()
        {
            
            #line 3 "..\..\Areas\Extensibility\Views\Link\LinkStatistics.cshtml"
  
    var incomingStr = LinkResources.PendingIncomingSynchronizeChangesCountText; 
    var outgoingStr = LinkResources.PendingOutgoingSynchronizeChangesCountText;

            
            #line default
#line hidden
WriteLiteral("\r\n");

            
            #line 7 "..\..\Areas\Extensibility\Views\Link\LinkStatistics.cshtml"
 if (Model.IsInline)
{
    
            
            #line default
#line hidden
WriteLiteral("    <span>\r\n        <span>");

            
            #line 9 "..\..\Areas\Extensibility\Views\Link\LinkStatistics.cshtml"
         Write(incomingStr);

            
            #line default
#line hidden
WriteLiteral("</span>\r\n        <span>\r\n            ");

            
            #line 10 "..\..\Areas\Extensibility\Views\Link\LinkStatistics.cshtml"
       Write(CountLink(Model.LinkId, true, Model.PendingIncomingSyncChangesCount));

            
            #line default
#line hidden
WriteLiteral("\r\n        </span>\r\n        <span class=\"LinkStatisticsSeparator\">,</span>" +
"\r\n        <span>");

            
            #line 12 "..\..\Areas\Extensibility\Views\Link\LinkStatistics.cshtml"
         Write(outgoingStr);

            
            #line default
#line hidden
WriteLiteral("</span>\r\n        <span>\r\n            ");

            
            #line 13 "..\..\Areas\Extensibility\Views\Link\LinkStatistics.cshtml"
       Write(CountLink(Model.LinkId, false, Model.PendingOutgoingSyncChangesCount));

            
            #line default
#line hidden
WriteLiteral("\r\n        </span>\r\n    </span>\r\n");

            
            #line 15 "..\..\Areas\Extensibility\Views\Link\LinkStatistics.cshtml"
}
else
{
    
            
            #line default
#line hidden
WriteLiteral("    <table class=\"RightSpaced BottomSpaced VerticalAlignTable\">\r\n        <tr>\r\n        " +
"    <td>");

            
            #line 18 "..\..\Areas\Extensibility\Views\Link\LinkStatistics.cshtml"
           Write(incomingStr);

            
            #line default
#line hidden
WriteLiteral("</td>\r\n            <td>\r\n                ");

            
            #line 19 "..\..\Areas\Extensibility\Views\Link\LinkStatistics.cshtml"
           Write(CountLink(Model.LinkId, true, Model.PendingIncomingSyncChangesCount));

            
            #line default
#line hidden
WriteLiteral("\r\n            </td>\r\n        </tr>\r\n        <tr>\r\n            <td>");

            
            #line 22 "..\..\Areas\Extensibility\Views\Link\LinkStatistics.cshtml"
           Write(outgoingStr);

            
            #line default
#line hidden
WriteLiteral("</td>\r\n            <td>\r\n                ");

            
            #line 23 "..\..\Areas\Extensibility\Views\Link\LinkStatistics.cshtml"
           Write(CountLink(Model.LinkId, false, Model.PendingOutgoingSyncChangesCount));

            
            #line default
#line hidden
WriteLiteral("\r\n            </td>\r\n        </tr>\r\n    </table>\r\n");

            
            #line 26 "..\..\Areas\Extensibility\Views\Link\LinkStatistics.cshtml"
}
            
            #line default
#line hidden
WriteLiteral("\r\n");

        }
    }
}
#pragma warning restore 1591

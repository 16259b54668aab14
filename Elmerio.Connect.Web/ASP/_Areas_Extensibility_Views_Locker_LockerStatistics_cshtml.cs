#pragma warning disable 1591

namespace ASP
{
    using System;
    using System.Web;
    using System.Web.Helpers;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.WebPages;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.Routing;
    
    #line 1 "..\..\Areas\Extensibility\Views\Locker\LockerStatistics.cshtml"
    using BoC.Web.Mvc.PrecompiledViews;
    
    #line default
    #line hidden
    
    #line 2 "..\..\Areas\Extensibility\Views\Locker\LockerStatistics.cshtml"
    
    #line default
    #line hidden
    
    #line 11 "..\..\Areas\Extensibility\Views\Locker\LockerStatistics.cshtml"
    using Elmerio.Connect.Web;
    
    #line default
    #line hidden
    
    #line 12 "..\..\Areas\Extensibility\Views\Locker\LockerStatistics.cshtml"
    using ZenmeDor.Web;
    
    #line default
    #line hidden
    
    #line 10 "..\..\Areas\Extensibility\Views\Locker\LockerStatistics.cshtml"
    using Elmerio.Product.Plus;
    
    #line default
    #line hidden
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Areas/Extensibility/Views/Locker/LockerStatistics.cshtml")]
    public class _Areas_Extensibility_Views_Locker_LockerStatistics_cshtml : System.Web.Mvc.WebViewPage<Elmerio.Connect.Web.LockerStatisticsViewInformation>
    {
        public _Areas_Extensibility_Views_Locker_LockerStatistics_cshtml()
        {
        }
        public override void Execute()
        {
WriteLiteral("\r\n");

            
            #line 15 "..\..\Areas\Extensibility\Views\Locker\LockerStatistics.cshtml"
  
    if (Model.IsInline)
    {
    

#line default
#line hidden
WriteLiteral("    <span>\r\n        <span>");

            
            #line 18 "..\..\Areas\Extensibility\Views\Locker\LockerStatistics.cshtml"
         Write(LockerResources.LockerCurrentEntityCountText);

            
            #line default
            #line hidden
WriteLiteral("</span>\r\n        <span>\r\n            <a href=\"");

            
            #line 20 "..\..\Areas\Extensibility\Views\Locker\LockerStatistics.cshtml"
                 Write(Url.Action("SearchEntities", "Locker", new { partitionId = Model.LockerId, dataTableFilterName = "lockerEntities" }));

            
            #line default
            #line hidden
WriteLiteral("\">\r\n                ");

            
            #line 21 "..\..\Areas\Extensibility\Views\Locker\LockerStatistics.cshtml"
           Write(Model.EntityCount.ToString(System.Globalization.CultureInfo.InvariantCulture));

            
            #line default
            #line hidden
WriteLiteral("\r\n            </a>\r\n        </span>\r\n    </span>\r\n");

            
            #line 24 "..\..\Areas\Extensibility\Views\Locker\LockerStatistics.cshtml"

    }
    else
    {

#line default
#line hidden
WriteLiteral("    <table class=\"RightSpaced BottomSpaced VerticalAlignTable\">\r\n        <tr>\r\n" +
"            <td style=\"min-width: 150px\">");

            
            #line 28 "..\..\Areas\Extensibility\Views\Locker\LockerStatistics.cshtml"
                                    Write(LockerResources.LockerCurrentEntityCountText);

            
            #line default
            #line hidden
WriteLiteral("</td>\r\n            <td>\r\n");

WriteLiteral("                <a href=\"");

            
            #line 30 "..\..\Areas\Extensibility\Views\Locker\LockerStatistics.cshtml"
                     Write(Url.Action("SearchEntities", "Locker", new { partitionId = Model.LockerId, dataTableFilterName = "lockerEntities" }));

            
            #line default
            #line hidden
WriteLiteral("\">\r\n");

WriteLiteral("                    ");

            
            #line 31 "..\..\Areas\Extensibility\Views\Locker\LockerStatistics.cshtml"
               Write(Model.EntityCount.ToString(System.Globalization.CultureInfo.InvariantCulture));

            
            #line default
            #line hidden
WriteLiteral("\r\n                </a>\r\n            </td>\r\n        </tr>\r\n    </table>\r\n");

            
            #line 35 "..\..\Areas\Extensibility\Views\Locker\LockerStatistics.cshtml"
}

        

        }
    }
}
#pragma warning restore 1591

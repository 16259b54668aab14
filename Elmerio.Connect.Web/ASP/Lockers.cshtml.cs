namespace ASP
{
    using System;
    using System.Linq;
    using System.Web;
    using System.Web.Helpers;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.WebPages;
    using ZenmeDor;
    using ZenmeDor.Exceptions;
    using ZenmeDor.PlugIn;
    using ZenmeDor.Value;
    using ZenmeDor.Web;

    using Elmerio.Connect.Web;
    using ZenmeDor.Web.Shared;
    using Elmerio.Plus.Branding.Configuration;
    using Elmerio.Plus.Link.Api.Shared;
    using Elmerio.Plus.Locker.Api.Shared;
    using Elmerio.Product.IdentityBroker;
    using Elmerio.Product.IdentityBroker.Configuration;
    using Elmerio.Product.IdentityBroker.Entity.Api.Shared;
    using Elmerio.Product.Plus.Configuration;
    using BoC.Web.Mvc.PrecompiledViews;
    
    #line 3 "..\..\Areas\Extensibility\Views\Locker\Lockers.cshtml"
    using Elmerio.Plus.Web.Extensibility;
    
    #line default
    #line hidden
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Areas/Extensibility/Views/Locker/Lockers.cshtml")]
    public class _Areas_Extensibility_Views_Locker_Lockers_cshtml : System.Web.Mvc.WebViewPage<Elmerio.Connect.Web.LockersViewInformation>
    {
        public _Areas_Extensibility_Views_Locker_Lockers_cshtml()
        {
        }
        public override void Execute()
        {
 foreach (var locker in Model.Lockers)
{
    var lockerSelectionCheckBoxId = locker.Key + "Selector";
    var containerDivId = locker.Key + "Container";

            
            #line default
            #line hidden
WriteLiteral("    <div id=\"");

            
            #line 10 "..\..\Areas\Extensibility\Views\Locker\Lockers.cshtml"
Write(containerDivId);

            
            #line default
            #line hidden
WriteLiteral("\" class=\"ListedLocker ActionRefreshListener\">\r\n        <input type=\"checkbox\" id=\"");

            
            #line 11 "..\..\Areas\Extensibility\Views\Locker\Lockers.cshtml"
                              Write(lockerSelectionCheckBoxId);

            
            #line default
            #line hidden
WriteLiteral("\" name=\"lockers\" value=\"");

            
            #line 11 "..\..\Areas\Extensibility\Views\Locker\Lockers.cshtml"
                                                                           Write(locker.Key);

            
            #line default
            #line hidden
WriteLiteral("\" class=\"LockerSelections\" />\r\n        <a href=\"");

            
            #line 12 "..\..\Areas\Extensibility\Views\Locker\Lockers.cshtml"
            Write(Url.Action("LockerDetails", "Locker", new { id = locker.Key }));

            
            #line default
            #line hidden
WriteLiteral("\">");

            
            #line 12 "..\..\Areas\Extensibility\Views\Locker\Lockers.cshtml"
                                                                                 Write(locker.DisplayName);

            
            #line default
            #line hidden
WriteLiteral("</a>\r\n        <span class=\"LockerAndStatusSeparator\">-</span>\r\n        <span>\r\n");

            
            #line 14 "..\..\Areas\Extensibility\Views\Locker\Lockers.cshtml"
            
            
            #line default
            #line hidden
            
            #line 15 "..\..\Areas\Extensibility\Views\Locker\Lockers.cshtml"
       Html.RenderAction("LockerStatistics", "Locker", new { id = @locker.Key, isInline = true });

            
            #line default
            #line hidden
WriteLiteral("        </span>\r\n    </div>\r\n");

            
            #line 17 "..\..\Areas\Extensibility\Views\Locker\Lockers.cshtml"
    
            
            #line default
            #line hidden
WriteLiteral("    <script type=\"text/javascript\">\r\n        $(function () {\r\n            $(\"#");

            
            #line 19 "..\..\Areas\Extensibility\Views\Locker\Lockers.cshtml"
              Write(containerDivId);

            
            #line default
            #line hidden
WriteLiteral("\")\r\n                .bind(\'refreshStart\',\r\n                    function (event, arg1) {" +
"\r\n                        arg1[\"");

            
            #line 22 "..\..\Areas\Extensibility\Views\Locker\Lockers.cshtml"
                          Write(lockerSelectionCheckBoxId);

            
            #line default
            #line hidden
WriteLiteral("\"] = $(\"#");

            
            #line 22 "..\..\Areas\Extensibility\Views\Locker\Lockers.cshtml"
                                                            Write(lockerSelectionCheckBoxId);

            
            #line default
            #line hidden
WriteLiteral("\").is(\':checked\');\r\n                    }).bind(\'refreshStop\',\r\n                   " +
" function (event, arg1) {\r\n                        if (arg1[\"");

            
            #line 25 "..\..\Areas\Extensibility\Views\Locker\Lockers.cshtml"
                             Write(lockerSelectionCheckBoxId);

            
            #line default
            #line hidden
WriteLiteral("\"]) $(\"#");

            
            #line 25 "..\..\Areas\Extensibility\Views\Locker\Lockers.cshtml"
                                                                      Write(lockerSelectionCheckBoxId);

            
            #line default
            #line hidden
WriteLiteral("\").attr(\'checked\', \'checked\');\r\n                    });\r\n        });\r\n    </script" +
">\r\n");

            
            #line 29 "..\..\Areas\Extensibility\Views\Locker\Lockers.cshtml"
 }
if (!Model.Lockers.Any())
{
    
            
            #line default
            #line hidden
WriteLiteral("    <p>");

            
            #line 31 "..\..\Areas\Extensibility\Views\Locker\Lockers.cshtml"
   Write(Elmerio.Connect.Web.LockerResources.NoLockerText);

            
            #line default
            #line hidden
WriteLiteral("</p>\r\n");

            
            #line 32 "..\..\Areas\Extensibility\Views\Locker\Lockers.cshtml"
}


            
            #line default
            #line hidden
        }
    }
}
#pragma warning restore 1591

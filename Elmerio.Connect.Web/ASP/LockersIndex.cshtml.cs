namespace ASP
{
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
    
    #line 3 "..\..\Areas\Extensibility\Views\Locker\LockersIndex.cshtml"
    using Elmerio.Plus.Web.Extensibility;
    
    #line default
    #line hidden
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Areas/Extensibility/Views/Locker/LockersIndex.cshtml")]
    public class _Areas_Extensibility_Views_Locker_LockersIndex_cshtml : System.Web.Mvc.WebViewPage<Elmerio.Connect.Web.LockersIndexViewInformation>
    {
        public _Areas_Extensibility_Views_Locker_LockersIndex_cshtml()
        {
        }
        public override void Execute()
        {
            
            #line 7 "..\..\Areas\Extensibility\Views\Locker\LockersIndex.cshtml"
Html.RenderAction("PlusCss","Plus");

            
            #line default
            #line hidden
            
            #line 9 "..\..\Areas\Extensibility\Views\Locker\LockersIndex.cshtml"
 
    var selectDeselectCheckboxId = "SelectDeselectAllCheckBoxForLocker";

            
            #line default
            #line hidden
WriteLiteral("<div class=\"LockersViewSection\">\r\n    <div class=\"LockersViewSectionHeader\">\r\n      " +
"  <h2 class=\"inlineHeader\">\r\n            ");

            
            #line 13 "..\..\Areas\Extensibility\Views\Locker\LockersIndex.cshtml"
       Write(Elmerio.Connect.Web.LockerResources.LockersIndexTitleText);

            
            #line default
            #line hidden
WriteLiteral("\r\n        </h2>\r\n        <span class=\"LockersOperationsButton\">\r\n            ");

            
            #line 16 "..\..\Areas\Extensibility\Views\Locker\LockersIndex.cshtml"
       Write(Html.RenderLockersOperationsMenu(Url));

            
            #line default
            #line hidden
WriteLiteral("\r\n        </span>\r\n        <span>\r\n            <input type=\"checkbox\" id=\"");

            
            #line 19 "..\..\Areas\Extensibility\Views\Locker\LockersIndex.cshtml"
                              Write(selectDeselectCheckboxId);

            
            #line default
            #line hidden
WriteLiteral("\" />\r\n            ");

            
            #line 20 "..\..\Areas\Extensibility\Views\Locker\LockersIndex.cshtml"
       Write(Elmerio.Connect.Web.LockerResources.SelectDeselectAllMessageText);

            
            #line default
            #line hidden
WriteLiteral("\r\n        </span>\r\n    </div>\r\n    <div id=\"LockersContainer\">\r\n        ");

            
            #line 23 "..\..\Areas\Extensibility\Views\Locker\LockersIndex.cshtml"
    
            
            #line default
            #line hidden
            
            #line 24 "..\..\Areas\Extensibility\Views\Locker\LockersIndex.cshtml"
   Write(Html.ActionRefresh(Url,

        "Lockers", 

        5000,

        "Lockers",
        "Locker",

         "function(cache) { $('.ActionRefreshListener').trigger('refreshStart', cache); }",

         "function(cache) { $('.ActionRefreshListener').trigger('refreshStop', cache); $('.scriptonly').show(); }"

    ));

            
            #line default
            #line hidden
WriteLiteral("\r\n    </div>\r\n</div>\r\n<");

WriteLiteral("script");

WriteLiteral(" type=\"text/javascript\">\r\n    $(function () {\r\n        ");

            
            #line 38 "..\..\Areas\Extensibility\Views\Locker\LockersIndex.cshtml"
   Write(Html.RetrieveListItems(ViewData, "LockersFunctions"));

            
            #line default
            #line hidden
WriteLiteral("; \r\n        // Select Deselect All Checkbox\r\n        $(\"#");

            
            #line 40 "..\..\Areas\Extensibility\Views\Locker\LockersIndex.cshtml"
      Write(selectDeselectCheckboxId);

            
            #line default
            #line hidden
WriteLiteral("\").change(function () {\r\n            var checked = $(this).is(\':checked\');\r\n         " +
"   $(\'.LockerSelections\').each(function () {\r\n                $(this).prop(\'checked" +
"\', checked);\r\n            });\r\n        });\r\n    });\r\n</");

WriteLiteral("script");

WriteLiteral(">");

        }
    }
}
#pragma warning restore 1591

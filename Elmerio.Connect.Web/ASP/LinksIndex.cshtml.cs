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
    
    #line 3 "..\..\Areas\Extensibility\Views\Link\LinksIndex.cshtml"
    using Elmerio.Plus.Web.Extensibility;
    
    #line default
    #line hidden
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Areas/Extensibility/Views/Link/LinksIndex.cshtml")]
    public class _Areas_Extensibility_Views_Link_LinksIndex_cshtml : System.Web.Mvc.WebViewPage<Elmerio.Connect.Web.LinksIndexViewInformation>
    {
        public _Areas_Extensibility_Views_Link_LinksIndex_cshtml()
        {
        }
        public override void Execute()
        {
            
            #line 7 "..\..\Areas\Extensibility\Views\Link\LinksIndex.cshtml"
Html.RenderAction("PlusCss", "Plus");

            
            #line default
            #line hidden
            
            #line 9 "..\..\Areas\Extensibility\Views\Link\LinksIndex.cshtml"
 
    var selectDeselectCheckboxId = "SelectDeselectAllCheckBoxForLink";
    var selectionCssClassId = "LinkSelections";

            
            #line default
            #line hidden
WriteLiteral("<div class=\"LinksViewSection\">\r\n    <div class=\"LinksViewSectionHeader\">\r\n        <h2 " +
"class=\"inlineHeader\">\r\n            ");

            
            #line 14 "..\..\Areas\Extensibility\Views\Link\LinksIndex.cshtml"
       Write(Elmerio.Connect.Web.LinkResources.LinksIndexTitleText);

            
            #line default
            #line hidden
WriteLiteral("\r\n        </h2>\r\n");

            
            #line 16 "..\..\Areas\Extensibility\Views\Link\LinksIndex.cshtml"
        
            
            #line default
            #line hidden
            
            #line 16 "..\..\Areas\Extensibility\Views\Link\LinksIndex.cshtml"
         if (Model.TestModeEnabled)
        {
            
            #line default
            #line hidden
WriteLiteral("            <span>");

            
            #line 18 "..\..\Areas\Extensibility\Views\Link\LinksIndex.cshtml"
             Write(Elmerio.Connect.Web.LinkResources.TestModeEnabledText);

            
            #line default
            #line hidden
WriteLiteral("</span>\r\n");

            
            #line 19 "..\..\Areas\Extensibility\Views\Link\LinksIndex.cshtml"
        }

            
            #line default
            #line hidden
WriteLiteral("        <span class=\"LinksOperationsButton\">\r\n            ");

            
            #line 21 "..\..\Areas\Extensibility\Views\Link\LinksIndex.cshtml"
       Write(Html.RenderLinksOperationsMenu(Url, Model.TestModeEnabled));

            
            #line default
            #line hidden
WriteLiteral("\r\n        </span>\r\n        <span>\r\n            <input type=\"checkbox\" id=\"");

            
            #line 24 "..\..\Areas\Extensibility\Views\Link\LinksIndex.cshtml"
                              Write(selectDeselectCheckboxId);

            
            #line default
            #line hidden
WriteLiteral("\" />\r\n            ");

            
            #line 25 "..\..\Areas\Extensibility\Views\Link\LinksIndex.cshtml"
       Write(Elmerio.Connect.Web.PlusResources.SelectDeselectAllMessageText);

            
            #line default
            #line hidden
WriteLiteral("\r\n        </span>\r\n    </div>\r\n    <div id=\"LinksContainer\">\r\n        ");

            
            #line 28 "..\..\Areas\Extensibility\Views\Link\LinksIndex.cshtml"
    
            
            #line default
            #line hidden
            
            #line 29 "..\..\Areas\Extensibility\Views\Link\LinksIndex.cshtml"
   Write(Html.ActionRefresh(Url,

        "Links", 

        5000,

        "Links",
        "Link",

         "function(cache) { $('.ActionRefreshListener').trigger('refreshStart', cache); }",

         "function(cache) { $('.ActionRefreshListener').trigger('refreshStop', cache); $('.scriptonly').show(); }"

    ));

            
            #line default
            #line hidden
WriteLiteral("\r\n    </div>\r\n</div>\r\n<");

WriteLiteral("script");

WriteLiteral(" type=\"text/javascript\">\r\n    $(function () {\r\n        ");

            
            #line 43 "..\..\Areas\Extensibility\Views\Link\LinksIndex.cshtml"
   Write(Html.RetrieveListItems(ViewData, "LinksFunctions"));

            
            #line default
            #line hidden
WriteLiteral(";\r\n        // Select Deselect All Checkbox\r\n        $(\"#");

            
            #line 45 "..\..\Areas\Extensibility\Views\Link\LinksIndex.cshtml"
      Write(selectDeselectCheckboxId);

            
            #line default
            #line hidden
WriteLiteral("\").change(function () {\r\n            var checked = $(this).is(\':checked\');\r\n         " +
"   $(\'.");

            
            #line 47 "..\..\Areas\Extensibility\Views\Link\LinksIndex.cshtml"
               Write(selectionCssClassId);

            
            #line default
            #line hidden
WriteLiteral("\').each(function () {\r\n                $(this).prop(\'checked\', checked);\r\n         " +
"   });\r\n        });\r\n    });\r\n</");

WriteLiteral("script");

WriteLiteral(">");

        }
    }
}
#pragma warning restore 1591

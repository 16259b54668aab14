#pragma warning disable 1591

namespace ASP
{
    using System.Linq;
    using System.Web.Mvc;
    using System.Web.Mvc.Html;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Areas/Extensibility/Views/Link/Links.cshtml")]
    public class _Areas_Extensibility_Views_Link_Links_cshtml : System.Web.Mvc.WebViewPage<Elmerio.Connect.Web.LinksViewInformation>
    {
        public _Areas_Extensibility_Views_Link_Links_cshtml()
        {
        }
        public override void Execute()
        {
            
            string checkedClass = "LinkSelections";
            
            
            foreach (Elmerio.Connect.Web.LinkViewInformation link in Model.Links)
            {
                var statusText = link.Enabled ? Elmerio.Connect.Web.LinkResources.CurrentlyEnabledMessage : Elmerio.Connect.Web.LinkResources.CurrentlyDisabledMessage;
                
                string linkSelectorId = link.Key + "Selector";
                string linkContainerId = link.Key + "Container";
                
                
            
            WriteLiteral("    <div id=\"");
            
            
            #line 11 "..\..\Areas\Extensibility\Views\Link\Links.cshtml"
          Write(linkContainerId);
            
            #line default
            #line hidden
            WriteLiteral("\" class=\"ListedLink ActionRefreshListener\">\r\n        <input type=\"checkbox\" i" +
"d=\"");
            
            
            #line 12 "..\..\Areas\Extensibility\Views\Link\Links.cshtml"
          Write(linkSelectorId);
            
            #line default
            #line hidden
            WriteLiteral("\" name=\"links\" value=\"");
            
            
            #line 12 "..\..\Areas\Extensibility\Views\Link\Links.cshtml"
                                              Write(link.Key);
            
            #line default
            #line hidden
            WriteLiteral("\" class=\"");
            
            
            #line 12 "..\..\Areas\Extensibility\Views\Link\Links.cshtml"
                                                           Write(checkedClass);
            
            #line default
            #line hidden
            WriteLiteral("\" />\r\n        <span>\r\n            ");
            
            
            #line 13 "..\..\Areas\Extensibility\Views\Link\Links.cshtml"
       Write(Html.ActionLink(link.DisplayName, "LinkDetails", "Link", new { linkId = link.Key }, null));
            
            #line default
            #line hidden
            WriteLiteral("\r\n            <span class=\"LinkAndStatusSeparator\">-</span>\r\n            " +
"<span>\r\n");
            
            
            #line 15 "..\..\Areas\Extensibility\Views\Link\Links.cshtml"
     Html.RenderAction("LinkStatistics", "Link", new {  id = link.Key, isInline = true } );
            
            #line default
            #line hidden
            WriteLiteral("            </span>\r\n            <span class=\"LinkAndStatusSeparator\">-</spa" +
"n>\r\n            ");
            
            
            #line 18 "..\..\Areas\Extensibility\Views\Link\Links.cshtml"
       Write(statusText);
            
            #line default
            #line hidden
            WriteLiteral("\r\n        </span>\r\n    </div>\r\n");
            
            WriteLiteral("    <script type=\"text/javascript\">\r\n        $(function () {\r\n            $(\"#"
);
            
            
            #line 25 "..\..\Areas\Extensibility\Views\Link\Links.cshtml"
              Write(linkContainerId);
            
            #line default
            #line hidden
            WriteLiteral("\")\r\n                .bind(\'refreshStart\',\r\n                    function (event," +
" arg1) {\r\n                        arg1[\"");
            
            
            #line 27 "..\..\Areas\Extensibility\Views\Link\Links.cshtml"
                          Write(linkSelectorId);
            
            #line default
            #line hidden
            WriteLiteral("\"] = $(\"#");
            
            
            #line 27 "..\..\Areas\Extensibility\Views\Link\Links.cshtml"
                                                          Write(linkSelectorId);
            
            #line default
            #line hidden
            WriteLiteral("\").is(\':checked\');\r\n                    }).bind(\'refreshStop\',\r\n                 " +
"   function (event, arg1) {\r\n                        if (arg1[\"");
            
            
            #line 29 "..\..\Areas\Extensibility\Views\Link\Links.cshtml"
                                 Write(linkSelectorId);
            
            #line default
            #line hidden
            WriteLiteral("\"]) $(\"#");
            
            
            #line 29 "..\..\Areas\Extensibility\Views\Link\Links.cshtml"
                                                                              Write(linkSelectorId);
            
            #line default
            #line hidden
            WriteLiteral("\").attr(\'checked\', \'checked\');\r\n                    });\r\n        });\r\n    <" +
"/script>\r\n");
            
            
            #line 33 "..\..\Areas\Extensibility\Views\Link\Links.cshtml"
}
   

    
            
            #line default
            #line hidden
            
            #line 35 "..\..\Areas\Extensibility\Views\Link\Links.cshtml"
 if (!Model.Links.Any())
{                    
            
            #line default
            #line hidden
            WriteLiteral("    <p>");
            
            
            #line 37 "..\..\Areas\Extensibility\Views\Link\Links.cshtml"
   Write(Elmerio.Connect.Web.LinkResources.NoLinkText);
            
            #line default
            #line hidden
            WriteLiteral("</p>\r\n");
            
            
            #line 38 "..\..\Areas\Extensibility\Views\Link\Links.cshtml"
}

            
            #line default
            #line hidden
        }
    }
}

#pragma warning restore 1591

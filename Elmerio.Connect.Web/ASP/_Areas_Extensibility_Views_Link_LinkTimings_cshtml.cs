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
    
    #line 1 "..\..\Areas\Extensibility\Views\Link\LinkTimings.cshtml"
    using BoC.Web.Mvc.PrecompiledViews;
    
    #line default
    #line hidden
    
    #line 10 "..\..\Areas\Extensibility\Views\Link\LinkTimings.cshtml"
    using Elmerio.Connect.Web;
    
    #line default
    #line hidden
    
    #line 11 "..\..\Areas\Extensibility\Views\Link\LinkTimings.cshtml"
    using ZenmeDor.Web;
    
    #line default
    #line hidden
    
    #line 9 "..\..\Areas\Extensibility\Views\Link\LinkTimings.cshtml"
    using Elmerio.Product.Plus;
    
    #line default
    #line hidden
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Areas/Extensibility/Views/Link/LinkTimings.cshtml")]
    public class _Areas_Extensibility_Views_Link_LinkTimings_cshtml : System.Web.Mvc.WebViewPage<Elmerio.Connect.Web.LinkTimingsViewInformation>
    {
        public _Areas_Extensibility_Views_Link_LinkTimings_cshtml()
        {
        }
        public override void Execute()
        {
WriteLiteral("\r\n<h2>\r\n    ");

            
            #line 13 "..\..\Areas\Extensibility\Views\Link\LinkTimings.cshtml"
Write(LinkResources.BaselineSynchronizationTitleText);

            
            #line default
            #line hidden
WriteLiteral("\r\n");

            
            #line 14 "..\..\Areas\Extensibility\Views\Link\LinkTimings.cshtml"
      
        if (!Model.Enabled)
        {
            

#line default
#line hidden
            
            #line 16 "..\..\Areas\Extensibility\Views\Link\LinkTimings.cshtml"
       Write(Html.ActionLink(LinkResources.AddScheduleText, "CreateOrEditBaselineSynchronizeTiming", new { linkId = Model.LinkId, edit = false }, new { @class = "m-btn sm" }));

            
            #line default
            #line hidden
            
            #line 16 "..\..\Areas\Extensibility\Views\Link\LinkTimings.cshtml"
                                                                                                                                                                                                               
        }
    

#line default
#line hidden
WriteLiteral("</h2>\r\n\r\n<div>\r\n    ");

            
            #line 21 "..\..\Areas\Extensibility\Views\Link\LinkTimings.cshtml"
Write(Html.ActionRefresh(Url, "DisplayBaselineSynchronizeTimings", 10000, "DisplayBaselineSynchronizeTimings", "Link", new { linkId = Model.LinkId }, Url.Action("LinkDetails", "Link", new { linkId = Model.LinkId }), "function(cache) { }", "function(cache) { $('.scriptonly').show(); $('.noscript').hide(); }"));

            
            #line default
            #line hidden
WriteLiteral("\r\n</div>\r\n\r\n<h2>\r\n    ");

            
            #line 24 "..\..\Areas\Extensibility\Views\Link\LinkTimings.cshtml"
Write(LinkResources.ChangesSynchronizationTitleText);

            
            #line default
            #line hidden
WriteLiteral("\r\n");

            
            #line 25 "..\..\Areas\Extensibility\Views\Link\LinkTimings.cshtml"
      
        if (!Model.Enabled)
        {
            

#line default
#line hidden
            
            #line 27 "..\..\Areas\Extensibility\Views\Link\LinkTimings.cshtml"
       Write(Html.ActionLink(LinkResources.AddScheduleText, "CreateOrEditChangesSynchronizeTiming", new { linkId = Model.LinkId, edit = false }, new { @class = "m-btn sm" }));

            
            #line default
            #line hidden
            
            #line 27 "..\..\Areas\Extensibility\Views\Link\LinkTimings.cshtml"
                                                                                                                                                                                                              
        }
    

#line default
#line hidden
WriteLiteral("</h2>\r\n\r\n<div>\r\n    ");

            
            #line 32 "..\..\Areas\Extensibility\Views\Link\LinkTimings.cshtml"
Write(Html.ActionRefresh(Url, "DisplayChangesSynchronizeTimings", 10000, "DisplayChangesSynchronizeTimings", "Link", new { linkId = Model.LinkId }, Url.Action("LinkDetails", "Link", new { linkId = Model.LinkId }), "function(cache) { }", "function(cache) { $('.scriptonly').show(); $('.noscript').hide(); }"));

            
            #line default
            #line hidden
WriteLiteral("\r\n</div>");

        }
    }
}
#pragma warning restore 1591

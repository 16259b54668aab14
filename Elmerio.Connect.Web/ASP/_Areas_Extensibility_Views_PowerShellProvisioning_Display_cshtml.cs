#pragma warning disable 1591

namespace ASP
{
    using System.Web;
    using System.Web.Helpers;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.WebPages;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.Routing;
    
    #line 1 "..\..\Areas\Extensibility\Views\PowerShellProvisioning\Display.cshtml"
    using BoC.Web.Mvc.PrecompiledViews;
    
    #line default
    #line hidden
    
    using Elmerio.Connect.Web;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Areas/Extensibility/Views/PowerShellProvisioning/Display.cshtml")]
    public class _Areas_Extensibility_Views_PowerShellProvisioning_Display_cshtml : System.Web.Mvc.WebViewPage<Elmerio.Connect.Web.PowerShellProvisioningViewInformation>
    {
        public _Areas_Extensibility_Views_PowerShellProvisioning_Display_cshtml()
        {
        }
        public override void Execute()
        {
WriteLiteral("\r\n");

WriteLiteral("\r\n");

            
            #line 14 "..\..\Areas\Extensibility\Views\PowerShellProvisioning\Display.cshtml"
Html.RenderAction("PlusCss", "Plus");

            
            #line default
            #line hidden
            
            #line 17 "..\..\Areas\Extensibility\Views\PowerShellProvisioning\Display.cshtml"
   
    var characterLimit = 20;
    string scriptStatusSpanClassFirstPart = "PowerShellScript" + Model.CoreDetails.ProvisionId;
    string clickForMoreBtnClass = "ClickForMoreBtn" + Model.CoreDetails.ProvisionId;

#line default
#line hidden
WriteLiteral("<div>\r\n    <span class=\"");

            
            #line 21 "..\..\Areas\Extensibility\Views\PowerShellProvisioning\Display.cshtml"
            Write(scriptStatusSpanClassFirstPart);

            
            #line default
            #line hidden
WriteLiteral("\" style=\"white-space: nowrap; font-family: monospace, monospace\">\r\n        ");

            
            #line 22 "..\..\Areas\Extensibility\Views\PowerShellProvisioning\Display.cshtml"
   Write(Model.Script.Length > characterLimit ? Model.Script.Substring(0, characterLimit) : Model.Script);

            
            #line default
            #line hidden
WriteLiteral("\r\n    </span>\r\n    ");

WriteLiteral("\r\n    <span class=\"");

            
            #line 24 "..\..\Areas\Extensibility\Views\PowerShellProvisioning\Display.cshtml"
            Write(scriptStatusSpanClassFirstPart);

            
            #line default
            #line hidden
WriteLiteral("\" style=\"display: none; white-space: pre-wrap; font-family: monospace, monospace\">");

            
            #line 24 "..\..\Areas\Extensibility\Views\PowerShellProvisioning\Display.cshtml"
                                                                                                                                                       Write(Model.Script);

            
            #line default
            #line hidden
WriteLiteral("</span>\r\n");

            
            #line 25 "..\..\Areas\Extensibility\Views\PowerShellProvisioning\Display.cshtml"
    if (Model.Script.Length > characterLimit)
    {

#line default
#line hidden
WriteLiteral("        <br/>\r\n");

WriteLiteral("        <a href=\"javascript:;\" class=\"");

            
            #line 28 "..\..\Areas\Extensibility\Views\PowerShellProvisioning\Display.cshtml"
                                                Write(clickForMoreBtnClass);

            
            #line default
            #line hidden
WriteLiteral("\">");

            
            #line 28 "..\..\Areas\Extensibility\Views\PowerShellProvisioning\Display.cshtml"
                                                                           Write(ProvisionResources.ClickToDisplayScriptText);

            
            #line default
            #line hidden
WriteLiteral("</a>\r\n");

WriteLiteral("        <a href=\"javascript:;\" class=\"");

            
            #line 29 "..\..\Areas\Extensibility\Views\PowerShellProvisioning\Display.cshtml"
                                                Write(clickForMoreBtnClass);

            
            #line default
            #line hidden
WriteLiteral("\" style=\"display: none;\">");

            
            #line 29 "..\..\Areas\Extensibility\Views\PowerShellProvisioning\Display.cshtml"
                                                                                             Write(ProvisionResources.ClickToHideScriptText);

            
            #line default
            #line hidden
WriteLiteral("</a>\r\n");

            
            #line 30 "..\..\Areas\Extensibility\Views\PowerShellProvisioning\Display.cshtml"
    }

#line default
#line hidden
WriteLiteral("</div>\r\n<script type=\"text/javascript\">\r\n    $(function() {\r\n        $(\".");

            
            #line 34 "..\..\Areas\Extensibility\Views\PowerShellProvisioning\Display.cshtml"
        Write(clickForMoreBtnClass);

            
            #line default
            #line hidden
WriteLiteral("\").on(\"click\", function() {\r\n            $(\".");

            
            #line 35 "..\..\Areas\Extensibility\Views\PowerShellProvisioning\Display.cshtml"
            Write(clickForMoreBtnClass);

            
            #line default
            #line hidden
WriteLiteral("\").toggle();\r\n            $(\".");

            
            #line 36 "..\..\Areas\Extensibility\Views\PowerShellProvisioning\Display.cshtml"
            Write(scriptStatusSpanClassFirstPart);

            
            #line default
            #line hidden
WriteLiteral("\").toggle();\r\n        });\r\n    });\r\n</script>");
        }
    }
}
#pragma warning restore 1591

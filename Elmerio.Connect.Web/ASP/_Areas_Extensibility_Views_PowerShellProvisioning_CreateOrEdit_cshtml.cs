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
    
    #line 1 "..\..\Areas\Extensibility\Views\PowerShellProvisioning\CreateOrEdit.cshtml"
    using BoC.Web.Mvc.PrecompiledViews;
    
    #line default
    #line hidden
    
    #line 10 "..\..\Areas\Extensibility\Views\PowerShellProvisioning\CreateOrEdit.cshtml"
    using Elmerio.Connect.Web;
    
    #line default
    #line hidden
    
    #line 11 "..\..\Areas\Extensibility\Views\PowerShellProvisioning\CreateOrEdit.cshtml"
    using ZenmeDor.Web;
    
    #line default
    #line hidden
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Areas/Extensibility/Views/PowerShellProvisioning/CreateOrEdit.cshtml")]
    public class _Areas_Extensibility_Views_PowerShellProvisioning_CreateOrEdit_cshtml : System.Web.Mvc.WebViewPage<Elmerio.Connect.Web.PowerShellProvisioningViewInformation>
    {
        public _Areas_Extensibility_Views_PowerShellProvisioning_CreateOrEdit_cshtml()
        {
        }
        public override void Execute()
        {

#line 14 "..\..\Areas\Extensibility\Views\PowerShellProvisioning\CreateOrEdit.cshtml"
 using (Html.DecorateForm(() => Html.BeginForm("CreateOrEdit", "PowerShellProvisioning", FormMethod.Post), ProvisionResources.SaveProvisionButtonText, "SaveProvisionForm", ProvisionResources.SavePowerShellProvisionButtonAltText, ""))
{

    
#line default
#line hidden

    
    #line 16 "..\..\Areas\Extensibility\Views\PowerShellProvisioning\CreateOrEdit.cshtml"
Write(Html.ProvisionDetailsFor(model => model));

    
    #line default
    #line hidden
WriteLiteral("    <fieldset>\r\n");

            
            #line 18 "..\..\Areas\Extensibility\Views\PowerShellProvisioning\CreateOrEdit.cshtml"
         using (Html.MetaDataFor(model => model.Script, new { description = ProvisionResources.PowerShellScriptDescription }))
        {

#line default
#line hidden

            
            #line 20 "..\..\Areas\Extensibility\Views\PowerShellProvisioning\CreateOrEdit.cshtml"
       Write(Html.LabelFor(model => model.Script, ProvisionResources.PowerShellScriptLabel));

            
            #line default
            #line hidden
            
            #line 20 "..\..\Areas\Extensibility\Views\PowerShellProvisioning\CreateOrEdit.cshtml"
                                                                                          

            
            #line default
            #line hidden
            
            #line 21 "..\..\Areas\Extensibility\Views\PowerShellProvisioning\CreateOrEdit.cshtml"
       Write(Html.TextAreaFor(model => model.Script, 10, 40, new { @class = "extra-wide-text" }));

            
            #line default
            #line hidden
            
            #line 21 "..\..\Areas\Extensibility\Views\PowerShellProvisioning\CreateOrEdit.cshtml"
                                                                                                     
        }

            
            #line default
            #line hidden
WriteLiteral("    </fieldset>\r\n");

            
            #line 24 "..\..\Areas\Extensibility\Views\PowerShellProvisioning\CreateOrEdit.cshtml"
}

#line default
#line hidden
        }
    }
}
#pragma warning restore 1591

namespace ASP
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel.DataAnnotations;
    using System.Diagnostics.CodeAnalysis;
    using System.Diagnostics.Contracts;
    using System.Dynamic;
    using System.IO.Compression;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Security.Principal;
    using System.Web;
    using System.Web.Helpers;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.Routing;
    using System.Web.UI;
    using System.Web.WebPages;
    using Elmerio.Connect.Web;
    using Elmerio.Connect.Web.Areas.Extensibility.Controllers;
    using BoC.Web.Mvc.PrecompiledViews;
    using ZenmeDor.Web;
    using Elmerio.Product.Plus;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Areas/Extensibility/Views/Link/ChooseProvisioning.cshtml")]
    public partial class _Areas_Extensibility_Views_Link_ChooseProvisioning_cshtml : System.Web.Mvc.WebViewPage<Elmerio.Connect.Web.ChooseProvisioningViewInformation>
    {
        public _Areas_Extensibility_Views_Link_ChooseProvisioning_cshtml()
        {
        }
        public override void Execute()
        {
            
            #line 4 "..\..\Areas\Extensibility\Views\Link\ChooseProvisioning.cshtml"
  
    var dropDownId = Guid.NewGuid() + "selectedProvisionId";
    var descriptionDivId = Guid.NewGuid() + "selectedProvisionDescriptionId";

#line default
#line hidden
            
            #line 7 "..\..\Areas\Extensibility\Views\Link\ChooseProvisioning.cshtml"
    using (Html.DecorateForm(() => Html.BeginForm("AddProvisioning", "Link", new {  linkId=Model.LinkId, previousProvisionId = Model.PreviousProvisionId }, FormMethod.Get), LinkResources.LinkAddProvisionButtonText, "AddProvisionOfSelectedTypeForm", LinkResources.LinkAddProvisionButtonAltText))
    {

        
            
            #line default
            #line hidden
            
            #line 10 "..\..\Areas\Extensibility\Views\Link\ChooseProvisioning.cshtml"
   Write(Html.HiddenFor(model => model.LinkId));

            
            #line default
            #line hidden
            
            #line 11 "..\..\Areas\Extensibility\Views\Link\ChooseProvisioning.cshtml"
   Write(Html.HiddenFor(model => model.PreviousProvisionId));

            
            #line default
            #line hidden
            
            #line 12 "..\..\Areas\Extensibility\Views\Link\ChooseProvisioning.cshtml"
   Write(Html.HiddenFor(model => model.IsIncoming));

            
            #line default
            #line hidden
            
            #line 13 "..\..\Areas\Extensibility\Views\Link\ChooseProvisioning.cshtml"
   Write(Html.HiddenFor(model => model.ProvisioningStep));

            
            #line default
            #line hidden
WriteLiteral("    <fieldset>\r\n        ");

            
            #line 15 "..\..\Areas\Extensibility\Views\Link\ChooseProvisioning.cshtml"
   Write(Html.LabelFor(model => model.ProvisionType, LinkResources.ProvisionThroughText, new { style = "padding-top: 5px;" }));

            
            #line default
            #line hidden
WriteLiteral("\r\n        ");

            
            #line 16 "..\..\Areas\Extensibility\Views\Link\ChooseProvisioning.cshtml"
   Write(Html.DropDownListFor(model => model.ProvisionType, new SelectList(Model.AvailableProvisions.Select(selectedProvision => new SelectListItem { Value = selectedProvision.Name, Text = selectedProvision.ProvisionDisplayName }), "Value", "Text"), new { id = dropDownId, @class = "chzn-select" }));

            
            #line default
            #line hidden
WriteLiteral("\r\n    </fieldset>\r\n");

WriteLiteral("    <div style=\"height: auto; clear: left; min-height: 240px\">\r\n        <div id" +
"=\"");

            
            #line 20 "..\..\Areas\Extensibility\Views\Link\ChooseProvisioning.cshtml"
    Write(descriptionDivId);

            
            #line default
            #line hidden
WriteLiteral("\" style=\"padding: 0px;\">\r\n            <p> ");

            
            #line 21 "..\..\Areas\Extensibility\Views\Link\ChooseProvisioning.cshtml"
           Write(LinkResources.SelectProvisionForMoreInformationText);

            
            #line default
            #line hidden
WriteLiteral("</p>\r\n        </div>\r\n    </div>\r\n");

            
            #line 23 "..\..\Areas\Extensibility\Views\Link\ChooseProvisioning.cshtml"
    }

            
            #line default
            #line hidden
WriteLiteral("<script type=\"text/javascript\">\r\n    $(function () {\r\n        $(\"#");
            
            #line 25 "..\..\Areas\Extensibility\Views\Link\ChooseProvisioning.cshtml"
         Write(dropDownId);

            
            #line default
            #line hidden
WriteLiteral("\").change(function () {\r\n            var currentValue = $(\"#");
            
            #line 26 "..\..\Areas\Extensibility\Views\Link\ChooseProvisioning.cshtml"
                          Write(dropDownId);

            
            #line default
            #line hidden
WriteLiteral(" option:selected\").val();\r\n            $.get(\"");
            
            #line 27 "..\..\Areas\Extensibility\Views\Link\ChooseProvisioning.cshtml"
             Write(Url.Action("ProvisionTypeDescription", "Link"));

            
            #line default
            #line hidden
WriteLiteral("\",\r\n                { provisionTypeDisplayName: currentValue },\r\n                fun" +
"ction (data) {\r\n                    $(\"#");
            
            #line 29 "..\..\Areas\Extensibility\Views\Link\ChooseProvisioning.cshtml"
                     Write(descriptionDivId);

            
            #line default
            #line hidden
WriteLiteral("\").html(data);\r\n                }\r\n            );\r\n        });\r\n    });\r\n</script" +
">");
        }
    }
}
#pragma warning restore 1591

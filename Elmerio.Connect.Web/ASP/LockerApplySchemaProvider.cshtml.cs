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
    
    #line 3 "..\..\Areas\Extensibility\Views\Locker\LockerApplySchemaProvider.cshtml"
    using Elmerio.Plus.Web.Extensibility;
    
    #line default
    #line hidden
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Areas/Extensibility/Views/Locker/LockerApplySchemaProvider.cshtml")]
    public class _Areas_Extensibility_Views_Locker_LockerApplySchemaProvider_cshtml : System.Web.Mvc.WebViewPage<Elmerio.Connect.Web.LockerApplySchemaProviderViewInformation>
    {
        public _Areas_Extensibility_Views_Locker_LockerApplySchemaProvider_cshtml()
        {
        }
        public override void Execute()
        {
            
            #line 5 "..\..\Areas\Extensibility\Views\Locker\LockerApplySchemaProvider.cshtml"
  
    var schemaResultFormContainerId = "SchemaResultForm" + Model.LockerId;
    var adapterIdDropdownId = "AdapterId" + Model.LockerId;    
    var adapterContainerDivId = "AdapterContainerPanel" + Model.LockerId;
    var indicatorImageUrl = Url.WebIcon("Loader.gif");

            
            #line default
            #line hidden

#line 15 "..\..\Areas\Extensibility\Views\Locker\LockerApplySchemaProvider.cshtml"
 using (Html.DecorateForm(() => Html.BeginForm("LockerApplySchemaProviderResult", "Locker", FormMethod.Post, new { Id = schemaResultFormContainerId }), Elmerio.Connect.Web.LockerResources.ContinueWithSchemaSubmitText, schemaResultFormContainerId, Elmerio.Connect.Web.LockerResources.ContinueWithSchemaAltText))
{

            
            #line default
            #line hidden
            
            #line 17 "..\..\Areas\Extensibility\Views\Locker\LockerApplySchemaProvider.cshtml"
Write(Html.HiddenFor(model => model.LockerId));

            
            #line default
            #line hidden
            
            #line 18 "..\..\Areas\Extensibility\Views\Locker\LockerApplySchemaProvider.cshtml"
Write(Html.HiddenFor(model => model.LockerName));

            
            #line default
            #line hidden
WriteLiteral("    <div>\r\n");

            
            #line 20 "..\..\Areas\Extensibility\Views\Locker\LockerApplySchemaProvider.cshtml"
         if (Model.AvailableAdapters.Any())
        {    
            
            #line default
            #line hidden
WriteLiteral("            <fieldset>\r\n");

            
            #line 22 "..\..\Areas\Extensibility\Views\Locker\LockerApplySchemaProvider.cshtml"
                
            
            #line default
            #line hidden
            
            #line 22 "..\..\Areas\Extensibility\Views\Locker\LockerApplySchemaProvider.cshtml"
                 using (Html.MetaDataFor(model => model.AdapterId, new { Hint = Elmerio.Connect.Web.LockerResources.SelectAdapterHintText }, new { @class = "chzn-form-fieldset-container" }))
                {

            
            #line default
            #line hidden
            
            #line 24 "..\..\Areas\Extensibility\Views\Locker\LockerApplySchemaProvider.cshtml"
               Write(Html.LabelFor(model => model.AdapterId, Elmerio.Connect.Web.LockerResources.LockerApplySchemaProviderSelectAdapterText));

            
            #line default
            #line hidden
            
            #line 25 "..\..\Areas\Extensibility\Views\Locker\LockerApplySchemaProvider.cshtml"
               Write(Html.DropDownListFor(model => model.AdapterId, new SelectList(Model.AvailableAdapters.Select(theSelectedAdapter => new SelectListItem { Value = theSelectedAdapter.AdapterId.ToString(), Text = theSelectedAdapter.AdapterName }), "Value", "Text"), new { id = adapterIdDropdownId, @class = "chzn-select" }));

            
            #line default
            #line hidden
            
            #line 26 "..\..\Areas\Extensibility\Views\Locker\LockerApplySchemaProvider.cshtml"
                }

            
            #line default
            #line hidden
WriteLiteral("            </fieldset>\r\n");

            
            #line 28 "..\..\Areas\Extensibility\Views\Locker\LockerApplySchemaProvider.cshtml"
                
            
            #line default
            #line hidden
WriteLiteral("            <div id=\"");

            
            #line 29 "..\..\Areas\Extensibility\Views\Locker\LockerApplySchemaProvider.cshtml"
                Write(adapterContainerDivId);

            
            #line default
            #line hidden
WriteLiteral("\"></div>\r\n");

            
            #line 30 "..\..\Areas\Extensibility\Views\Locker\LockerApplySchemaProvider.cshtml"
                
            
            #line default
            #line hidden
WriteLiteral("            <noscript>\r\n                <input type=\"submit\" value=\"");

            
            #line 32 "..\..\Areas\Extensibility\Views\Locker\LockerApplySchemaProvider.cshtml"
                                       Write(Elmerio.Connect.Web.LockerResources.ApplySchemaSubmitText);

            
            #line default
            #line hidden
WriteLiteral("\" class=\"m-btn\" />\r\n            </noscript>\r\n");

            
            #line 34 "..\..\Areas\Extensibility\Views\Locker\LockerApplySchemaProvider.cshtml"
                        
            
            #line default
            #line hidden
WriteLiteral("            <script type=\"text/javascript\">\r\n                $(function () {\r\n" +
"                    $('.scriptonly').show();\r\n" +
"                    // load the SchemaProvider view depending on the dropdown\r\n" +
"                    function RefreshResult() {\r\n                        $(\"#");

            
            #line 39 "..\..\Areas\Extensibility\Views\Locker\LockerApplySchemaProvider.cshtml"
                              Write(adapterContainerDivId);

            
            #line default
            #line hidden
WriteLiteral("\").html('<div align=\"center\" style=\"padding:0;margin:0;width:auto\" class=\"FaintBorder\"><" +
"span style=\"vertical-align:middle;width:auto\"><br/><b>");

            
            #line 39 "..\..\Areas\Extensibility\Views\Locker\LockerApplySchemaProvider.cshtml"
                                                                                                                                                                                                                                      Write(Elmerio.Connect.Web.LockerResources.LockerSchemaText);

            
            #line default
            #line hidden
WriteLiteral("&nbsp;<image src=\"");

            
            #line 39 "..\..\Areas\Extensibility\Views\Locker\LockerApplySchemaProvider.cshtml"
                                                                                                                                                                                                                                                                                     Write(indicatorImageUrl);

            
            #line default
            #line hidden
WriteLiteral("\" /></b></span></div>');\r\n                        $.get(\"");

            
            #line 40 "..\..\Areas\Extensibility\Views\Locker\LockerApplySchemaProvider.cshtml"
                          Write(Url.Action("SchemaProvider", "Locker"));

            
            #line default
            #line hidden
WriteLiteral("\", { \'adapterId\': $(\"#");

            
            #line 40 "..\..\Areas\Extensibility\Views\Locker\LockerApplySchemaProvider.cshtml"
                                                                                  Write(adapterIdDropdownId);

            
            #line default
            #line hidden
WriteLiteral("\").val() }, function(data) {\r\n                            $(\"#");

            
            #line 41 "..\..\Areas\Extensibility\Views\Locker\LockerApplySchemaProvider.cshtml"
                              Write(adapterContainerDivId);

            
            #line default
            #line hidden
WriteLiteral("\").html(data);\r\n                        });\r\n                    }\r\n                    Re" +
"freshResult();\r\n                    $(\"#");

            
            #line 44 "..\..\Areas\Extensibility\Views\Locker\LockerApplySchemaProvider.cshtml"
                          Write(adapterIdDropdownId);

            
            #line default
            #line hidden
WriteLiteral("\").chosen().change(function () {\r\n                        RefreshResult();\r\n      " +
"              });\r\n                });\r\n            </script>\r\n");

            
            #line 48 "..\..\Areas\Extensibility\Views\Locker\LockerApplySchemaProvider.cshtml"
        }
        else
        {
            
            #line default
            #line hidden
WriteLiteral("            <div class=\"FaintBorder\">\r\n                ");

            
            #line 51 "..\..\Areas\Extensibility\Views\Locker\LockerApplySchemaProvider.cshtml"
           Write(Elmerio.Connect.Web.LockerResources.NoAvailableAsdapterText);

            
            #line default
            #line hidden
WriteLiteral("\r\n            </div>\r\n");

            
            #line 53 "..\..\Areas\Extensibility\Views\Locker\LockerApplySchemaProvider.cshtml"
            
            
            #line default
            #line hidden
            
            #line 54 "..\..\Areas\Extensibility\Views\Locker\LockerApplySchemaProvider.cshtml"
       Write(Html.HiddenFor(model => model.AdapterId));

            
            #line default
            #line hidden
WriteLiteral("            <script type=\"text/javascript\">\r\n                $(function () {\r\n        " +
"            $(\"#");

            
            #line 56 "..\..\Areas\Extensibility\Views\Locker\LockerApplySchemaProvider.cshtml"
                      Write(schemaResultFormContainerId);

            
            #line default
            #line hidden
WriteLiteral("\").find(\"input[type=\'submit\']\").hide();\r\n                });\r\n            </script>\r\n");

            
            #line 59 "..\..\Areas\Extensibility\Views\Locker\LockerApplySchemaProvider.cshtml"
        }

            
            #line default
            #line hidden
WriteLiteral("    </div>\r\n");

            
            #line 61 "..\..\Areas\Extensibility\Views\Locker\LockerApplySchemaProvider.cshtml"
}

            
            #line default
            #line hidden
        }
    }
}
#pragma warning restore 1591

#pragma warning disable 1591
namespace ASP
{
    using System.Linq.Expressions;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.Routing;
    using System.Web.Security;
    using ZenmeDor.Web;
    using ZenmeDor.Web.SiteMap;
    using ZenmeDor.Web.Logging;
    using ZenmeDor.Web.Authorization;
    
    /// <summary>
    /// Provision Information
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Areas/Extensibility/Views/Shared/EditorTemplates/ProvisionViewInformation.cshtml")]
    public class _Areas_Extensibility_Views_Shared_EditorTemplates_ProvisionViewInformation_cshtml : System.Web.Mvc.WebViewPage<Elmerio.Connect.Web.IProvisionViewInformation>
    {
        public _Areas_Extensibility_Views_Shared_EditorTemplates_ProvisionViewInformation_cshtml()
        {
        }
        public override void Execute()
        {
            
            
            #line 16 "..\..\Areas\Extensibility\Views\Shared\EditorTemplates\ProvisionViewInformation.cshtml"
            Write(Html.HiddenFor(model => model.IsEditMode));

            #line default
            #line hidden
WriteLiteral("\r\n");

            
            #line 17 "..\..\Areas\Extensibility\Views\Shared\EditorTemplates\ProvisionViewInformation.cshtml"
Write(Html.HiddenFor(model => model.CoreDetails.LinkId));

            #line default
            #line hidden
WriteLiteral("\r\n");

            
            #line 18 "..\..\Areas\Extensibility\Views\Shared\EditorTemplates\ProvisionViewInformation.cshtml"
Write(Html.HiddenFor(model => model.CoreDetails.ProvisionType));

            #line default
            #line hidden
WriteLiteral("\r\n");

            
            #line 19 "..\..\Areas\Extensibility\Views\Shared\EditorTemplates\ProvisionViewInformation.cshtml"
Write(Html.HiddenFor(model => model.CoreDetails.PreviousProvisionId));

            #line default
            #line hidden
WriteLiteral("\r\n");

            
            #line 20 "..\..\Areas\Extensibility\Views\Shared\EditorTemplates\ProvisionViewInformation.cshtml"
Write(Html.HiddenFor(model => model.CoreDetails.ProvisionId));

            #line default
            #line hidden
WriteLiteral("\r\n");

            
            #line 21 "..\..\Areas\Extensibility\Views\Shared\EditorTemplates\ProvisionViewInformation.cshtml"
Write(Html.HiddenFor(model => model.CoreDetails.IsIncoming));

            #line default
            #line hidden
WriteLiteral("\r\n");

            
            #line 22 "..\..\Areas\Extensibility\Views\Shared\EditorTemplates\ProvisionViewInformation.cshtml"
Write(Html.HiddenFor(model => model.CoreDetails.ProvisioningStep));

            #line default
            #line hidden
WriteLiteral("\r\n");

            
            #line 23 "..\..\Areas\Extensibility\Views\Shared\EditorTemplates\ProvisionViewInformation.cshtml"
Write(Html.HiddenFor(model => model.CoreDetails.ProvisionType));

            #line default
            #line hidden
WriteLiteral("\r\n");

            
            #line 25 "..\..\Areas\Extensibility\Views\Shared\EditorTemplates\ProvisionViewInformation.cshtml"
   
    const string retriesClassName = "Retries";
    const string abortProvisionOnFailClassName = "AbortProvisionOnFail";
    const string runAsyncClassName = "RunAsync";

            
            #line default
            #line hidden
WriteLiteral("<fieldset>\r\n");

            
            #line 44 "..\..\Areas\Extensibility\Views\Shared\EditorTemplates\ProvisionViewInformation.cshtml"
     using (Html.MetaDataFor(model => model.CoreDetails.Enabled, new { hint = Elmerio.Connect.Web.ProvisionResources.EnabledDescription }))
    {
        

            
            #line default
            #line hidden
            
            #line 46 "..\..\Areas\Extensibility\Views\Shared\EditorTemplates\ProvisionViewInformation.cshtml"
   Write(Html.LabelFor(model => model.CoreDetails.Enabled, Elmerio.Connect.Web.ProvisionResources.EnabledLabel));

            
            #line default
            #line hidden
            
            #line 46 "..\..\Areas\Extensibility\Views\Shared\EditorTemplates\ProvisionViewInformation.cshtml"
                                                                                                                 

            
            #line default
            #line hidden
            
            #line 47 "..\..\Areas\Extensibility\Views\Shared\EditorTemplates\ProvisionViewInformation.cshtml"
   Write(Html.CheckBoxFor(model => model.CoreDetails.Enabled));

            
            #line default
            #line hidden
            
            #line 47 "..\..\Areas\Extensibility\Views\Shared\EditorTemplates\ProvisionViewInformation.cshtml"
                                                             

            
            #line default
            #line hidden
            
            #line 48 "..\..\Areas\Extensibility\Views\Shared\EditorTemplates\ProvisionViewInformation.cshtml"
   
    }


            
            #line default
            #line hidden
            
            #line 52 "..\..\Areas\Extensibility\Views\Shared\EditorTemplates\ProvisionViewInformation.cshtml"
     using (Html.MetaDataFor(model => model.CoreDetails.RunType, new { hint = Elmerio.Connect.Web.ProvisionResources.RunTypeDescription }))
    {
    

            
            #line default
            #line hidden
            
            #line 54 "..\..\Areas\Extensibility\Views\Shared\EditorTemplates\ProvisionViewInformation.cshtml"
Write(Html.LabelFor(model => model.CoreDetails.RunType, Elmerio.Connect.Web.ProvisionResources.RunTypeLabel));

            
            #line default
            #line hidden
            
            #line 54 "..\..\Areas\Extensibility\Views\Shared\EditorTemplates\ProvisionViewInformation.cshtml"
                                                                                                        

            
            #line default
            #line hidden
            
            #line 55 "..\..\Areas\Extensibility\Views\Shared\EditorTemplates\ProvisionViewInformation.cshtml"
Write(Html.EnumDropDownList(model => model.CoreDetails.RunType));

            
            #line default
            #line hidden
            
            #line 55 "..\..\Areas\Extensibility\Views\Shared\EditorTemplates\ProvisionViewInformation.cshtml"
                                                               
    }
            
            #line default
            #line hidden
            
            #line 57 "..\..\Areas\Extensibility\Views\Shared\EditorTemplates\ProvisionViewInformation.cshtml"
     using (Html.MetaDataFor(model => model.CoreDetails.Retries, new { hint = Elmerio.Connect.Web.ProvisionResources.RetriesDescription }))
    {
    

            
            #line default
            #line hidden
            
            #line 59 "..\..\Areas\Extensibility\Views\Shared\EditorTemplates\ProvisionViewInformation.cshtml"
Write(Html.LabelFor(model => model.CoreDetails.Retries, Elmerio.Connect.Web.ProvisionResources.RetriesLabel));

            
            #line default
            #line hidden
            
            #line 59 "..\..\Areas\Extensibility\Views\Shared\EditorTemplates\ProvisionViewInformation.cshtml"
                                                                                                             

            
            #line default
            #line hidden
WriteLiteral("        <span>\r\n            ");

            
            #line 60 "..\..\Areas\Extensibility\Views\Shared\EditorTemplates\ProvisionViewInformation.cshtml"
       Write(Html.TextBoxFor(model => model.CoreDetails.Retries, (object)new { @class = retriesClassName }));

            
            #line default
            #line hidden
WriteLiteral("\r\n        </span>\r\n");

            
            #line 62 "..\..\Areas\Extensibility\Views\Shared\EditorTemplates\ProvisionViewInformation.cshtml"
   
    }
    
            
            #line default
            #line hidden
            
            #line 64 "..\..\Areas\Extensibility\Views\Shared\EditorTemplates\ProvisionViewInformation.cshtml"
     using (Html.MetaDataFor(model => model.CoreDetails.RunAsync, new { hint = Elmerio.Connect.Web.ProvisionResources.RunAsyncDescription }))
    {
    

            
            #line default
            #line hidden
            
            #line 66 "..\..\Areas\Extensibility\Views\Shared\EditorTemplates\ProvisionViewInformation.cshtml"
Write(Html.LabelFor(model => model.CoreDetails.RunAsync, Elmerio.Connect.Web.ProvisionResources.RunAsyncLabel));

            
            #line default
            #line hidden
            
            #line 66 "..\..\Areas\Extensibility\Views\Shared\EditorTemplates\ProvisionViewInformation.cshtml"
                                                                                                       

            
            #line default
            #line hidden
            
            #line 67 "..\..\Areas\Extensibility\Views\Shared\EditorTemplates\ProvisionViewInformation.cshtml"
Write(Html.CheckBoxFor(model => model.CoreDetails.RunAsync, (object)new { @class = runAsyncClassName }));

            
            #line default
            #line hidden
            
            #line 67 "..\..\Areas\Extensibility\Views\Shared\EditorTemplates\ProvisionViewInformation.cshtml"
                                                                        

            
            #line default
            #line hidden
            
            #line 68 "..\..\Areas\Extensibility\Views\Shared\EditorTemplates\ProvisionViewInformation.cshtml"
    }
    

            
            #line default
            #line hidden
            
            #line 70 "..\..\Areas\Extensibility\Views\Shared\EditorTemplates\ProvisionViewInformation.cshtml"
     using (Html.MetaDataFor(model => model.CoreDetails.AbortProvisionOnFail, new { hint = Elmerio.Connect.Web.ProvisionResources.AbortProvisionOnFailDescription }, new { @class = abortProvisionOnFailClassName }))
    {
    

            
            #line default
            #line hidden
            
            #line 72 "..\..\Areas\Extensibility\Views\Shared\EditorTemplates\ProvisionViewInformation.cshtml"
Write(Html.LabelFor(model => model.CoreDetails.AbortProvisionOnFail, Elmerio.Connect.Web.ProvisionResources.AbortProvisionOnFailLabel));

            
            #line default
            #line hidden
            
            #line 72 "..\..\Areas\Extensibility\Views\Shared\EditorTemplates\ProvisionViewInformation.cshtml"
                                                                                                                           

            
            #line default
            #line hidden
            
            #line 73 "..\..\Areas\Extensibility\Views\Shared\EditorTemplates\ProvisionViewInformation.cshtml"
Write(Html.CheckBoxFor(model => model.CoreDetails.AbortProvisionOnFail));

            
            #line default
            #line hidden
            
            #line 73 "..\..\Areas\Extensibility\Views\Shared\EditorTemplates\ProvisionViewInformation.cshtml"
                                                                       

            
            #line default
            #line hidden
            
            #line 74 "..\..\Areas\Extensibility\Views\Shared\EditorTemplates\ProvisionViewInformation.cshtml"
    }

            
            #line default
            #line hidden
WriteLiteral("</fieldset>\r\n<script type=\"text/javascript\">\r\n    $(function() {\r\n        $(\'.");

            
            #line 79 "..\..\Areas\Extensibility\Views\Shared\EditorTemplates\ProvisionViewInformation.cshtml"
     Write(retriesClassName);

            
            #line default
            #line hidden
WriteLiteral("\').spinner({\r\n            min: 0\r\n        });\r\n\r\n        function isShowAbortProvisionO" +
"nFailClass() {\r\n            if ($(\".");

            
            #line 84 "..\..\Areas\Extensibility\Views\Shared\EditorTemplates\ProvisionViewInformation.cshtml"
                Write(runAsyncClassName);

            
            #line default
            #line hidden
WriteLiteral("\").is(\':checked\')) {\r\n                $(\".");

            
            #line 85 "..\..\Areas\Extensibility\Views\Shared\EditorTemplates\ProvisionViewInformation.cshtml"
                Write(abortProvisionOnFailClassName);

            
            #line default
            #line hidden
WriteLiteral("\").hide();\r\n            } else {\r\n                $(\".");

            
            #line 87 "..\..\Areas\Extensibility\Views\Shared\EditorTemplates\ProvisionViewInformation.cshtml"
                Write(abortProvisionOnFailClassName);

            
            #line default
            #line hidden
WriteLiteral("\").show();\r\n            }\r\n        }\r\n        isShowAbortProvisionOnFailClass();\r\n" +
"        $(\".");

            
            #line 90 "..\..\Areas\Extensibility\Views\Shared\EditorTemplates\ProvisionViewInformation.cshtml"
     Write(runAsyncClassName);

            
            #line default
            #line hidden
WriteLiteral("\").change(function () {\r\n            isShowAbortProvisionOnFailClass();\r\n        " +
"});\r\n    });\r\n</script>");

        }
    }
}
#pragma warning restore 1591

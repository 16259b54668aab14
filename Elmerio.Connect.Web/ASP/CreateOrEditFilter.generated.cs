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
    using ZenmeDor;
    using BoC.Web.Mvc.PrecompiledViews;
    using ZenmeDor.Web;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Areas/Extensibility/Views/Link/CreateOrEditFilter.cshtml")]
    public partial class _Areas_Extensibility_Views_Link_CreateOrEditFilter_cshtml : System.Web.Mvc.WebViewPage<Elmerio.Connect.Web.CreateOrEditFilterViewInformation>
    {
        public _Areas_Extensibility_Views_Link_CreateOrEditFilter_cshtml()
        {
        }
        public override void Execute()
        {
            
            #line 4 "..\..\Areas\Extensibility\Views\Link\CreateOrEditFilter.cshtml"
Html.RenderAction("SchedulesHeader", "Schedules", new { appName = "Framework" });

            
            #line default
            #line hidden
            
            #line 5 "..\..\Areas\Extensibility\Views\Link\CreateOrEditFilter.cshtml"
  
    var isIncomingFilter = false;
    var continueAltText = string.Empty;
    var continueText = string.Empty;
    if (Model.FilterType == FilterViewInformationType.LinkDetailsViewIncomingFilter)
    {
        isIncomingFilter = true;
        continueText = LinkResources.ContinueWithIncomingFilterSubmitText;
        continueAltText = LinkResources.ContinueWithIncomingFilterAltText;
    } else
    {
        continueText = LinkResources.ContinueWithOutgoingFilterSubmitText;
        continueAltText = LinkResources.ContinueWithOutgoingFilterAltText;
    }
    var action = Model.IsAdd ? "Add" : "Edit";
    var type = Model.FilterType == FilterViewInformationType.LinkDetailsViewIncomingFilter ? "Incoming" : "Outgoing";
    var addOrEditFilterFormType = string.Concat(action, type);
    var linkFilterCreateOrEditFormId = addOrEditFilterFormType + "FilterForm" + Model.LinkId;
    var sourceFieldsDropDownId = addOrEditFilterFormType + "FilterSourceFieldName" + Model.LinkId;
    var selectorResultId = "FilterType" + Model.LinkId;
    var loaderIcon = Url.WebIcon("Loader.gif");

#line default
#line hidden
            
            #line 28 "..\..\Areas\Extensibility\Views\Link\CreateOrEditFilter.cshtml"
 using (Html.DecorateForm(() => Html.BeginForm("LinkFiltersUpdateFilterResult", "Link", FormMethod.Post,
                                                                                      new {ajaxFormId = linkFilterCreateOrEditFormId}), continueText,
                                                                  linkFilterCreateOrEditFormId, continueAltText))
{

            
            #line default
            #line hidden
            
            #line 32 "..\..\Areas\Extensibility\Views\Link\CreateOrEditFilter.cshtml"
Write(Html.HiddenFor(model => model.IsAdd));

            
            #line default
            #line hidden
            
            #line 33 "..\..\Areas\Extensibility\Views\Link\CreateOrEditFilter.cshtml"
Write(Html.HiddenFor(model => model.FilterType));

            
            #line default
            #line hidden
            
            #line 34 "..\..\Areas\Extensibility\Views\Link\CreateOrEditFilter.cshtml"
Write(Html.HiddenFor(model => model.FieldType, new { id = "hiddenFieldType" }));

            
            #line default
            #line hidden
            
            #line 35 "..\..\Areas\Extensibility\Views\Link\CreateOrEditFilter.cshtml"
Write(Html.HiddenFor(model => model.FilterId));

            
            #line default
            #line hidden
            
            #line 36 "..\..\Areas\Extensibility\Views\Link\CreateOrEditFilter.cshtml"
Write(Html.HiddenFor(model => model.LinkId));

            
            #line default
            #line hidden
            
            #line 37 "..\..\Areas\Extensibility\Views\Link\CreateOrEditFilter.cshtml"
Write(Html.HiddenFor(model => model.SourceName));

            
            #line default
            #line hidden
            
            #line 38 "..\..\Areas\Extensibility\Views\Link\CreateOrEditFilter.cshtml"
Write(Html.HiddenFor(model => model.SourcePartition));

            
            #line default
            #line hidden
WriteLiteral("    <fieldset>\r\n        ");

            
            #line 40 "..\..\Areas\Extensibility\Views\Link\CreateOrEditFilter.cshtml"
   Write(Html.LabelFor(model => model.SourceName, LinkResources.SourceNameLabelText));

            
            #line default
            #line hidden
WriteLiteral("\r\n        <span>");

            
            #line 41 "..\..\Areas\Extensibility\Views\Link\CreateOrEditFilter.cshtml"
         Write(Model.SourceName);

            
            #line default
            #line hidden
WriteLiteral("</span>\r\n    </fieldset>\r\n");

WriteLiteral("    <div style=\"margin-left: 10px;\">\r\n");

            
            #line 44 "..\..\Areas\Extensibility\Views\Link\CreateOrEditFilter.cshtml"
        using (Html.MetaDataFor(model => model.SourceField, new { hint = LinkResources.SourceFieldNameHintText}, new { @class = "chzn-form-fieldset-container" }))
        {
            
            #line default
            #line hidden
            
            #line 46 "..\..\Areas\Extensibility\Views\Link\CreateOrEditFilter.cshtml"
       Write(Html.LabelFor(model => model.SourceField, LinkResources.SourceFieldNameLabelText));

            
            #line default
            #line hidden
            
            #line 47 "..\..\Areas\Extensibility\Views\Link\CreateOrEditFilter.cshtml"
       Write(Html.DropDownListFor(model => model.SourceField, new SelectList(Model.AvailableSourceFields.Select(field => new SelectListItem { Value = field.Key, Text = field.Key }), "Value", "Text"), new { id = sourceFieldsDropDownId, @class = "chzn-select" }));

            
            #line default
            #line hidden
            
            #line 48 "..\..\Areas\Extensibility\Views\Link\CreateOrEditFilter.cshtml"
        }

            
            #line default
            #line hidden
WriteLiteral("    </div>\r\n");

WriteLiteral("    <div id=\"");

            
            #line 51 "..\..\Areas\Extensibility\Views\Link\CreateOrEditFilter.cshtml"
         Write(selectorResultId);

            
            #line default
            #line hidden
WriteLiteral("\"></div>\r\n");

WriteLiteral("    <script type=\"text/javascript\">\r\n        $(function () {\r\n            $(\'.scriptonly\'" +
").show();\r\n\r\n            function RefreshResult() {\r\n                $(\"#");
            
            #line 56 "..\..\Areas\Extensibility\Views\Link\CreateOrEditFilter.cshtml"
                      Write(selectorResultId);

            
            #line default
            #line hidden
WriteLiteral("\").html(\'<div style=\"padding:0;margin:0;width:auto\"><span style=\"vertical-align:midd" +
"le;width:auto\"><br/><b>");

            
            #line 56 "..\..\Areas\Extensibility\Views\Link\CreateOrEditFilter.cshtml"
                                                                                                                      Write(LockerResources.LockerSchemaText);

            
            #line default
            #line hidden
WriteLiteral("&nbsp;<image src=\"");

            
            #line 56 "..\..\Areas\Extensibility\Views\Link\CreateOrEditFilter.cshtml"
                                                                                                                                                          Write(loaderIcon);

            
            #line default
            #line hidden
WriteLiteral("\" /></b></span></div>\');\r\n");

            
            #line 57 "..\..\Areas\Extensibility\Views\Link\CreateOrEditFilter.cshtml"
                if (Model.IsAdd)
                {
                    
            
            #line default
            #line hidden
WriteLiteral("                    ");

WriteLiteral("\r\n                $.get(\"");

            
            #line 59 "..\..\Areas\Extensibility\Views\Link\CreateOrEditFilter.cshtml"
                 Write(Url.Action("FilterTypeProvider", "Link"));

            
            #line default
            #line hidden
WriteLiteral("\", { \'fieldName\': $(\"#");

            
            #line 59 "..\..\Areas\Extensibility\Views\Link\CreateOrEditFilter.cshtml"
                                                                                     Write(sourceFieldsDropDownId);

            
            #line default
            #line hidden
WriteLiteral("\").val(), \'linkId\': \'");

            
            #line 59 "..\..\Areas\Extensibility\Views\Link\CreateOrEditFilter.cshtml"
                                                                                                                               Write(Model.LinkId);

            
            #line default
            #line hidden
WriteLiteral("\', \'isIncomingFilter\': \'");

            
            #line 59 "..\..\Areas\Extensibility\Views\Link\CreateOrEditFilter.cshtml"
                                                                                                                                                                                       Write(isIncomingFilter);

            
            #line default
            #line hidden
WriteLiteral("\' }, function (data) {\r\n                    $(\"#");

            
            #line 60 "..\..\Areas\Extensibility\Views\Link\CreateOrEditFilter.cshtml"
                     Write(selectorResultId);

            
            #line default
            #line hidden
WriteLiteral("\").html(data);\r\n                });\r\n                ");

WriteLiteral("\r\n");

            
            #line 62 "..\..\Areas\Extensibility\Views\Link\CreateOrEditFilter.cshtml"
                } else
                {
                    
            
            #line default
            #line hidden
WriteLiteral("                    ");

WriteLiteral("\r\n                $.get(\"");

            
            #line 64 "..\..\Areas\Extensibility\Views\Link\CreateOrEditFilter.cshtml"
                 Write(Url.Action("FilterTypeProvider", "Link"));

            
            #line default
            #line hidden
WriteLiteral("\", { \'fieldName\': $(\"#");

            
            #line 64 "..\..\Areas\Extensibility\Views\Link\CreateOrEditFilter.cshtml"
                                                                                     Write(sourceFieldsDropDownId);

            
            #line default
            #line hidden
WriteLiteral("\").val(), \'linkId\': \'");

            
            #line 64 "..\..\Areas\Extensibility\Views\Link\CreateOrEditFilter.cshtml"
                                                                                                                               Write(Model.LinkId);

            
            #line default
            #line hidden
WriteLiteral("\', \'isIncomingFilter\': \'");

            
            #line 64 "..\..\Areas\Extensibility\Views\Link\CreateOrEditFilter.cshtml"
                                                                                                                                                                                       Write(isIncomingFilter);

            
            #line default
            #line hidden
WriteLiteral("\', \'filterId\': \'");

            
            #line 64 "..\..\Areas\Extensibility\Views\Link\CreateOrEditFilter.cshtml"
                                                                                                                                                                         Write(Model.FilterId);

            
            #line default
            #line hidden
WriteLiteral("\' }, function (data) {\r\n                    $(\"#");

            
            #line 65 "..\..\Areas\Extensibility\Views\Link\CreateOrEditFilter.cshtml"
                     Write(selectorResultId);

            
            #line default
            #line hidden
WriteLiteral("\").html(data);\r\n                });\r\n                ");

WriteLiteral("\r\n");

            
            #line 67 "..\..\Areas\Extensibility\Views\Link\CreateOrEditFilter.cshtml"
                }
            
            #line default
            #line hidden
WriteLiteral("            }\r\n\r\n            RefreshResult();\r\n            $(\"#");

            
            #line 71 "..\..\Areas\Extensibility\Views\Link\CreateOrEditFilter.cshtml"
          Write(sourceFieldsDropDownId);

            
            #line default
            #line hidden
WriteLiteral("\").chosen().change(function () {\r\n                RefreshResult();\r\n            });\r" +
"\n        });\r\n    </script>\r\n");

            
            #line 76 "..\..\Areas\Extensibility\Views\Link\CreateOrEditFilter.cshtml"
} 

            
            #line default
            #line hidden
        }
    }
}
#pragma warning restore 1591

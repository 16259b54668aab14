#pragma warning disable 1591

namespace ASP
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.Drawing.Imaging;
    using System.Drawing.Text;
    using System.Net.Mail;
    using System.Security;
    using System.Security.Authentication;
    using System.Security.Cryptography;
    using System.Security.Cryptography.X509Certificates;
    using System.Security.Principal;
    using System.ServiceProcess;
    using System.Web;
    using System.Web.Caching;
    using System.Web.DynamicData;
    using System.Web.Hosting;
    using System.Web.Mail;
    using System.Web.Management;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Async;
    using System.Web.Mvc.Html;
    using System.Web.Mvc.Razor;
    using System.Web.Routing;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.WebPages;
    using System.Web.WebPages.Html;
    using System.Xml.XPath;
    using Elmerio.Connect.Web;
    using Elmerio.Connect.Web.Extensibility;
    using ZenmeDor;
    using ZenmeDor.Configuration;
    using ZenmeDor.IO.LDIF;
    using ZenmeDor.PlugIn;
    using ZenmeDor.Plus.Branding;
    using ZenmeDor.Scheduling.Timing;
    using ZenmeDor.Schema.Shared;
    using ZenmeDor.Value;
    using ZenmeDor.Web;
    using ZenmeDor.Web.SiteMap;
    using Elmerio.IdentityBroker.ChangeTracking.Engine.Interfaces;
    using Elmerio.IdentityBroker.ChangeTracking.Engine.Interfaces.Extensibility;
    using Elmerio.IdentityBroker.ChangeTracking.Interfaces;
    using Elmerio.IdentityBroker.ChangeTracking.Interfaces.Extensibility;
    using Elmerio.IdentityBroker.Configuration.Extensibility;
    using Elmerio.IdentityBroker.Entity;
    using Elmerio.IdentityBroker.Entity.Api.Shared;
    using Elmerio.IdentityBroker.Entity.Schema.Interfaces;
    using Elmerio.IdentityBroker.Entity.Schema.Shared;
    using Elmerio.Plus.Link.Api.Shared;
    using Elmerio.Plus.Link.Configuration.Interfaces;
    using Elmerio.Plus.Link.Engine.Interfaces;
    using Elmerio.Plus.Link.Interfaces;
    using Elmerio.Plus.Link.Shared;
    using Elmerio.Plus.Locker.Entity.Api.Shared;
    using Elmerio.Plus.Locker.Interfaces;
    using Elmerio.Plus.Provisioning.Api.Shared;
    using Elmerio.Plus.Provisioning.Configuration.Interfaces;
    using Elmerio.Plus.Web.Extensibility;
    using Elmerio.Product.Plus;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Areas/Extensibility/Views/Link/FilterTypeProvider.cshtml")]
    public class _Areas_Extensibility_Views_Link_FilterTypeProvider_cshtml : System.Web.Mvc.WebViewPage<Elmerio.Connect.Web.FilterTypeProviderViewInformation>
    {
        public _Areas_Extensibility_Views_Link_FilterTypeProvider_cshtml()
        {
        }
        public override void Execute()
        {

    var newId = Guid.NewGuid().ToString("N");

    var dropDownId = "OperatorType" + newId;
    var stringTextValueContainerId = "stringValueContainer" + newId;
    var booleanValueContainerId = "booleanValueContainer" + newId;
    var timeSpanValueContainerId = "timeSpanValueContainer" + newId;
    var timeSpanInnerTextBoxId = "timeSpanValueText" + newId;
    var dateValueContainerId = "dateValueContainer" + newId;
    var dateInnerTextBoxId = "dateValueText" + newId;
    var dateTimeValueContainerId = "dateTimeValueContainer" + newId;
    var dateTimeInnerTextBoxId = "dateTimeValueText" + newId;
    string visibleObject;

    var javaScript = string.Empty;
    
WriteLiteral("<fieldset>\r\n");

            
            #line 42 "..\..\Areas\Extensibility\Views\Link\FilterTypeProvider.cshtml"
    using (Html.MetaDataFor(model => model.OperatorType, new { hintMessage = LinkResources.FilterOperatorTypeHintText }))
    {
        
            
            #line default
            #line hidden
            
            #line 44 "..\..\Areas\Extensibility\Views\Link\FilterTypeProvider.cshtml"
   Write(Html.LabelFor(label => label.OperatorType, LinkResources.FilterOperatorTypeLabelText));

            
            #line default
            #line hidden
            
            #line 44 "..\..\Areas\Extensibility\Views\Link\FilterTypeProvider.cshtml"
                                                                                              Write(Html.EnumDropDownList(option => option.OperatorType, Model.SupportedFilterTypes, new { id = dropDownId, hintMessage = LinkResources.FilterOperatorTypeHintText }));

            
            #line default
            #line hidden
            
            #line 44 "..\..\Areas\Extensibility\Views\Link\FilterTypeProvider.cshtml"
                                                                                                                                                                                                                                                                                                                                                                                                           
    }

            
            #line default
            #line hidden
WriteLiteral("</fieldset>\r\n<fieldset>\r\n");

            
            #line 48 "..\..\Areas\Extensibility\Views\Link\FilterTypeProvider.cshtml"
    switch (Model.FieldType)
    {
        case ZenmeDor.ValueType.Boolean:
            {
                visibleObject = booleanValueContainerId;
                using (Html.MetaDataFor(model => model.BooleanValue, new { hintMessage = LinkResources.FilterValueHintText }, new {id = booleanValueContainerId, style="display:none"}))
                {
        
            
            #line default
            #line hidden
            
            #line 51 "..\..\Areas\Extensibility\Views\Link\FilterTypeProvider.cshtml"
       Write(Html.LabelFor(model => model.BooleanValue, LinkResources.FilterValueText));

            
            #line default
            #line hidden
            
            #line 51 "..\..\Areas\Extensibility\Views\Link\FilterTypeProvider.cshtml"
                                                                                    Write(Html.CheckBoxFor(model => model.BooleanValue));

            
            #line default
            #line hidden
            
            #line 51 "..\..\Areas\Extensibility\Views\Link\FilterTypeProvider.cshtml"
                                                                                                                                          
                }

            }

            break;

        case ZenmeDor.ValueType.Date:
            {
                visibleObject = dateValueContainerId;
                javaScript = @"$('#" + dateInnerTextBoxId + @"').datepicker("
                             + "{dateFormat: '" + "yy-mm-dd" + @"', showButtonPanel: true, changeMonth: true, changeYear: true, showWeek: true });";

                using (Html.MetaDataFor(model => model.DateValue, new { hintMessage = LinkResources.FilterValueHintText }, new { id = dateValueContainerId, style = "display:none" }))
                {
            
            
            #line default
            #line hidden
            
            #line 60 "..\..\Areas\Extensibility\Views\Link\FilterTypeProvider.cshtml"
       Write(Html.LabelFor(model => model.DateValue, LinkResources.FilterValueText));

            
            #line default
            #line hidden
            
            #line 60 "..\..\Areas\Extensibility\Views\Link\FilterTypeProvider.cshtml"
                                                                                  Write(Html.TextBoxFor(model => model.DateValue, htmlAttributes:new {id=dateInnerTextBoxId, value =Model.DateValue.ToString("yyyy-MM-dd")}));

            
            #line default
            #line hidden
            
            #line 60 "..\..\Areas\Extensibility\Views\Link\FilterTypeProvider.cshtml"
                                                                                                                                                                                       
                }
            }

            break;

        case ZenmeDor.ValueType.TimeSpan:
            {
                visibleObject = timeSpanValueContainerId;
                javaScript = @"$('#" + timeSpanValueContainerId + @"').unifytimepicker({ includeDays: true, allowNegative: true });";

                using (Html.MetaDataFor(model => model.TimeSpanValue, new { hintMessage = LinkResources.FilterValueHintText }, new { id = timeSpanValueContainerId, style = "display:none" }))
                {
            
            
            #line default
            #line hidden
            
            #line 68 "..\..\Areas\Extensibility\Views\Link\FilterTypeProvider.cshtml"
       Write(Html.LabelFor(model => model.TimeSpanValue, LinkResources.FilterValueText));

            
            #line default
            #line hidden
            
            #line 68 "..\..\Areas\Extensibility\Views\Link\FilterTypeProvider.cshtml"
                                                                                      Write(Html.TextBoxFor(model => model.TimeSpanValue, htmlAttributes: new { id = timeSpanInnerTextBoxId }));

            
            #line default
            #line hidden
            
            #line 68 "..\..\Areas\Extensibility\Views\Link\FilterTypeProvider.cshtml"
                                                                                                                                                   
                }
            }

            break;

        case ZenmeDor.ValueType.DateTime:
            {
                visibleObject = dateTimeValueContainerId;
                javaScript = @"$('#" + dateTimeInnerTextBoxId + @"').datetimepicker("
                             + "{ dateFormat: '" + "yy-mm-dd" + @"', timeFormat: '" + "HH:mm:ss" + @"', showSecond: true, changeMonth: true, changeYear: true, showWeek: true }); ";

                using (Html.MetaDataFor(model => model.DateTimeValue, new { hintMessage = LinkResources.FilterValueHintText }, new { id = dateTimeValueContainerId, style = "display:none" }))
                {
        
            
            #line default
            #line hidden
            
            #line 78 "..\..\Areas\Extensibility\Views\Link\FilterTypeProvider.cshtml"
   Write(Html.LabelFor(model => model.DateTimeValue, LinkResources.FilterValueText));

            
            #line default
            #line hidden
            
            #line 78 "..\..\Areas\Extensibility\Views\Link\FilterTypeProvider.cshtml"
                                                                                  Write(Html.TextBoxFor(model => model.DateTimeValue, htmlAttributes: new { id = dateTimeInnerTextBoxId }));

            
            #line default
            #line hidden
            
            #line 78 "..\..\Areas\Extensibility\Views\Link\FilterTypeProvider.cshtml"
                                                                                                                                                       
                }
            }

            break;

        default:
            {
                visibleObject = stringTextValueContainerId;

                using (Html.MetaDataFor(model => model.FilterValue, new { hintMessage = LinkResources.FilterValueHintText },
                    new { id = stringTextValueContainerId }))
                {
        
            
            #line default
            #line hidden
            
            #line 89 "..\..\Areas\Extensibility\Views\Link\FilterTypeProvider.cshtml"
   Write(Html.LabelFor(model => model.FilterValue, LinkResources.FilterValueText));

            
            #line default
            #line hidden
            
            #line 89 "..\..\Areas\Extensibility\Views\Link\FilterTypeProvider.cshtml"
                                                                               Write(Html.TextBoxFor(model => model.FilterValue));

            
            #line default
            #line hidden
            
            #line 89 "..\..\Areas\Extensibility\Views\Link\FilterTypeProvider.cshtml"
                                                                                                                                
                }
            }
            break;
    }
    
            
            #line default
            #line hidden
WriteLiteral("</fieldset>\r\n<script type=\"text/javascript\">\r\n    $(function () {\r\n        ");

            
            #line 96 "..\..\Areas\Extensibility\Views\Link\FilterTypeProvider.cshtml"
   Write(Html.Raw(javaScript));

            
            #line default
            #line hidden
WriteLiteral("\r\n        $(\"#hiddenFieldType\").val(");

            
            #line 97 "..\..\Areas\Extensibility\Views\Link\FilterTypeProvider.cshtml"
                             Write((int)Model.FieldType);

            
            #line default
            #line hidden
WriteLiteral(");\r\n\r\n        function resetShowHide() {\r\n            var value = $(\"#");

            
            #line 99 "..\..\Areas\Extensibility\Views\Link\FilterTypeProvider.cshtml"
                             Write(dropDownId);

            
            #line default
            #line hidden
WriteLiteral("\").val();\r\n            if (value === \"");

            
            #line 100 "..\..\Areas\Extensibility\Views\Link\FilterTypeProvider.cshtml"
                      Write(FilterOperatorType.IsNull);

            
            #line default
            #line hidden
WriteLiteral("\" || value === \"");

            
            #line 100 "..\..\Areas\Extensibility\Views\Link\FilterTypeProvider.cshtml"
                                                  Write(FilterOperatorType.IsNotNull);

            
            #line default
            #line hidden
WriteLiteral("\") {\r\n                $(\"#");

            
            #line 101 "..\..\Areas\Extensibility\Views\Link\FilterTypeProvider.cshtml"
                 Write(visibleObject);

            
            #line default
            #line hidden
WriteLiteral("\").hide();\r\n            } else {\r\n                $(\"#");

            
            #line 103 "..\..\Areas\Extensibility\Views\Link\FilterTypeProvider.cshtml"
                 Write(visibleObject);

            
            #line default
            #line hidden
WriteLiteral("\").show();\r\n            }\r\n        }\r\n\r\n        $(\"#");

            
            #line 107 "..\..\Areas\Extensibility\Views\Link\FilterTypeProvider.cshtml"
         Write(dropDownId);

            
            #line default
            #line hidden
WriteLiteral("\").change(function () {\r\n            resetShowHide();\r\n        });\r\n\r\n        " +
"resetShowHide();\r\n    });\r\n</script>");

        }
    }
}
#pragma warning restore 1591

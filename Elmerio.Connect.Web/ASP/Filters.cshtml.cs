#pragma warning disable 1591

namespace ASP
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.Drawing.Imaging;
    using System.Drawing.Text;
    using System.Linq;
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Areas/Extensibility/Views/Link/Filters.cshtml")]
    public class _Areas_Extensibility_Views_Link_Filters_cshtml : System.Web.Mvc.WebViewPage<Elmerio.Connect.Web.FiltersViewInformation>
    {
        public _Areas_Extensibility_Views_Link_Filters_cshtml()
        {
        }
        public override void Execute()
        {

    string filterRowFormClassName;
    string filterRowCheckBoxClassName;
    string filterRowCheckAllCheckBoxId;
    string filterRowCheckAllCheckBoxClassName;

    if (Model.FilterType == FilterViewInformationType.LinkDetailsViewIncomingFilter)
    {
        filterRowCheckBoxClassName = "IncomingFilterRowCheckBox" + Model.LinkId;
        filterRowCheckAllCheckBoxId = "IncomingFilterRowCheckAllCheckBox" + Model.LinkId;
        filterRowCheckAllCheckBoxClassName = "IncomingFilterRowCheckAllCheckBox";
        filterRowFormClassName = "IncomingFilterRowForm";
    }
    else
    {
        filterRowCheckBoxClassName = "OutgoingFilterRowCheckBox" + Model.LinkId;
        filterRowCheckAllCheckBoxId = "OutgoingFilterRowCheckAllCheckBox" + Model.LinkId;
        filterRowCheckAllCheckBoxClassName = "OutgoingFilterRowCheckAllCheckBox";
        filterRowFormClassName = "OutgoingFilterRowForm";
    }

WriteLiteral("<div>\r\n");

            
            #line 3 "..\..\Areas\Extensibility\Views\Link\Filters.cshtml"
     if (Model.FilterViewInformation.Any())
    {
        if (Model.FilterViewInformation.Any(filter => Model.InvalidFilters.Contains(filter.Key)))
        {
            
            #line default
            #line hidden
WriteLiteral("            <div style=\"color: red; margin-bottom: 10px\">");

Write(LinkResources.InvalidFiltersMessage);

WriteLiteral("</div>\r\n");

        }
        
WriteLiteral("        <table class=\"TableRows FeintTableRows shadedTable\">\r\n            <thead>" +
"\r\n            <tr>\r\n");

            
            #line 30 "..\..\Areas\Extensibility\Views\Link\Filters.cshtml"
                if (!Model.IsLinkEnabled)
                {
                    
            
            #line default
            #line hidden
WriteLiteral("                    <td>\r\n                        <input type=\"checkbox\" class=\"scriptonly" +
" ");

            
            #line 33 "..\..\Areas\Extensibility\Views\Link\Filters.cshtml"
                                                                     Write(filterRowCheckAllCheckBoxClassName);

            
            #line default
            #line hidden
WriteLiteral("\" id=\"");

            
            #line 33 "..\..\Areas\Extensibility\Views\Link\Filters.cshtml"
                                                                                                  Write(filterRowCheckAllCheckBoxId);

            
            #line default
            #line hidden
WriteLiteral("\" name=\"");

            
            #line 33 "..\..\Areas\Extensibility\Views\Link\Filters.cshtml"
                                                                                                                                             Write(filterRowCheckAllCheckBoxId);

            
            #line default
            #line hidden
WriteLiteral("\"/>\r\n                    </td>\r\n");

            
            #line 35 "..\..\Areas\Extensibility\Views\Link\Filters.cshtml"
                }
                
            
            #line default
            #line hidden
WriteLiteral("                <th class=\"Left\" style=\"min-width: 12em\">\r\n                    <span styl" +
"e=\"margin-left: 1.3em\">");

            
            #line 37 "..\..\Areas\Extensibility\Views\Link\Filters.cshtml"
                                                      Write(LinkResources.SourceFieldNameLabelText);

            
            #line default
            #line hidden
WriteLiteral("</span>\r\n                </th>\r\n                <th class=\"Left\" style=\"min-width: 1" +
"2em;\">");

            
            #line 39 "..\..\Areas\Extensibility\Views\Link\Filters.cshtml"
                                                                    Write(LinkResources.FilterOperatorTypeLabelText);

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n                <th class=\"Left\" style=\"min-width: 12em;\">");

            
            #line 40 "..\..\Areas\Extensibility\Views\Link\Filters.cshtml"
                                                                    Write(LinkResources.FilterValueText);

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n                <th style=\"position: absolute;\"></th>\r\n");

            
            #line 42 "..\..\Areas\Extensibility\Views\Link\Filters.cshtml"
                if (!Model.IsLinkEnabled)
                {
                    
            
            #line default
            #line hidden
WriteLiteral("                    <td>&nbsp;</td>\r\n");

WriteLiteral("                    <td>&nbsp;</td>\r\n");

            
            #line 45 "..\..\Areas\Extensibility\Views\Link\Filters.cshtml"
                }
                
            
            #line default
            #line hidden
WriteLiteral("                <th></th>\r\n            </tr>\r\n");

            
            #line 47 "..\..\Areas\Extensibility\Views\Link\Filters.cshtml"
                foreach (var fv in Model.FilterViewInformation)
                {
                    var modifyFormId = Model.FilterType == FilterViewInformationType.LinkDetailsViewIncomingFilter ? "LinkIncomingFilter" + fv.Key : "LinkOutgoingFilter" + fv.Key;
                    var editFormUrl = Model.FilterType == FilterViewInformationType.LinkDetailsViewIncomingFilter ? Url.Action("LinkFiltersEditIncomingFilter", "Link", new { linkId = Model.LinkId, filterId = fv.Key }) : Url.Action("LinkFiltersEditOutgoingFilter", "Link", new { linkId = Model.LinkId, filterId = fv.Key });
                    var deleteFormId = Model.FilterType == FilterViewInformationType.LinkDetailsViewIncomingFilter ? "LinkFiltersDeleteIncomingFilterForm" + fv.Key : "LinkFiltersDeleteOutgoingFilterForm" + fv.Key;
                    var deleteFormActualId = Model.FilterType == FilterViewInformationType.LinkDetailsViewIncomingFilter ? "LinkFiltersDeleteIncomingFilter" + fv.Key : "LinkFiltersDeleteOutgoingFilter" + fv.Key;
                    var deleteFormType = Model.FilterType == FilterViewInformationType.LinkDetailsViewIncomingFilter ? "DeleteIncomingFilter" : "DeleteOutgoingFilter"; 
                    
                    
            
            #line default
            #line hidden
WriteLiteral("                    <tr class=\"filterRow\">\r\n");

            
            #line 58 "..\..\Areas\Extensibility\Views\Link\Filters.cshtml"
                        if (!Model.IsLinkEnabled)
                        {
                            
            
            #line default
            #line hidden
WriteLiteral("                            <td>\r\n                                <input type=\"checkbox" +
"\" class=\"scriptonly ");

            
            #line 61 "..\..\Areas\Extensibility\Views\Link\Filters.cshtml"
                                                                         Write(filterRowCheckBoxClassName);

            
            #line default
            #line hidden
WriteLiteral("\" id=\"");

            
            #line 61 "..\..\Areas\Extensibility\Views\Link\Filters.cshtml"
                                                                                                  Write(fv.Key);

            
            #line default
            #line hidden
WriteLiteral("\" name=\"fieldIds\" value=\"");

            
            #line 61 "..\..\Areas\Extensibility\Views\Link\Filters.cshtml"
                                                                                                                       Write(fv.Key);

            
            #line default
            #line hidden
WriteLiteral("\"/>\r\n                            </td>\r\n");

            
            #line 63 "..\..\Areas\Extensibility\Views\Link\Filters.cshtml"
                        }
                        
            
            #line default
            #line hidden
WriteLiteral("                        <td class=\"Left Name\">\r\n                            <span styl" +
"e=\"margin-left: 1.3em\">\r\n                                    ");

            
            #line 66 "..\..\Areas\Extensibility\Views\Link\Filters.cshtml"
                               Write(fv.Field.ToString());

            
            #line default
            #line hidden
WriteLiteral("\r\n                                </span>\r\n                        </td>\r\n            " +
"            <td class=\"Left\" style=\"padding-right: 2em;\">\r\n                            ");

            
            #line 69 "..\..\Areas\Extensibility\Views\Link\Filters.cshtml"
                       Write(fv.FilterOperatorType.GetDisplayValue());

            
            #line default
            #line hidden
WriteLiteral("\r\n                        </td>\r\n                        <td class=\"Left\" styl" +
"e=\"padding-right: 2em;\">\r\n                            ");

            
            #line 71 "..\..\Areas\Extensibility\Views\Link\Filters.cshtml"
                       Write(fv.FilterValue);

            
            #line default
            #line hidden
WriteLiteral("\r\n                        </td>\r\n                        <td style=\"height: auto; m" +
"argin: 0; padding: 0;\">\r\n                            <div>\r\n                                <span" +
" style=\"margin-top: -0.7em; position: absolute;\"></span>\r\n                            </div>" +
"\r\n                        </td>\r\n");

            
            #line 77 "..\..\Areas\Extensibility\Views\Link\Filters.cshtml"
                        if (!Model.IsLinkEnabled)
                        {
                            
            
            #line default
            #line hidden
WriteLiteral("                            <td>\r\n                                <span>\r\n                 " +
"                   <a href=\"");

            
            #line 80 "..\..\Areas\Extensibility\Views\Link\Filters.cshtml"
                                           Write(editFormUrl);

            
            #line default
            #line hidden
WriteLiteral("\"\r\n                                       id=\"");

            
            #line 81 "..\..\Areas\Extensibility\Views\Link\Filters.cshtml"
                                       Write(modifyFormId);

            
            #line default
            #line hidden
WriteLiteral("\"\r\n                                       class=\"m-btn mini mini-form\"\r\n              " +
"                         title=\"");

            
            #line 83 "..\..\Areas\Extensibility\Views\Link\Filters.cshtml"
                                          Write(LinkResources.EditFilterAltText);

            
            #line default
            #line hidden
WriteLiteral("\">\r\n                                        ");

            
            #line 84 "..\..\Areas\Extensibility\Views\Link\Filters.cshtml"
                                   Write(LinkResources.EditButtonText);

            
            #line default
            #line hidden
WriteLiteral("\r\n                                    </a>\r\n                                </span>\r\n    " +
"                        </td>\r\n");

WriteLiteral("                            <td>\r\n                                <span>\r\n");

            
            #line 88 "..\..\Areas\Extensibility\Views\Link\Filters.cshtml"
                                     using (Html.BeginForm(deleteFormType, "Link", new { linkId = Model.LinkId, filterId = fv.Key }, FormMethod.Post, new { @class = "IconForm " + filterRowFormClassName, id = deleteFormId }))
                                    {
                                        
            
            #line default
            #line hidden
WriteLiteral("                                        <input type=\"submit\" value=\"");

            
            #line 90 "..\..\Areas\Extensibility\Views\Link\Filters.cshtml"
                                                               Write(LinkResources.DeleteButtonText);

            
            #line default
            #line hidden
WriteLiteral("\" title=\"");

            
            #line 90 "..\..\Areas\Extensibility\Views\Link\Filters.cshtml"
                                                                                             Write(LinkResources.DeleteFilterAltText);

            
            #line default
            #line hidden
WriteLiteral("\" alt=\"");

            
            #line 90 "..\..\Areas\Extensibility\Views\Link\Filters.cshtml"
                                                                                                                           Write(LinkResources.DeleteFilterAltText);

            
            #line default
            #line hidden
WriteLiteral("\" id=\"");

            
            #line 90 "..\..\Areas\Extensibility\Views\Link\Filters.cshtml"
                                                                                                                                                          Write(deleteFormActualId);

            
            #line default
            #line hidden
WriteLiteral("\" class=\"m-btn mini mini-form red\" />\r\n");

            
            #line 91 "..\..\Areas\Extensibility\Views\Link\Filters.cshtml"
                                    }
                                    
            
            #line default
            #line hidden
WriteLiteral("                                </span>\r\n                            </td>\r\n");

            
            #line 94 "..\..\Areas\Extensibility\Views\Link\Filters.cshtml"
                        }
                        
            
            #line default
            #line hidden
WriteLiteral("                        <td style=\"background-color: white\">\r\n");

            
            #line 96 "..\..\Areas\Extensibility\Views\Link\Filters.cshtml"
                            if (Model.InvalidFilters.Contains(fv.Key))
                            {
                                
            
            #line default
            #line hidden
WriteLiteral("                                <img style=\"margin: 0 5px 0 10px\" src=\"");

            
            #line 98 "..\..\Areas\Extensibility\Views\Link\Filters.cshtml"
                                                                 Write(Url.WebIcon("exclamation.png"));

            
            #line default
            #line hidden
WriteLiteral("\" alt=\"");

            
            #line 98 "..\..\Areas\Extensibility\Views\Link\Filters.cshtml"
                                                                                                       Write(LinkResources.InvalidFilterMessage);

            
            #line default
            #line hidden
WriteLiteral("\"/>\r\n");

WriteLiteral("                                <span style=\"color: red\">");

            
            #line 100 "..\..\Areas\Extensibility\Views\Link\Filters.cshtml"
                                                    Write(LinkResources.InvalidFilterMessage);

            
            #line default
            #line hidden
WriteLiteral("</span>\r\n");

            
            #line 101 "..\..\Areas\Extensibility\Views\Link\Filters.cshtml"
                            }
                            
            
            #line default
            #line hidden
WriteLiteral("                        </td>\r\n                    </tr>\r\n");

            
            #line 104 "..\..\Areas\Extensibility\Views\Link\Filters.cshtml"
                }
                
            
            #line default
            #line hidden
WriteLiteral("            </thead>\r\n        </table>\r\n");

            
            #line 107 "..\..\Areas\Extensibility\Views\Link\Filters.cshtml"
    }
    else
    {
        
            
            #line default
            #line hidden
WriteLiteral("        <div>\r\n            ");

            
            #line 110 "..\..\Areas\Extensibility\Views\Link\Filters.cshtml"
       Write(LinkResources.NoFilterText);

            
            #line default
            #line hidden
WriteLiteral("\r\n        </div>\r\n");

            
            #line 112 "..\..\Areas\Extensibility\Views\Link\Filters.cshtml"
    }
    
            
            #line default
            #line hidden
WriteLiteral("</div>\r\n<script type=\"text/javascript\">\r\n    $(function () {\r\n        $(\".");

            
            #line 116 "..\..\Areas\Extensibility\Views\Link\Filters.cshtml"
          Write(filterRowFormClassName);

            
            #line default
            #line hidden
WriteLiteral("\").each(function (i, element) {\r\n\r\n            $(element).on('submit', function(e) {\r" +
"\n                e.preventDefault();\r\n            });\r\n\r\n            $(elem" +
"ent).jQueryUiDialogGenerator({\r\n                messageHtmlCodeStr: \'<div>");

            
            #line 122 "..\..\Areas\Extensibility\Views\Link\Filters.cshtml"
                                Write(LinkResources.DeleteFilterWarningText);

            
            #line default
            #line hidden
WriteLiteral("</div><br /><div>");

            
            #line 122 "..\..\Areas\Extensibility\Views\Link\Filters.cshtml"
                                                                                                                                           Write(PlusResources.ThisCannotBeUndoneText);

            
            #line default
            #line hidden
WriteLiteral("</div><br />\',\r\n                boundElementName: \"Function\", // name attribute of the" +
" bound element\r\n                btnSourceType: sourceTypeEnumFunc().submitBtnSelfDef" +
"ine,\r\n                submitBtnClick: function () {\r\n                    $(element).o" +
"ff(\'submit\');\r\n                    $(element).submit();\r\n                }\r\n        " +
"    });\r\n        });\r\n    });\r\n</script>\r\n\r\n<script type=\"text/javascript\">\r\n    $(func" +
"tion () {\r\n        $(\".scriptonly\").show();\r\n        // Select Deselect All Checkbox\r\n  " +
"      $(\"#");

            
            #line 132 "..\..\Areas\Extensibility\Views\Link\Filters.cshtml"
          Write(filterRowCheckAllCheckBoxId);

            
            #line default
            #line hidden
WriteLiteral("\").change(function () {\r\n            var checked = $(this).is(\':checked\');\r\n     " +
"       $(\'.");

            
            #line 134 "..\..\Areas\Extensibility\Views\Link\Filters.cshtml"
             Write(filterRowCheckBoxClassName);

            
            #line default
            #line hidden
WriteLiteral("\').each(function () {\r\n                $(this).prop(\'checked\', checked);\r\n           " +
" });\r\n        });\r\n    });\r\n</script>");

        }
    }
}
#pragma warning restore 1591

namespace ASP
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel.DataAnnotations;
    using System.IO.Compression;
    using System.Linq;
    using System.Net.Mail;
    using System.Runtime.Caching;
    using System.Web;
    using System.Web.Helpers;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.WebPages;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.Routing;
    using System.Web.Script.Serialization;
    using System.Web.WebPages;
    
    #line 1 "..\..\Areas\Extensibility\Views\Link\LinkMapping.cshtml"
    using ZenmeDor.Web;
    
    #line default
    #line hidden
    
    #line 2 "..\..\Areas\Extensibility\Views\Link\LinkMapping.cshtml"
    using Elmerio.Plus.Web;
    
    #line default
    #line hidden
    
    #line 3 "..\..\Areas\Extensibility\Views\Link\LinkMapping.cshtml"
    using Elmerio.Product.Plus;
    
    #line default
    #line hidden
    
    #line 4 "..\..\Areas\Extensibility\Views\Link\LinkMapping.cshtml"
    using Elmerio.Product.Locker;
    
    #line default
    #line hidden
    using BoC.Web.Mvc.PrecompiledViews;
    
    #line 7 "..\..\Areas\Extensibility\Views\Link\LinkMapping.cshtml"
    using Elmerio.Connect.Web;
    
    #line default
    #line hidden
    using Elmerio.Connect.Web;
    using Elmerio.Connect.Web.Models;
    using ZenmeDor.Web;
    using ZenmeDor.Web.Logging;
    using ZenmeDor.Web;
    using ZenmeDor.Web.Logging;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Areas/Extensibility/Views/Link/LinkMapping.cshtml")]
    public class _Areas_Extensibility_Views_Link_LinkMapping_cshtml : System.Web.Mvc.WebViewPage<Elmerio.Connect.Web.LinkMappingViewInformation>
    {
        public _Areas_Extensibility_Views_Link_LinkMapping_cshtml()
        {
        }
        public override void Execute()
        {
        var checkBoxAllClass = "MappingsCheckAllCheckBoxClass";
        var checkBoxAllId = "MappingsCheckAllCheckBox" + Model.LinkId;
        var checkBoxClass = "MappingCheckBoxClass" + Model.LinkId;

WriteLiteral("<div>\r\n");


            
            #line 12 "..\..\Areas\Extensibility\Views\Link\LinkMapping.cshtml"
     if (Model.Mappings.Any()) {

            
            #line default
            #line hidden
            
            #line 18 "..\..\Areas\Extensibility\Views\Link\LinkMapping.cshtml"
         if (Model.Mappings.Any(map => Model.InvalidMappings.Contains(map.Key))) {

            
            #line default
            #line hidden
WriteLiteral("            <div style=\"color: red; margin-bottom: 10px\">");

            
            #line 20 "..\..\Areas\Extensibility\Views\Link\LinkMapping.cshtml"
                                     Write(LinkResources.InvalidMappingsMessage);

            
            #line default
            #line hidden
WriteLiteral("</div>\r\n");


            
            #line 21 "..\..\Areas\Extensibility\Views\Link\LinkMapping.cshtml"
        }

            
            #line default
            #line hidden
WriteLiteral("        <table class=\"EntitySchemaRows FeintTableRows shadedTable\">\r\n            <tr>\r\n");


            
            #line 25 "..\..\Areas\Extensibility\Views\Link\LinkMapping.cshtml"
                 if (!Model.IsLinkEnabled) {

            
            #line default
            #line hidden
WriteLiteral("                    <td>\r\n                        <input type=\"checkbox\" class=\"scriptonly " +
"");

            
            #line 27 "..\..\Areas\Extensibility\Views\Link\LinkMapping.cshtml"
                                                                                            Write(checkBoxAllClass);

            
            #line default
            #line hidden
WriteLiteral("\" id=\"");

            
            #line 27 "..\..\Areas\Extensibility\Views\Link\LinkMapping.cshtml"
                                                                                                                   Write(checkBoxAllId);

            
            #line default
            #line hidden
WriteLiteral("\" name=\"");

            
            #line 27 "..\..\Areas\Extensibility\Views\Link\LinkMapping.cshtml"
                                                                                                                                          Write(checkBoxAllId);

            
            #line default
            #line hidden
WriteLiteral("\" />\r\n                    </td>\r\n");


            
            #line 29 "..\..\Areas\Extensibility\Views\Link\LinkMapping.cshtml"
                }

            
            #line default
            #line hidden
WriteLiteral("                <th class=\"Left\" style=\"min-width: 12em\">\r\n                    <span s" +
"tyle=\"margin-left: 1.3em\">");

            
            #line 31 "..\..\Areas\Extensibility\Views\Link\LinkMapping.cshtml"
                                          Write(LinkResources.AdapterFieldNameLabelText);

            
            #line default
            #line hidden
WriteLiteral("</span>\r\n                </th>\r\n                <th class=\"Left\" style=\"min-width: 12e" +
"m;\">");

            
            #line 33 "..\..\Areas\Extensibility\Views\Link\LinkMapping.cshtml"
                                            Write(LinkResources.MappingOperatorLabelText);

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n                <th class=\"Left\" style=\"min-width: 12em;\">");

            
            #line 34 "..\..\Areas\Extensibility\Views\Link\LinkMapping.cshtml"
                                        Write(LinkResources.LockerFieldNameLabelText);

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n                <th style=\"position: absolute;\"></th>\r\n                <th></th>" +
"\r\n            </tr>\r\n");


            
            #line 38 "..\..\Areas\Extensibility\Views\Link\LinkMapping.cshtml"
             foreach (var aMapping in Model.Mappings) {
                var editId = "EditMapping" + aMapping.Key;
                var editHref = Url.Action("EditMapping", "Link", new { linkId = Model.LinkId, mappingId = aMapping.Key });
                var deleteId = "DeleteMapping" + aMapping.Key;
                var form = "DeleteMappingForm" + aMapping.Key;
                
            
            #line default
            #line hidden
WriteLiteral("                    <tr>\r\n");


            
            #line 45 "..\..\Areas\Extensibility\Views\Link\LinkMapping.cshtml"
                     if (!Model.IsLinkEnabled) {

            
            #line default
            #line hidden
WriteLiteral("                            <td>\r\n                                <input type=\"checkbox" +
"\" class=\"scriptonly ");

            
            #line 48 "..\..\Areas\Extensibility\Views\Link\LinkMapping.cshtml"
                                                                        Write(checkBoxClass);

            
            #line default
            #line hidden
WriteLiteral("\" id=\"");

            
            #line 48 "..\..\Areas\Extensibility\Views\Link\LinkMapping.cshtml"
                                                                                           Write(aMapping.Key);

            
            #line default
            #line hidden
WriteLiteral("\" name=\"mappingIds\" value=\"");

            
            #line 48 "..\..\Areas\Extensibility\Views\Link\LinkMapping.cshtml"
                                                                                                             Write(aMapping.Key);

            
            #line default
            #line hidden
WriteLiteral("\" />\r\n                            </td>\r\n");


            
            #line 50 "..\..\Areas\Extensibility\Views\Link\LinkMapping.cshtml"
                    }

            
            #line default
            #line hidden
WriteLiteral("                        <td class=\"Left Name\">\r\n                            <span styl" +
"e=\"margin-left: 1.3em\">\r\n                                ");

            
            #line 53 "..\..\Areas\Extensibility\Views\Link\LinkMapping.cshtml"
                           Write(aMapping.AdapterField.ToString());

            
            #line default
            #line hidden
WriteLiteral("\r\n                            </span>\r\n                        </td>\r\n                   " +
"     <td class=\"Left\" style=\"min-width: 12em;\">\r\n                            <span style=\"marg" +
"in-left: 1.3em\">");

            
            #line 58 "..\..\Areas\Extensibility\Views\Link\LinkMapping.cshtml"
                                                                   Write(aMapping.MappingOperatorType.GetDisplayValue());

            
            #line default
            #line hidden
WriteLiteral("</span>\r\n                        </td>\r\n                        <td class=\"Left\" styl" +
"e=\"padding-right: 2em;\">\r\n                            ");

            
            #line 60 "..\..\Areas\Extensibility\Views\Link\LinkMapping.cshtml"
                       Write(aMapping.LockerField.ToString());

            
            #line default
            #line hidden
WriteLiteral("\r\n                        </td>\r\n                        <td style=\"height: auto; ma" +
"rgin: 0; padding: 0;\">\r\n                            <div>\r\n                                <span sty" +
"le=\"margin-top: -0.7em; position: absolute;\"></span>\r\n                            </div>\r\n        " +
"                </td>\r\n");


            
            #line 67 "..\..\Areas\Extensibility\Views\Link\LinkMapping.cshtml"
                     if (!Model.IsLinkEnabled) {

            
            #line default
            #line hidden
WriteLiteral("                            <td>\r\n                                <span>\r\n                " +
"                    <a href=\"");

            
            #line 70 "..\..\Areas\Extensibility\Views\Link\LinkMapping.cshtml"
                                         Write(editHref);

            
            #line default
            #line hidden
WriteLiteral("\"\r\n                                       id=\"");

            
            #line 71 "..\..\Areas\Extensibility\Views\Link\LinkMapping.cshtml"
                                      Write(editId);

            
            #line default
            #line hidden
WriteLiteral("\"\r\n                                       class=\"m-btn mini mini-form\"\r\n                  " +
"                     title=\"");

            
            #line 73 "..\..\Areas\Extensibility\Views\Link\LinkMapping.cshtml"
                                          Write(LockerResources.EditSchemaRowAltText);

            
            #line default
            #line hidden
WriteLiteral("\">\r\n                                        ");

            
            #line 74 "..\..\Areas\Extensibility\Views\Link\LinkMapping.cshtml"
                                   Write(LockerResources.EditButtonText);

            
            #line default
            #line hidden
WriteLiteral("\r\n                                    </a>\r\n                                </span>\r\n " +
"                           </td>\r\n");


            
            #line default
            #line hidden
WriteLiteral("                            <td>\r\n                                <span>\r\n");

            
            #line 82 "..\..\Areas\Extensibility\Views\Link\LinkMapping.cshtml"
                               using (Html.BeginForm("DeleteMapping", "Link", new { linkId = Model.LinkId, mappingId = aMapping.Key }, FormMethod.Post, new { @class = "IconForm MapRowForm", id = form })) {

            
            #line default
            #line hidden
WriteLiteral("                                        <input type=\"submit\" value=\"");

            
            #line 83 "..\..\Areas\Extensibility\Views\Link\LinkMapping.cshtml"
                                                                          Write(LinkResources.DeleteMappingButtonText);

            
            #line default
            #line hidden
WriteLiteral("\" title=\"");

            
            #line 83 "..\..\Areas\Extensibility\Views\Link\LinkMapping.cshtml"
                                                                                                                     Write(LinkResources.DeleteMappingAltText);

            
            #line default
            #line hidden
WriteLiteral("\" alt=\"");

            
            #line 83 "..\..\Areas\Extensibility\Views\Link\LinkMapping.cshtml"
                                                                                                                                                                      Write(LinkResources.DeleteMappingAltText);

            
            #line default
            #line hidden
WriteLiteral("\" id=\"");

            
            #line 83 "..\..\Areas\Extensibility\Views\Link\LinkMapping.cshtml"
                                                                                                                                                                                                                  Write(deleteId);

            
            #line default
            #line hidden
WriteLiteral("\" class=\"m-btn mini mini-form red\" />\r\n");


            
            #line 84 "..\..\Areas\Extensibility\Views\Link\LinkMapping.cshtml"
                                }

            
            #line default
            #line hidden
WriteLiteral("                                </span>\r\n                            </td>\r\n");


            
            #line 87 "..\..\Areas\Extensibility\Views\Link\LinkMapping.cshtml"
                     }

            
            #line default
            #line hidden
WriteLiteral("\r\n                        <td style=\"background-color: white\">\r\n");


            
            #line 89 "..\..\Areas\Extensibility\Views\Link\LinkMapping.cshtml"
                             if(Model.InvalidMappings.Contains(aMapping.Key)) {

            
            #line default
            #line hidden
WriteLiteral("                                <img style=\"margin: 0 5px 0 10px\" src=\"");

            
            #line 91 "..\..\Areas\Extensibility\Views\Link\LinkMapping.cshtml"
                                                   Write(Url.WebIcon("exclamation.png"));

            
            #line default
            #line hidden
WriteLiteral("\" alt=\"");

            
            #line 91 "..\..\Areas\Extensibility\Views\Link\LinkMapping.cshtml"
                                                                                 Write(LinkResources.InvalidMappingMessage);

            
            #line default
            #line hidden
WriteLiteral("\" />\r\n");

WriteLiteral("                                <span style=\"color: red\">");

            
            #line 93 "..\..\Areas\Extensibility\Views\Link\LinkMapping.cshtml"
                                     Write(LinkResources.InvalidMappingMessage);

            
            #line default
            #line hidden
WriteLiteral("</span>\r\n");


            
            #line 94 "..\..\Areas\Extensibility\Views\Link\LinkMapping.cshtml"
                             }

            
            #line default
            #line hidden
WriteLiteral("                        </td>\r\n                    </tr>\r\n");


            
            #line 97 "..\..\Areas\Extensibility\Views\Link\LinkMapping.cshtml"
            }

            
            #line default
            #line hidden
WriteLiteral("        </table>\r\n");


            
            #line 99 "..\..\Areas\Extensibility\Views\Link\LinkMapping.cshtml"
    }
    else {

            
            #line default
            #line hidden
            
            #line 101 "..\..\Areas\Extensibility\Views\Link\LinkMapping.cshtml"
   Write(LinkResources.NoMappingText);

            
            #line default
            #line hidden
            
            #line 101 "..\..\Areas\Extensibility\Views\Link\LinkMapping.cshtml"
                           
    }

            
            #line default
            #line hidden
WriteLiteral("</div>\r\n<script type=\"text/javascript\">\r\n    $(function () {\r\n        $(\".MapRowForm" +
"\").each(function(i, element) {\r\n\r\n            $(element).on(\'submit\', function(e) {\r\n             " +
"   e.preventDefault();\r\n            });\r\n\r\n            $(element).jQueryUiDialogGenerator" +
"({\r\n                messageHtmlCodeStr: \'<div>");

            
            #line 110 "..\..\Areas\Extensibility\Views\Link\LinkMapping.cshtml"
                                Write(LinkResources.DeleteMappingWarningText);

            
            #line default
            #line hidden
WriteLiteral("</div><br /><div>");

            
            #line 110 "..\..\Areas\Extensibility\Views\Link\LinkMapping.cshtml"
                                                                                                    Write(PlusResources.ThisCannotBeUndoneText);

            
            #line default
            #line hidden
WriteLiteral("</div><br />\',\r\n                boundElementName: \"Function\", // name attribute of the bo" +
"und element\r\n                btnSourceType: sourceTypeEnumFunc().submitBtnSelfDefine,\r\n           " +
"     submitBtnClick: function() {\r\n                    $(element).off(\'submit\');\r\n              " +
"      $(element).submit();\r\n                }\r\n            });\r\n        });\r\n    });\r\n</script>\r\n<" +
"script type=\"text/javascript\">\r\n    $(function () {\r\n        $(\".scriptonly\").show();\r\n        " +
"// Select Deselect All Checkbox\r\n        $(\"#");

            
            #line 129 "..\..\Areas\Extensibility\Views\Link\LinkMapping.cshtml"
             Write(checkBoxAllId);

            
            #line default
            #line hidden
WriteLiteral("\").change(function () {\r\n            var checked = $(this).is(\':checked\');\r\n          " +
"  $(\'.");

            
            #line 131 "..\..\Areas\Extensibility\Views\Link\LinkMapping.cshtml"
                  Write(checkBoxClass);

            
            #line default
            #line hidden
WriteLiteral("\').each(function () {\r\n                $(this).prop(\'checked\', checked);\r\n            " +
"});\r\n        });\r\n    });\r\n</script>");


        }
    }
}
#pragma warning restore 1591

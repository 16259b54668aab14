#pragma warning disable 1591

namespace ASP
{
    using System;
    using System.Linq;
    using System.Web;
    using System.Web.Helpers;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.WebPages;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.Routing;
    
    #line 1 "..\..\Areas\Extensibility\Views\Link\LinkJoin.cshtml"
    using BoC.Web.Mvc.PrecompiledViews;
    
    #line default
    #line hidden
    
    #line 12 "..\..\Areas\Extensibility\Views\Link\LinkJoin.cshtml"
    using Elmerio.Connect.Web;
    
    #line default
    #line hidden
    
    #line 13 "..\..\Areas\Extensibility\Views\Link\LinkJoin.cshtml"
    using ZenmeDor.Web;
    
    #line default
    #line hidden
    
    #line 11 "..\..\Areas\Extensibility\Views\Link\LinkJoin.cshtml"
    using Elmerio.Product.Plus;
    
    #line default
    #line hidden
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Areas/Extensibility/Views/Link/LinkJoin.cshtml")]
    public class _Areas_Extensibility_Views_Link_LinkJoin_cshtml : System.Web.Mvc.WebViewPage<Elmerio.Connect.Web.LinkJoinViewInformation>
    {
        public _Areas_Extensibility_Views_Link_LinkJoin_cshtml()
        {
        }
        public override void Execute()
        {

#line 14 "..\..\Areas\Extensibility\Views\Link\LinkJoin.cshtml"
  
    string joinsCheckAllCheckBoxClass = "JoinsCheckAllCheckBoxClass";
    var joinsCheckAllCheckBoxFullName = "JoinsCheckAllCheckBox" + Model.LinkId;
    var joinCheckBoxClass = "JoinCheckBoxClass" + Model.LinkId;
    var linkJoinRowForm = "JoinRowForm" + Model.LinkId;

#line default
#line hidden
WriteLiteral("<div>\r\n");

#line 24 "..\..\Areas\Extensibility\Views\Link\LinkJoin.cshtml"
     if (Model.Joins.Any())
    {

        

#line default
#line hidden

        
        #line 26 "..\..\Areas\Extensibility\Views\Link\LinkJoin.cshtml"
         if (Model.Joins.Any(map => Model.InvalidJoins.Contains(map.Key)))
        {

#line default
#line hidden
WriteLiteral("            <div style=\"color: red; margin-bottom: 10px\">");

            
            #line 28 "..\..\Areas\Extensibility\Views\Link\LinkJoin.cshtml"
                                                   Write(LinkResources.InvalidJoinsMessage);

            
            #line default
            #line hidden
WriteLiteral("</div>\r\n");

            
            #line 29 "..\..\Areas\Extensibility\Views\Link\LinkJoin.cshtml"
        }

        
        #line default
        #line hidden
WriteLiteral("        <table class=\"EntitySchemaRows FeintTableRows shadedTable\">\r\n            <t" +
"r>\r\n");

            
            #line 33 "..\..\Areas\Extensibility\Views\Link\LinkJoin.cshtml"
                 if (!Model.IsLinkEnabled)
                {
                    

#line default
#line hidden
WriteLiteral("                    <td>\r\n                        <input type=\"checkbox\" class=\"scri" +
"ptonly ");

                    
                    #line 37 "..\..\Areas\Extensibility\Views\Link\LinkJoin.cshtml"
                                                                  Write(joinsCheckAllCheckBoxClass);

                    
                    #line default
                    #line hidden
WriteLiteral("\" id=\"");

                    
                    #line 37 "..\..\Areas\Extensibility\Views\Link\LinkJoin.cshtml"
                                                                                           Write(joinsCheckAllCheckBoxFullName);

                    
                    #line default
                    #line hidden
WriteLiteral("\" name=\"");

                    
                    #line 37 "..\..\Areas\Extensibility\Views\Link\LinkJoin.cshtml"
                                                                                                                          Write(joinsCheckAllCheckBoxFullName);

                    
                    #line default
                    #line hidden
WriteLiteral("\" />\r\n                    </td>\r\n");

            
            #line 39 "..\..\Areas\Extensibility\Views\Link\LinkJoin.cshtml"
                }

            
            #line default
            #line hidden
WriteLiteral("                <th class=\"Left\" style=\"min-width: 12em\">\r\n                    <span" +
" style=\"margin-left: 1.3em\">");

            
            #line 42 "..\..\Areas\Extensibility\Views\Link\LinkJoin.cshtml"
                                                Write(LinkResources.AdapterFieldNameLabelText);

            
            #line default
            #line hidden
WriteLiteral("</span>\r\n                </th>\r\n                <th class=\"Left\" style=\"min-width" +
": 12em;\">");

            
            #line 44 "..\..\Areas\Extensibility\Views\Link\LinkJoin.cshtml"
                                                   Write(LinkResources.JoinOperatorLabelText);

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n                <th class=\"Left\" style=\"min-width: 12em;\">");

            
            #line 45 "..\..\Areas\Extensibility\Views\Link\LinkJoin.cshtml"
                                                       Write(LinkResources.LockerFieldNameLabelText);

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n                <th style=\"position: absolute;\"></th>\r\n                <th></t" +
"h>\r\n            </tr>\r\n");

            
            #line 49 "..\..\Areas\Extensibility\Views\Link\LinkJoin.cshtml"
             foreach (var map in Model.Joins)
            {
                // Join to change
                string joinItemId = "EditJoin" + map.Key;
                string joinItemUrl = Url.Action("EditJoin", "Link", new { linkId = Model.LinkId, joinId = map.Key });
                // Join to delete
                string deleteJoinItemId = "DeleteJoin" + map.Key;
                string deleteJoinItemFormId = "DeleteJoinForm" + map.Key;

#line default
#line hidden
WriteLiteral("                <tr>\r\n");

            
            #line 58 "..\..\Areas\Extensibility\Views\Link\LinkJoin.cshtml"
                     if (!Model.IsLinkEnabled)
                    {
                        

#line default
#line hidden
WriteLiteral("                        <td>\r\n                            <input type=\"checkbox\" clas" +
"s=\"scriptonly ");

                        
                        #line 61 "..\..\Areas\Extensibility\Views\Link\LinkJoin.cshtml"
                                                                      Write(joinCheckBoxClass);

                        
                        #line default
                        #line hidden
WriteLiteral("\" id=\"");

                        
                        #line 61 "..\..\Areas\Extensibility\Views\Link\LinkJoin.cshtml"
                                                                                            Write(map.Key);

                        
                        #line default
                        #line hidden
WriteLiteral("\" name=\"joinIds\" value=\"");

                        
                        #line 61 "..\..\Areas\Extensibility\Views\Link\LinkJoin.cshtml"
                                                                                                                         Write(map.Key);

                        
                        #line default
                        #line hidden
WriteLiteral("\" />\r\n                        </td>\r\n");

            
            #line 63 "..\..\Areas\Extensibility\Views\Link\LinkJoin.cshtml"
                    }

            
            #line default
            #line hidden
WriteLiteral("                    <td class=\"Left Name\">\r\n                        <span style=\"ma" +
"rgin-left: 1.3em\">\r\n                            ");

            
            #line 66 "..\..\Areas\Extensibility\Views\Link\LinkJoin.cshtml"
                       Write(map.AdapterField.ToString());

            
            #line default
            #line hidden
WriteLiteral(@"
                        </span>
                    </td>
                    <td class=""Left"" style=""min-width: 12em;"">
                        <span style=""margin-left: 1.3em"">");

            
            #line 69 "..\..\Areas\Extensibility\Views\Link\LinkJoin.cshtml"
                                                    Write(LinkResources.JoinOperatorText);

            
            #line default
            #line hidden
WriteLiteral("</span>\r\n                    </td>\r\n                    <td class=\"Left\" style=\"pa" +
"dding-right: 2em;\">\r\n                        ");

            
            #line 72 "..\..\Areas\Extensibility\Views\Link\LinkJoin.cshtml"
                   Write(map.LockerField.ToString());

            
            #line default
            #line hidden
WriteLiteral(@"
                    </td>
                    <td style=""height: auto; margin: 0; padding: 0;"">
                        <div>
                            <span style=""margin-top: -0.7em; position: absolute;""></span>
                        </div>
                    </td>
");

            
            #line 78 "..\..\Areas\Extensibility\Views\Link\LinkJoin.cshtml"
                     if (!Model.IsLinkEnabled)
                    {
                        

#line default
#line hidden
WriteLiteral("                        <td>\r\n                            <span>\r\n                     " +
"           <a href=\"");

                        
                        #line 82 "..\..\Areas\Extensibility\Views\Link\LinkJoin.cshtml"
                                     Write(joinItemUrl);

                        
                        #line default
                        #line hidden
WriteLiteral("\"\r\n                                   id=\"");

                        
                        #line 83 "..\..\Areas\Extensibility\Views\Link\LinkJoin.cshtml"
                                   Write(joinItemId);

                        
                        #line default
                        #line hidden
WriteLiteral("\"\r\n                                   class=\"m-btn mi" +
"ni mini-form\"\r\n                                   title=\"");

                        
                        #line 85 "..\..\Areas\Extensibility\Views\Link\LinkJoin.cshtml"
                                      Write(LockerResources.EditSchemaRowAltText);

                        
                        #line default
                        #line hidden
WriteLiteral("\">\r\n                                    ");

                        
                        #line 86 "..\..\Areas\Extensibility\Views\Link\LinkJoin.cshtml"
                               Write(LockerResources.EditButtonText);

                        
                        #line default
                        #line hidden
WriteLiteral("\r\n                                </a>\r\n                            </span>\r\n   " +
"                     </td>\r\n");

            
            #line 90 "..\..\Areas\Extensibility\Views\Link\LinkJoin.cshtml"

                        
#line default
#line hidden
WriteLiteral("                            <td>\r\n                                <span>\r\n");

            
            #line 92 "..\..\Areas\Extensibility\Views\Link\LinkJoin.cshtml"
                               using (Html.BeginForm("DeleteJoin", "Link", new { linkId = Model.LinkId, joinId = map.Key }, FormMethod.Post, new { @class = linkJoinRowForm + " IconForm", id = deleteJoinItemFormId }))
                                { 

#line default
#line hidden
WriteLiteral("                                        <input type=\"submit\" value=\"");

                                
                                #line 93 "..\..\Areas\Extensibility\Views\Link\LinkJoin.cshtml"
                                                               Write(LinkResources.DeleteJoinButtonText);

                                
                                #line default
                                #line hidden
WriteLiteral("\" title=\"");

                                
                                #line 93 "..\..\Areas\Extensibility\Views\Link\LinkJoin.cshtml"
                                                                                               Write(LinkResources.DeleteJoinAltText);

                                
                                #line default
                                #line hidden
WriteLiteral("\" alt=\"");

                                
                                #line 93 "..\..\Areas\Extensibility\Views\Link\LinkJoin.cshtml"
                                                                                                                              Write(LinkResources.DeleteJoinAltText);

                                
                                #line default
                                #line hidden
WriteLiteral("\" id=\"");

                                
                                #line 93 "..\..\Areas\Extensibility\Views\Link\LinkJoin.cshtml"
                                                                                                                                                         Write(deleteJoinItemId);

                                
                                #line default
                                #line hidden
WriteLiteral("\" class=\"m-btn mini mini-form red\" />\r\n");

            
            #line 94 "..\..\Areas\Extensibility\Views\Link\LinkJoin.cshtml"
                                }

            
            #line default
            #line hidden
WriteLiteral("                                </span>\r\n                            </td>\r\n");

            
            #line 97 "..\..\Areas\Extensibility\Views\Link\LinkJoin.cshtml"
                    }

            
            #line default
            #line hidden
WriteLiteral("                    <td style=\"background-color: white\">\r\n");

            
            #line 99 "..\..\Areas\Extensibility\Views\Link\LinkJoin.cshtml"
                         if (Model.InvalidJoins.Contains(map.Key))
                        {

#line default
#line hidden
WriteLiteral("                            <img style=\"margin: 0 5px 0 10px\" src=\"");

            
            #line 101 "..\..\Areas\Extensibility\Views\Link\LinkJoin.cshtml"
                                                             Write(Url.WebIcon("exclamation.png"));

            
            #line default
            #line hidden
WriteLiteral("\" alt=\"");

            
            #line 101 "..\..\Areas\Extensibility\Views\Link\LinkJoin.cshtml"
                                                                                             Write(LinkResources.InvalidJoinMessage);

            
            #line default
            #line hidden
WriteLiteral("\" />\r\n");

            
            #line 102 "..\..\Areas\Extensibility\Views\Link\LinkJoin.cshtml"

                            
#line default
#line hidden
WriteLiteral("                                <span style=\"color: red\">");

            
            #line 103 "..\..\Areas\Extensibility\Views\Link\LinkJoin.cshtml"
                                                                Write(LinkResources.InvalidJoinMessage);

            
            #line default
            #line hidden
WriteLiteral("</span>\r\n");

            
            #line 104 "..\..\Areas\Extensibility\Views\Link\LinkJoin.cshtml"
                        }

            
            #line default
            #line hidden
WriteLiteral("                    </td>\r\n                </tr>\r\n");

            
            #line 107 "..\..\Areas\Extensibility\Views\Link\LinkJoin.cshtml"
            }

            
            #line default
            #line hidden
WriteLiteral("        </table>\r\n");

            
            #line 109 "..\..\Areas\Extensibility\Views\Link\LinkJoin.cshtml"


    }
    else

#line default
#line hidden

            
            #line 113 "..\..\Areas\Extensibility\Views\Link\LinkJoin.cshtml"
    {

        
#line default
#line hidden

        
        #line 115 "..\..\Areas\Extensibility\Views\Link\LinkJoin.cshtml"
   Write(LinkResources.NoJoinText);

        
        #line default
        #line hidden
        
        #line 115 "..\..\Areas\Extensibility\Views\Link\LinkJoin.cshtml"
                                 
    }

    
#line default
#line hidden
WriteLiteral("</div>\r\n<script type=\"text/javascript\">\r\n    $(function () {\r\n        $(\".scriptonl" +
"y\").show();\r\n\r\n        $(\".");

            
            #line 123 "..\..\Areas\Extensibility\Views\Link\LinkJoin.cshtml"
         Write(linkJoinRowForm);

            
            #line default
            #line hidden
WriteLiteral("\").each(function (i, element) {\r\n            $(element).on(\'submit\', function (e)" +
" {\r\n                e.preventDefault();\r\n            });\r\n\r\n            $(ele" +
"ment).jQueryUiDialogGenerator({\r\n                messageHtmlCodeStr: \'<div>");

            
            #line 127 "..\..\Areas\Extensibility\Views\Link\LinkJoin.cshtml"
                                         Write(LinkResources.DeleteJoinWarningText);

            
            #line default
            #line hidden
WriteLiteral("</div><br /><div>");

            
            #line 127 "..\..\Areas\Extensibility\Views\Link\LinkJoin.cshtml"
                                                                                  Write(PlusResources.ThisCannotBeUndoneText);

            
            #line default
            #line hidden
WriteLiteral(@"</div><br />',
                boundElementName: ""Function"", // name attribute of the bound element
                btnSourceType: sourceTypeEnumFunc().submitBtnSelfDefine,
                submitBtnClick: function () {
                    $(element).off('submit');
                    $(element).submit();
                }
            });
        });

        // Select Deselect All Checkbox
        $(""#");

            
            #line 138 "..\..\Areas\Extensibility\Views\Link\LinkJoin.cshtml"
         Write(joinsCheckAllCheckBoxFullName);

            
            #line default
            #line hidden
WriteLiteral("\").change(function () {\r\n            var checked = $(this).is(\':checked\');\r\n     " +
"       $(\'.");

            
            #line 140 "..\..\Areas\Extensibility\Views\Link\LinkJoin.cshtml"
           Write(joinCheckBoxClass);

            
            #line default
            #line hidden
WriteLiteral(@"').each(function () {
                $(this).prop('checked', checked);
            });
        });
    });
</script>");
        }
    }
}
#pragma warning restore 1591

#pragma warning disable 1591

namespace ASP
{
    using ZenmeDor.Value.Interfaces.Extensions;
    using System;
    using System.Web;
    using System.Web.Helpers;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.Routing;
    using System.Web.Security;
    using System.Web.UI;
    using System.Linq;
    
    #line 1 "C:\D_Data\Elmerio\Product\Presentation\Main\Dev\Src\Elmerio.Plus.Web\Areas\Extensibility\Views\_ViewImports.cshtml"
    using System.Net.Mail;
    
    #line default
    #line hidden
    
    #line 2 "C:\D_Data\Elmerio\Product\Presentation\Main\Dev\Src\Elmerio.Plus.Web\Areas\Extensibility\Views\_ViewImports.cshtml"
    using System.Web.UI.WebControls;
    
    #line default
    #line hidden
    
    #line 3 "C:\D_Data\Elmerio\Product\Presentation\Main\Dev\Src\Elmerio.Plus.Web\Areas\Extensibility\Views\_ViewImports.cshtml"
    using Elmerio.Connect.Web;
    
    #line default
    #line hidden
    
    #line 4 "C:\D_Data\Elmerio\Product\Presentation\Main\Dev\Src\Elmerio.Plus.Web\Areas\Extensibility\Views\_ViewImports.cshtml"
    using BoC.Web.Mvc.PagedList;
    
    #line default
    #line hidden
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Areas/Extensibility/Views/Locker/LockerPriority.cshtml")]
    public class _Areas_Extensibility_Views_Locker_LockerPriority_cshtml : System.Web.Mvc.WebViewPage<Elmerio.Connect.Web.PriorityViewInformation>
    {
        public _Areas_Extensibility_Views_Locker_LockerPriority_cshtml()
        {
        }
        public override void Execute()
        {
WriteLiteral("<div class=\"LockerDetailsViewSection\">\r\n    <div class=\"LockerDetailsViewSectionHeader\">\r\n        <h2 class=\"inlineHeader\">");

            
            #line 6 "C:\D_Data\Elmerio\Product\Presentation\Main\Dev\Src\Elmerio.Plus.Web\Areas\Extensibility\Views\Locker\LockerPriority.cshtml"
                            Write(LockerResources.LockerDetailsPriorityTitleText);

            
            #line default
            #line hidden
WriteLiteral("</h2>\r\n    </div>\r\n    <div id=\"LockerPriorityContainer\">\r\n        <div>\r\n");

            
            #line 9 "C:\D_Data\Elmerio\Product\Presentation\Main\Dev\Src\Elmerio.Plus.Web\Areas\Extensibility\Views\Locker\LockerPriority.cshtml"
             if (Model.UnsetPriorities.Any())
            {

            
            #line default
            #line hidden
WriteLiteral("                <table class=\"EntitySPriorityRows TableRows shadedTable\">\r\n                    <tr>\r\n                        <td></td>\r\n                        <th class=\"Left\">\r\n                            <span style=\"margin-left: 2.5em\">\r\n                                ");

            
            #line 16 "C:\D_Data\Elmerio\Product\Presentation\Main\Dev\Src\Elmerio.Plus.Web\Areas\Extensibility\Views\Locker\LockerPriority.cshtml"
                           Write(LockerResources.UnsetPriorityText);

            
            #line default
            #line hidden
WriteLiteral("\r\n                            </span>\r\n                        </th>\r\n                        <th class=\"Left\">\r\n                            <span style=\"margin-left: 1.3em\">\r\n                                ");

            
            #line 21 "C:\D_Data\Elmerio\Product\Presentation\Main\Dev\Src\Elmerio.Plus.Web\Areas\Extensibility\Views\Locker\LockerPriority.cshtml"
                           Write(LockerResources.SetPriorityText);

            
            #line default
            #line hidden
WriteLiteral("\r\n                            </span>\r\n                        </th>\r\n                        <td>&nbsp;</td>\r\n                    </tr>\r\n");

            
            #line 26 "C:\D_Data\Elmerio\Product\Presentation\Main\Dev\Src\Elmerio.Plus.Web\Areas\Extensibility\Views\Locker\LockerPriority.cshtml"
                     foreach (var fieldSet in Model.Fields)
                    {
                        var editPriorityLinkId = "EditPriority" + fieldSet;
                        var editPriorityUrl = Model.IsLocker
                            ? Url.Action("LockerEditPriority", "Locker", new { lockerId = Model.PartitionId, fieldName = fieldSet, area = "Extensibility" })
                            : Url.Action("AdapterEditPriority", "Locker", new { adapterId = Model.PartitionId, fieldName = fieldSet, area = "Extensibility" });

            
            #line default
            #line hidden
WriteLiteral("                        <tr>\r\n                            <td class=\"Left Name\">\r\n                                ");

            
            #line 34 "C:\D_Data\Elmerio\Product\Presentation\Main\Dev\Src\Elmerio.Plus.Web\Areas\Extensibility\Views\Locker\LockerPriority.cshtml"
                           Write(fieldSet);

            
            #line default
            #line hidden
WriteLiteral("\r\n                            </td>\r\n                            <td class=\"Left\">\r\n                                <div style=\"margin-left: 2.6em;\">\r\n");

            
            #line 37 "C:\D_Data\Elmerio\Product\Presentation\Main\Dev\Src\Elmerio.Plus.Web\Areas\Extensibility\Views\Locker\LockerPriority.cshtml"
                                     foreach (var prioritySet in Model.UnsetPriorities[fieldSet])
                                    {

            
            #line default
            #line hidden
WriteLiteral("                                        <span value=\"");

            
            #line 39 "C:\D_Data\Elmerio\Product\Presentation\Main\Dev\Src\Elmerio.Plus.Web\Areas\Extensibility\Views\Locker\LockerPriority.cshtml"
                                                Write(prioritySet.Key);

            
            #line default
            #line hidden
WriteLiteral("\">");

            
            #line 39 "C:\D_Data\Elmerio\Product\Presentation\Main\Dev\Src\Elmerio.Plus.Web\Areas\Extensibility\Views\Locker\LockerPriority.cshtml"
                                                                     Write(prioritySet.Value);

            
            #line default
            #line hidden
WriteLiteral("</span>\r\n");

            
            #line 40 "C:\D_Data\Elmerio\Product\Presentation\Main\Dev\Src\Elmerio.Plus.Web\Areas\Extensibility\Views\Locker\LockerPriority.cshtml"
                                        

            
            #line default
            #line hidden
WriteLiteral("                                        <br />\r\n");

            
            #line 42 "C:\D_Data\Elmerio\Product\Presentation\Main\Dev\Src\Elmerio.Plus.Web\Areas\Extensibility\Views\Locker\LockerPriority.cshtml"
                                    }

            
            #line default
            #line hidden
WriteLiteral("                                </div>\r\n                            </td>\r\n                            <td>\r\n                                <div style=\"margin-left: 1.3em;\">\r\n");

            
            #line 46 "C:\D_Data\Elmerio\Product\Presentation\Main\Dev\Src\Elmerio.Plus.Web\Areas\Extensibility\Views\Locker\LockerPriority.cshtml"
                                     foreach (var prioritySet in Model.Priorities[fieldSet])
                                    {

            
            #line default
            #line hidden
WriteLiteral("                                        <span value=\"");

            
            #line 48 "C:\D_Data\Elmerio\Product\Presentation\Main\Dev\Src\Elmerio.Plus.Web\Areas\Extensibility\Views\Locker\LockerPriority.cshtml"
                                                Write(prioritySet.Key);

            
            #line default
            #line hidden
WriteLiteral("\">");

            
            #line 48 "C:\D_Data\Elmerio\Product\Presentation\Main\Dev\Src\Elmerio.Plus.Web\Areas\Extensibility\Views\Locker\LockerPriority.cshtml"
                                                                     Write(prioritySet.Value);

            
            #line default
            #line hidden
WriteLiteral("</span>\r\n");

            
            #line 49 "C:\D_Data\Elmerio\Product\Presentation\Main\Dev\Src\Elmerio.Plus.Web\Areas\Extensibility\Views\Locker\LockerPriority.cshtml"
                                        

            
            #line default
            #line hidden
WriteLiteral("                                        <br />\r\n");

            
            #line 51 "C:\D_Data\Elmerio\Product\Presentation\Main\Dev\Src\Elmerio.Plus.Web\Areas\Extensibility\Views\Locker\LockerPriority.cshtml"
                                    }

            
            #line default
            #line hidden
WriteLiteral("                                </div>\r\n                            </td>\r\n                            <td>\r\n                                <span>\r\n                                    <a href=\"");

            
            #line 55 "C:\D_Data\Elmerio\Product\Presentation\Main\Dev\Src\Elmerio.Plus.Web\Areas\Extensibility\Views\Locker\LockerPriority.cshtml"
                                         Write(editPriorityUrl);

            
            #line default
            #line hidden
WriteLiteral("\"\r\n                                       id=\"");

            
            #line 56 "C:\D_Data\Elmerio\Product\Presentation\Main\Dev\Src\Elmerio.Plus.Web\Areas\Extensibility\Views\Locker\LockerPriority.cshtml"
                                       Write(editPriorityLinkId);

            
            #line default
            #line hidden
WriteLiteral("\"\r\n                                       class=\"m-btn mini mini-form\"\r\n                                       title=\"");

            
            #line 58 "C:\D_Data\Elmerio\Product\Presentation\Main\Dev\Src\Elmerio.Plus.Web\Areas\Extensibility\Views\Locker\LockerPriority.cshtml"
                                          Write(LockerResources.EditPriorityRowAltText);

            
            #line default
            #line hidden
WriteLiteral("\">\r\n                                        ");

            
            #line 59 "C:\D_Data\Elmerio\Product\Presentation\Main\Dev\Src\Elmerio.Plus.Web\Areas\Extensibility\Views\Locker\LockerPriority.cshtml"
                                    Write(LockerResources.EditButtonText);

            
            #line default
            #line hidden
WriteLiteral("\r\n                                    </a>\r\n                                </span>\r\n                            </td>\r\n                        </tr>\r\n");

            
            #line 64 "C:\D_Data\Elmerio\Product\Presentation\Main\Dev\Src\Elmerio.Plus.Web\Areas\Extensibility\Views\Locker\LockerPriority.cshtml"
                    }

            
            #line default
            #line hidden
WriteLiteral("                </table>\r\n");

            
            #line 66 "C:\D_Data\Elmerio\Product\Presentation\Main\Dev\Src\Elmerio.Plus.Web\Areas\Extensibility\Views\Locker\LockerPriority.cshtml"
            }
            else
            {

            
            #line default
            #line hidden
            
            #line 68 "C:\D_Data\Elmerio\Product\Presentation\Main\Dev\Src\Elmerio.Plus.Web\Areas\Extensibility\Views\Locker\LockerPriority.cshtml"
           Write(LinkResources.NoMappingText);

            
            #line default
            #line hidden
            
            #line 68 "C:\D_Data\Elmerio\Product\Presentation\Main\Dev\Src\Elmerio.Plus.Web\Areas\Extensibility\Views\Locker\LockerPriority.cshtml"
                                                   
            }

            
            #line default
            #line hidden
WriteLiteral("        </div>\r\n    </div>\r\n</div>\r\n\r\n\r\n\r\n\r\n");

        }
    }
}
#pragma warning restore 1591

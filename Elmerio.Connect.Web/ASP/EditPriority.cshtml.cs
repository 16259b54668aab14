#pragma warning disable 1591

namespace ASP
{
    using System;
    using System.Linq;
    using System.Web;
    using System.Web.Helpers;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.Routing;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.WebPages;
    using BoC.Web.Mvc.PrecompiledViews;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Areas/Extensibility/Views/Locker/EditPriority.cshtml")]
    public class _Areas_Extensibility_Views_Locker_EditPriority_cshtml : System.Web.Mvc.WebViewPage<Elmerio.Connect.Web.EditPriorityViewInformation>
    {
        public _Areas_Extensibility_Views_Locker_EditPriority_cshtml()
        {
        }
        public override void Execute()
        {
            
            #line 2 "..\..\Areas\Extensibility\Views\Locker\EditPriority.cshtml"
             
                Html.RenderAction("PlusCss", "Plus");
                var headerText = string.Format(Elmerio.Connect.Web.LockerResources.LockerEditPriorityHeaderText, Model.FieldName);
                var editSequenceBtnId = "editSequenceButtonId" + Model.PartitionId + Model.FieldName;
            
            #line default
            #line hidden
WriteLiteral("<div class=\"LockerEditPriorityViewSection\">\r\n    <div class=\"LockerEditPriorityViewSectionHeader\">\r\n        <h2 class=\"inlineHeader\">");

            
            #line 7 "..\..\Areas\Extensibility\Views\Locker\EditPriority.cshtml"
                           Write(headerText);

            
            #line default
            #line hidden
WriteLiteral("</h2>\r\n    </div>\r\n</div>\r\n<div class=\"LockerEditPriorityViewSection\">\r\n    <div class" +
"=\"LockerEditPriorityViewSectionHeader\">\r\n        <h2 class=\"inlineHeader\">");

            
            #line 10 "..\..\Areas\Extensibility\Views\Locker\EditPriority.cshtml"
                           Write(Elmerio.Connect.Web.LockerResources.LockerSetPriorityHeaderText);

            
            #line default
            #line hidden
WriteLiteral("</h2>\r\n    </div>\r\n    <div class=\"LockerEditPrioritySetPriorityContainer\">\r\n        " +
"<div class=\"FaintBorder\">\r\n");

            
            #line 13 "..\..\Areas\Extensibility\Views\Locker\EditPriority.cshtml"
             if (Model.FieldSetPriorities.Any())
            {
                foreach (var priority in Model.FieldSetPriorities)
                {

            
            #line default
            #line hidden
WriteLiteral("                    <div>");

            
            #line 16 "..\..\Areas\Extensibility\Views\Locker\EditPriority.cshtml"
                    Write(priority.Value);

            
            #line default
            #line hidden
WriteLiteral("</div>\r\n");

            
            #line 17 "..\..\Areas\Extensibility\Views\Locker\EditPriority.cshtml"
                }

            
            #line default
            #line hidden
WriteLiteral("                <div>\r\n                    <span>\r\n                      " +
"  <a href=\"");

            
            #line 20 "..\..\Areas\Extensibility\Views\Locker\EditPriority.cshtml"
                     Write(Model.IsLocker ? Url.Action("LockerEditPrioritySequence", "Locker", new { lockerId = Model.PartitionId, FieldName = Model.FieldName }) : Url.Action("AdapterEditPrioritySequence", "Locker", new { adapterId = Model.PartitionId, FieldName = Model.FieldName }));

            
            #line default
            #line hidden
WriteLiteral("\"\r\n                           id=\"");

            
            #line 21 "..\..\Areas\Extensibility\Views\Locker\EditPriority.cshtml"
                          Write(editSequenceBtnId);

            
            #line default
            #line hidden
WriteLiteral("\"\r\n                           class=\"m-btn mini mini-form\"\r\n                           t" +
"itle=\"");

            
            #line 23 "..\..\Areas\Extensibility\Views\Locker\EditPriority.cshtml"
                             Write(Elmerio.Connect.Web.LockerResources.EditSequenceAltText);

            
            #line default
            #line hidden
WriteLiteral("\">\r\n                            ");

            
            #line 24 "..\..\Areas\Extensibility\Views\Locker\EditPriority.cshtml"
                       Write(Elmerio.Connect.Web.LockerResources.EditSequenceButtonText);

            
            #line default
            #line hidden
WriteLiteral("\r\n                        </a>\r\n                    </span>\r\n                </" +
"div>\r\n");

            
            #line 29 "..\..\Areas\Extensibility\Views\Locker\EditPriority.cshtml"
            }
            else
            {
                

            
            #line default
            #line hidden

            
            #line 31 "..\..\Areas\Extensibility\Views\Locker\EditPriority.cshtml"
           Write(Elmerio.Connect.Web.LockerResources.NoSetPriorityText);

            
            #line default
            #line hidden

            
            #line 31 "..\..\Areas\Extensibility\Views\Locker\EditPriority.cshtml"
                                                                    
            }

            
            #line default
            #line hidden
WriteLiteral("        </div>\r\n    </div>\r\n</div>\r\n<div class=\"LockerEditPriorityViewSection\">\r\n " +
"   <div class=\"LockerEditPriorityViewSectionHeader\">\r\n        <h2 class=\"inlineHea" +
"der\">");

            
            #line 36 "..\..\Areas\Extensibility\Views\Locker\EditPriority.cshtml"
                           Write(Elmerio.Connect.Web.LockerResources.LockerUnsetPriorityHeaderText);

            
            #line default
            #line hidden
WriteLiteral("</h2>\r\n    </div>\r\n    <div class=\"LockerEditPriorityUnsetPriorityContainer\">\r\n     " +
"   <div class=\"FaintBorder\">\r\n");

            
            #line 39 "..\..\Areas\Extensibility\Views\Locker\EditPriority.cshtml"
             if (Model.FieldUnsetPriorities.Any())
            {

            
            #line default
            #line hidden
WriteLiteral("                <table>\r\n");

            
            #line 41 "..\..\Areas\Extensibility\Views\Locker\EditPriority.cshtml"
                    foreach (var priority in Model.FieldUnsetPriorities)
                    {
                        var formId = "AddToPriorityForm" + priority.Key;
                        var btnId = "AddToPriority" + priority.Key;
                        

            
            #line default
            #line hidden
WriteLiteral("                        <tr>\r\n                            <td>\r\n                    " +
"            ");

            
            #line 46 "..\..\Areas\Extensibility\Views\Locker\EditPriority.cshtml"
                       Write(priority.Value);

            
            #line default
            #line hidden
WriteLiteral("\r\n                            </td>\r\n                            <td>\r\n");

            
            #line 48 "..\..\Areas\Extensibility\Views\Locker\EditPriority.cshtml"
                                 using (Html.BeginForm("AddToSetPriority", "Locker", new { targetPartitionId = Model.PartitionId, FieldName = Model.FieldName, sourcePartitionId = priority.Key, IsLocker = Model.IsLocker }, FormMethod.Post, new { @class = "AddToPriorityForm", id = formId }))
                                {

            
            #line default
            #line hidden
WriteLiteral("                                    <input type=\"submit\" value=\"");

            
            #line 50 "..\..\Areas\Extensibility\Views\Locker\EditPriority.cshtml"
                                                           Write(Elmerio.Connect.Web.LockerResources.AddToPriorityButtonText);

            
            #line default
            #line hidden
WriteLiteral("\" title=\"");

            
            #line 50 "..\..\Areas\Extensibility\Views\Locker\EditPriority.cshtml"
                                                                                                                                  Write(Elmerio.Connect.Web.LockerResources.AddToPriorityRowAltText);

            
            #line default
            #line hidden
WriteLiteral("\" id=\"");

            
            #line 50 "..\..\Areas\Extensibility\Views\Locker\EditPriority.cshtml"
                                                                                                                                                                                                                Write(btnId);

            
            #line default
            #line hidden
WriteLiteral("\" class=\"m-btn mini mini-form\"/>\r\n");

            
            #line 51 "..\..\Areas\Extensibility\Views\Locker\EditPriority.cshtml"
                                }

            
            #line default
            #line hidden
WriteLiteral("                            </td>\r\n                        </tr>\r\n");

            
            #line 54 "..\..\Areas\Extensibility\Views\Locker\EditPriority.cshtml"
                    }

            
            #line default
            #line hidden
WriteLiteral("                </table>\r\n");

            
            #line 56 "..\..\Areas\Extensibility\Views\Locker\EditPriority.cshtml"
            }
            else
            {
                

            
            #line default
            #line hidden

            
            #line 58 "..\..\Areas\Extensibility\Views\Locker\EditPriority.cshtml"
           Write(Elmerio.Connect.Web.LockerResources.NoUnsetPriorityText);

            
            #line default
            #line hidden

            
            #line 58 "..\..\Areas\Extensibility\Views\Locker\EditPriority.cshtml"
                                                                      
            }

            
            #line default
            #line hidden
WriteLiteral("        </div>\r\n    </div>\r\n</div>\r\n<div>\r\n    <span>\r\n        <a href=\"");

            
            #line 63 "..\..\Areas\Extensibility\Views\Locker\EditPriority.cshtml"
             Write(Model.IsLocker ? Url.Action("LockerDetails", "Locker", new { id = Model.PartitionId }) : Url.Action("AdapterDetails", "Adapter", new { Tab = string.Empty, AdapterId = Model.PartitionId }));

            
            #line default
            #line hidden
WriteLiteral("\"\r\n           id=\"SavePriorityConfiguration");

            
            #line 64 "..\..\Areas\Extensibility\Views\Locker\EditPriority.cshtml"
                                   Write(Model.FieldName);

            
            #line default
            #line hidden
            
            #line 64 "..\..\Areas\Extensibility\Views\Locker\EditPriority.cshtml"
                                                     Write(Model.PartitionId);

            
            #line default
            #line hidden
WriteLiteral("\"\r\n           class=\"m-btn\"\r\n           title=\"");

            
            #line 66 "..\..\Areas\Extensibility\Views\Locker\EditPriority.cshtml"
             Write(Elmerio.Connect.Web.LockerResources.SavePriorityConfigurationAltText);

            
            #line default
            #line hidden
WriteLiteral("\">\r\n            ");

            
            #line 67 "..\..\Areas\Extensibility\Views\Locker\EditPriority.cshtml"
       Write(Elmerio.Connect.Web.LockerResources.SavePriorityConfigurationButtonText);

            
            #line default
            #line hidden
WriteLiteral("\r\n        </a>\r\n    </span>\r\n</div>");
        }
    }
}
#pragma warning restore 1591

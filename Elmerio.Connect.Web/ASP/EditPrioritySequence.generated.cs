#pragma warning disable 1591

namespace ASP
{
    using ZenmeDor.Value.Interfaces.Extensions;
    using System.Web;
    using System.Web.Helpers;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.Routing;
    using System.Web.Security;
    using System.Web.UI;
    using System.Linq;
    using ZenmeDor.Web;
    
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
    [System.Web.WebPages.PageVirtualPathAttribute("~/Areas/Extensibility/Views/Locker/EditPrioritySequence.cshtml")]
    public class _Areas_Extensibility_Views_Locker_EditPrioritySequence_cshtml : System.Web.Mvc.WebViewPage<Elmerio.Connect.Web.EditPrioritySequenceViewInformation>
    {
        public _Areas_Extensibility_Views_Locker_EditPrioritySequence_cshtml()
        {
        }
        public override void Execute()
        {
            
            #line 20 "C:\D_Data\Elmerio\Product\Presentation\Main\Dev\Src\Elmerio.Plus.Web\Areas\Extensibility\Views\Locker\EditPrioritySequence.cshtml"
            Html.RenderAction("PlusCss", "Plus");

            
            #line default
            #line hidden
            
            #line 2 "C:\D_Data\Elmerio\Product\Presentation\Main\Dev\Src\Elmerio.Plus.Web\Areas\Extensibility\Views\Locker\EditPrioritySequence.cshtml"
  
    var headerText = Model.FieldName + " Priority Sequence";
    var setPriorityWidgetDivId = "PrioritySequenceWidget" + Model.FieldName;
    var lockerPrioritySequenceUpdateFormId = "LockerPrioritySequenceUpdate" + Model.FieldName;

    var sequenceInputId = "SequenceStrReal" + Model.FieldName;

    var componentSeparatorDefineValue = "<br/>";
    var columnMappingStrForDisplay = string.Join(componentSeparatorDefineValue, Model.FieldSetPriorities.Select(priority => priority.Value));

    var componentSeparatorRealValue = "::";
    var columnMappingStrReal = string.Join(componentSeparatorRealValue, Model.FieldSetPriorities.Select(priority => priority.Key));

    var componentSeparatorRealValueForDisplay = "**";
    var columnMappingStrRealForDisplay = string.Join(componentSeparatorRealValueForDisplay, Model.FieldSetPriorities.Select(priority => priority.Value));


            
            #line default
            #line hidden
            
            #line 22 "C:\D_Data\Elmerio\Product\Presentation\Main\Dev\Src\Elmerio.Plus.Web\Areas\Extensibility\Views\Locker\EditPrioritySequence.cshtml"
     using (Html.DecorateForm(() => Html.BeginForm("UpdatePrioritySequence", "Locker", FormMethod.Post, new { id = lockerPrioritySequenceUpdateFormId }), Elmerio.Connect.Web.LockerResources.SavePriorityButtonText, lockerPrioritySequenceUpdateFormId, Elmerio.Connect.Web.LockerResources.SavePriorityButtonAltText, ""))
    {
        
            
            #line default
            #line hidden
            
            #line 24 "C:\D_Data\Elmerio\Product\Presentation\Main\Dev\Src\Elmerio.Plus.Web\Areas\Extensibility\Views\Locker\EditPrioritySequence.cshtml"
   Write(Html.HiddenFor(model => model.IsLocker));

            
            #line default
            #line hidden
            
            #line 24 "C:\D_Data\Elmerio\Product\Presentation\Main\Dev\Src\Elmerio.Plus.Web\Areas\Extensibility\Views\Locker\EditPrioritySequence.cshtml"
                                                                 
        
            
            #line default
            #line hidden
            
            #line 25 "C:\D_Data\Elmerio\Product\Presentation\Main\Dev\Src\Elmerio.Plus.Web\Areas\Extensibility\Views\Locker\EditPrioritySequence.cshtml"
   Write(Html.HiddenFor(model => model.PartitionId));

            
            #line default
            #line hidden
            
            #line 25 "C:\D_Data\Elmerio\Product\Presentation\Main\Dev\Src\Elmerio.Plus.Web\Areas\Extensibility\Views\Locker\EditPrioritySequence.cshtml"
                                                                          
        
            
            #line default
            #line hidden
            
            #line 26 "C:\D_Data\Elmerio\Product\Presentation\Main\Dev\Src\Elmerio.Plus.Web\Areas\Extensibility\Views\Locker\EditPrioritySequence.cshtml"
   Write(Html.HiddenFor(model => model.FieldName));

            
            #line default
            #line hidden
            
            #line 26 "C:\D_Data\Elmerio\Product\Presentation\Main\Dev\Src\Elmerio.Plus.Web\Areas\Extensibility\Views\Locker\EditPrioritySequence.cshtml"
                                                                        
        
            
            #line default
            #line hidden
            
            #line 27 "C:\D_Data\Elmerio\Product\Presentation\Main\Dev\Src\Elmerio.Plus.Web\Areas\Extensibility\Views\Locker\EditPrioritySequence.cshtml"
   Write(Html.HiddenFor(model => model.SequenceStrReal, new { id = sequenceInputId, @value = columnMappingStrReal }));

            
            #line default
            #line hidden
            
            #line 27 "C:\D_Data\Elmerio\Product\Presentation\Main\Dev\Src\Elmerio.Plus.Web\Areas\Extensibility\Views\Locker\EditPrioritySequence.cshtml"
                                                                                                                    
        
            WriteLiteral("    <div class=\"LockerEditPrioritySequenceViewSection\">\r\n        <div class=\"LockerEditPrioritySequenceViewSectionHeader\">\r\n            <h2 class=\"inlineHeader\">");
            
            #line 31 "C:\D_Data\Elmerio\Product\Presentation\Main\Dev\Src\Elmerio.Plus.Web\Areas\Extensibility\Views\Locker\EditPrioritySequence.cshtml"
                                Write(headerText);

            
            #line default
            #line hidden
            WriteLiteral("</h2>\r\n        </div>\r\n        <div class=\"LockerEditPrioritySequenceViewSectionContainer\">\r\n            <div class=\"WidgetDiv\">\r\n                <div id=\"");
            
            #line 35 "C:\D_Data\Elmerio\Product\Presentation\Main\Dev\Src\Elmerio.Plus.Web\Areas\Extensibility\Views\Locker\EditPrioritySequence.cshtml"
                    Write(setPriorityWidgetDivId);

            
            #line default
            #line hidden
            WriteLiteral("\"></div>\r\n            </div>\r\n            <script type=\"text/javascript\">\r\n            $(function() {\r\n                $(\"#\" + \"");
            
            #line 38 "C:\D_Data\Elmerio\Product\Presentation\Main\Dev\Src\Elmerio.Plus.Web\Areas\Extensibility\Views\Locker\EditPrioritySequence.cshtml"
                       Write(setPriorityWidgetDivId);

            
            #line default
            #line hidden
            WriteLiteral("\").sequenceStrGenerator({\r\n                    columnMappingStrDisplay: \"");
            
            #line 39 "C:\D_Data\Elmerio\Product\Presentation\Main\Dev\Src\Elmerio.Plus.Web\Areas\Extensibility\Views\Locker\EditPrioritySequence.cshtml"
                                         Write(Html.Raw(HttpUtility.JavaScriptStringEncode(columnMappingStrForDisplay)));

            
            #line default
            #line hidden
            WriteLiteral("\",\r\n                    columnMappingStrReal: \"");
            
            #line 40 "C:\D_Data\Elmerio\Product\Presentation\Main\Dev\Src\Elmerio.Plus.Web\Areas\Extensibility\Views\Locker\EditPrioritySequence.cshtml"
                                      Write(Html.Raw(HttpUtility.JavaScriptStringEncode(columnMappingStrReal)));

            
            #line default
            #line hidden
            WriteLiteral("\",\r\n                    columnMappingStrRealForDisplay: \"");
            
            #line 41 "C:\D_Data\Elmerio\Product\Presentation\Main\Dev\Src\Elmerio.Plus.Web\Areas\Extensibility\Views\Locker\EditPrioritySequence.cshtml"
                                                Write(Html.Raw(HttpUtility.JavaScriptStringEncode(columnMappingStrRealForDisplay)));

            
            #line default
            #line hidden
            WriteLiteral("\",\r\n                    componentSeparatorDefaultValue: \'");
            
            #line 42 "C:\D_Data\Elmerio\Product\Presentation\Main\Dev\Src\Elmerio.Plus.Web\Areas\Extensibility\Views\Locker\EditPrioritySequence.cshtml"
                                                Write(Html.Raw(componentSeparatorRealValue));

            
            #line default
            #line hidden
            WriteLiteral("\',\r\n                    componentSeparatorRealForDisplayDefaultValue: \'");
            
            #line 43 "C:\D_Data\Elmerio\Product\Presentation\Main\Dev\Src\Elmerio.Plus.Web\Areas\Extensibility\Views\Locker\EditPrioritySequence.cshtml"
                                                              Write(Html.Raw(componentSeparatorRealValueForDisplay));

            
            #line default
            #line hidden
            WriteLiteral("\',\r\n                    componentSeparatorDisplayDefaultValue: \'");
            
            #line 44 "C:\D_Data\Elmerio\Product\Presentation\Main\Dev\Src\Elmerio.Plus.Web\Areas\Extensibility\Views\Locker\EditPrioritySequence.cshtml"
                                                       Write(Html.Raw(componentSeparatorDefineValue));

            
            #line default
            #line hidden
            WriteLiteral("\',\r\n                    afterCommit: function (event, mappingStrDisplay, mappingStrReal, mappingStrRealForDisplay) { $(\"#");
            
            #line 45 "C:\D_Data\Elmerio\Product\Presentation\Main\Dev\Src\Elmerio.Plus.Web\Areas\Extensibility\Views\Locker\EditPrioritySequence.cshtml"
                                                                                                            Write(sequenceInputId);

            
            #line default
            #line hidden
            WriteLiteral("\").val(mappingStrReal); }\r\n                });\r\n            });\r\n            </script>\r\n        </div>\r\n    </div>\r\n");
            
            #line 53 "C:\D_Data\Elmerio\Product\Presentation\Main\Dev\Src\Elmerio.Plus.Web\Areas\Extensibility\Views\Locker\EditPrioritySequence.cshtml"
    }

            
            #line default
            #line hidden
        }
    }
}
#pragma warning restore 1591

#pragma warning disable 1591

namespace ASP
{
    using System;
    using System.Linq;
    using System.Web;
    using System.Web.Helpers;
    using System.Web.UI;
    using System.Security;
    using System.Security.Principal;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.Routing;
    using System.Web.Security;
    using System.Web.WebPages;
    using BoC.Web.Mvc.PrecompiledViews;
    using ZenmeDor;
    using ZenmeDor.Web;
    using Elmerio.Connect.Web;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Areas/Extensibility/Views/Locker/LockerDetails.cshtml")]
    public class _Areas_Extensibility_Views_Locker_LockerDetails_cshtml : System.Web.Mvc.WebViewPage<Elmerio.Connect.Web.LockerDetailViewInformation>
    {
        public _Areas_Extensibility_Views_Locker_LockerDetails_cshtml()
        {
        }
        public override void Execute()
        {
            
            #line 3 "..\..\Areas\Extensibility\Views\Locker\LockerDetails.cshtml"
 
        	Html.RenderAction("PlusCss", "Plus");
    		var lockerId = Model.LockerDetails.Key;
            var requestSchemaUrl = Url.Action("LockerApplySchemaProvider", "Locker", new { LockerId = lockerId });
            var requestSchemaButtonId = "lockerSchemaRequestButton" + lockerId;
            var lockerSchemaAddFieldUrl = Url.Action("LockerSchemaAddField", "Locker", new { LockerId = lockerId });
            var lockerSchemaAddFieldButtonId = "lockerSchemaAddFieldButton" + lockerId;
            var lockerSchemaDeleteRowAltText = Url.WebIcon("table_lightning.png");
            var lockerSchemaDeleteButtonId = "lockerSchemaDeleteRowsButton" + lockerId;
            var lockerSchemaDeleteRowsUrl = Url.Action("DeleteLockerSchemaRows", "Locker");
            var checkboxClass = LockerViewExtensions.ConcatNaming(SchemaViewInformationType.LockerDetailsViewSchema.ToString(), lockerId.ToString());
            
            #line default
            #line hidden
WriteLiteral("<div class=\"LockerDetailsViewSection\">\r\n    <div class=\"LockerDetailsViewSectionH" +
"eader\">\r\n        <h2 class=\"inlineHeader\">");

            
            #line 16 "..\..\Areas\Extensibility\Views\Locker\LockerDetails.cshtml"
                           Write(Model.LockerDetails.DisplayName);

            
            #line default
            #line hidden
WriteLiteral("</h2>\r\n        <span>");

            
            #line 17 "..\..\Areas\Extensibility\Views\Locker\LockerDetails.cshtml"
         Write(LockerViewExtensions.RenderLockerDetailsOperationsMenu(Html, Url, lockerId));

            
            #line default
            #line hidden
WriteLiteral("</span>\r\n    </div>\r\n    <div>\r\n        <table class=\"RightSpaced BottomSpaced Ver" +
"ticalAlignTable\">\r\n            <tr>\r\n                <td style=\"min-width: 150px\">");

            
            #line 21 "..\..\Areas\Extensibility\Views\Locker\LockerDetails.cshtml"
                                              Write(Elmerio.Connect.Web.LockerResources.ClassNameText);

            
            #line default
            #line hidden
WriteLiteral("</td>\r\n                <td>");

            
            #line 22 "..\..\Areas\Extensibility\Views\Locker\LockerDetails.cshtml"
               Write(Model.LockerDetails.ClassName);

            
            #line default
            #line hidden
WriteLiteral("</td>\r\n            </tr>\r\n");

            
            #line 24 "..\..\Areas\Extensibility\Views\Locker\LockerDetails.cshtml"
             if (!string.IsNullOrEmpty(Model.LockerDetails.Comment))
            {

            
            #line default
            #line hidden
WriteLiteral("                <tr>\r\n                    <td>");

            
            #line 26 "..\..\Areas\Extensibility\Views\Locker\LockerDetails.cshtml"
                   Write(Elmerio.Connect.Web.LockerResources.CommentText);

            
            #line default
            #line hidden
WriteLiteral("</td>\r\n                    <td>\r\n                        ");

            
            #line 28 "..\..\Areas\Extensibility\Views\Locker\LockerDetails.cshtml"
                   Write(Model.LockerDetails.Comment);

            
            #line default
            #line hidden
WriteLiteral("\r\n                    </td>\r\n                </tr>\r\n");

            
            #line 31 "..\..\Areas\Extensibility\Views\Locker\LockerDetails.cshtml"
            }

            
            #line default
            #line hidden
WriteLiteral("        </table>\r\n        <div>\r\n            ");

            
            #line 34 "..\..\Areas\Extensibility\Views\Locker\LockerDetails.cshtml"
       Write(Html.ActionRefresh(Url, String.Format("LockerStatistics{0}", Model.LockerDetails.Key), 5000, "LockerStatistics", "Locker", new { id = lockerId, isInline = false }, Url.Action("LockerDetails", "Locker", new { id = Model.LockerDetails.Key }), "function(cache) { }", "function(cache) { $('.scriptonly').show(); $('.noscript').hide(); }"));

            
            #line default
            #line hidden
WriteLiteral("\r\n        </div>\r\n</div>\r\n    <div>\r\n        ");

            
            #line 37 "..\..\Areas\Extensibility\Views\Locker\LockerDetails.cshtml"
   Write(Html.ActionRefresh(Url, String.Format("LockerStatisticsLastRun{0}", Model.LockerDetails.Key), 5000, "LockerStatisticsLastRun", "Locker", new { LockerId = lockerId }, Url.Action("LockerDetails", "Locker", new { id = Model.LockerDetails.Key }), "function(cache) { }", "function(cache) { $('.scriptonly').show(); $('.noscript').hide(); }"));

            
            #line default
            #line hidden
WriteLiteral("\r\n    </div>\r\n</div>\r\n\r\n<div class=\"LockerDetailsViewSection\">\r\n    <div class=" +
"\"LockerDetailsViewSectionHeader\">\r\n        <h2 class=\"inlineHeader\">");

            
            #line 43 "..\..\Areas\Extensibility\Views\Locker\LockerDetails.cshtml"
                           Write(Elmerio.Connect.Web.LinkResources.LinksText);

            
            #line default
            #line hidden
WriteLiteral("</h2>\r\n    </div>\r\n    <div>\r\n");

            
            #line 45 "..\..\Areas\Extensibility\Views\Locker\LockerDetails.cshtml"
         foreach (var link in Model.Links)
        {

            
            #line default
            #line hidden
WriteLiteral("            <div>\r\n                ");

            
            #line 47 "..\..\Areas\Extensibility\Views\Locker\LockerDetails.cshtml"
           Write(Html.ActionLink(link.DisplayName, "LinkDetails", "Link", new { linkId = link.Key }, null));

            
            #line default
            #line hidden
WriteLiteral("\r\n            </div>\r\n");

            
            #line 49 "..\..\Areas\Extensibility\Views\Locker\LockerDetails.cshtml"
        }

            
            #line default
            #line hidden
WriteLiteral("    </div>\r\n</div>\r\n\r\n<div class=\"LockerDetailsViewSection\">\r\n    <div class=" +
"\"LockerDetailsViewSectionHeader\">\r\n        <h2 class=\"inlineHeader\">");

            
            #line 54 "..\..\Areas\Extensibility\Views\Locker\LockerDetails.cshtml"
                           Write(Elmerio.Connect.Web.LockerResources.LockerDetailsSchemaTitleText);

            
            #line default
            #line hidden
WriteLiteral("</h2>\r\n        <span class=\"LockersOperationsButton\">\r\n            <a href=\"");

            
            #line 56 "..\..\Areas\Extensibility\Views\Locker\LockerDetails.cshtml"
                 Write(requestSchemaUrl);

            
            #line default
            #line hidden
WriteLiteral("\" id=\"");

            
            #line 56 "..\..\Areas\Extensibility\Views\Locker\LockerDetails.cshtml"
                                             Write(requestSchemaButtonId);

            
            #line default
            #line hidden
WriteLiteral("\" class=\"m-btn mini mini-form\" title=\"");

            
            #line 56 "..\..\Areas\Extensibility\Views\Locker\LockerDetails.cshtml"
                                                                                          Write(Elmerio.Connect.Web.LockerResources.RequestSchemaText);

            
            #line default
            #line hidden
WriteLiteral("\">");

            
            #line 56 "..\..\Areas\Extensibility\Views\Locker\LockerDetails.cshtml"
                                                                                                                                    Write(Elmerio.Connect.Web.LockerResources.LockerSchemaRequestSchemaButtonText);

            
            #line default
            #line hidden
WriteLiteral("</a>\r\n            <a href=\"");

            
            #line 57 "..\..\Areas\Extensibility\Views\Locker\LockerDetails.cshtml"
                 Write(lockerSchemaAddFieldUrl);

            
            #line default
            #line hidden
WriteLiteral("\" id=\"");

            
            #line 57 "..\..\Areas\Extensibility\Views\Locker\LockerDetails.cshtml"
                                                     Write(lockerSchemaAddFieldButtonId);

            
            #line default
            #line hidden
WriteLiteral("\" class=\"m-btn mini mini-form\" title=\"");

            
            #line 57 "..\..\Areas\Extensibility\Views\Locker\LockerDetails.cshtml"
                                                                                                  Write(Elmerio.Connect.Web.LockerResources.LockerSchemaAddFieldButtonAltText);

            
            #line default
            #line hidden
WriteLiteral("\">");

            
            #line 57 "..\..\Areas\Extensibility\Views\Locker\LockerDetails.cshtml"
                                                                                                                                                       Write(Elmerio.Connect.Web.LockerResources.LockerSchemaAddFieldButtonText);

            
            #line default
            #line hidden
WriteLiteral("</a>\r\n");

            
            #line 58 "..\..\Areas\Extensibility\Views\Locker\LockerDetails.cshtml"
             if (Model.SchemaDetails.Rows.Any())
            {

            
            #line default
            #line hidden
WriteLiteral("                <button class=\"m-btn mini mini-form red scriptonly\" id=\"");

            
            #line 60 "..\..\Areas\Extensibility\Views\Locker\LockerDetails.cshtml"
                                                                            Write(lockerSchemaDeleteButtonId);

            
            #line default
            #line hidden
WriteLiteral("\" style=\"margin-left: 1em;\" title=\"");

            
            #line 60 "..\..\Areas\Extensibility\Views\Locker\LockerDetails.cshtml"
                                                                                                                           Write(Elmerio.Connect.Web.LockerResources.LockerSchemaDeleteRowsButtonText);

            
            #line default
            #line hidden
WriteLiteral("\">");

            
            #line 60 "..\..\Areas\Extensibility\Views\Locker\LockerDetails.cshtml"
                                                                                                                                                                              Write(Elmerio.Connect.Web.LockerResources.LockerSchemaDeleteRowsButtonText);

            
            #line default
            #line hidden
WriteLiteral("</button>\r\n");

            
            #line 61 "..\..\Areas\Extensibility\Views\Locker\LockerDetails.cshtml"
            }

            
            #line default
            #line hidden
WriteLiteral("        </span>\r\n    </div>\r\n    <div id=\"LockerSchemaContainer\">\r\n");

            
            #line 64 "..\..\Areas\Extensibility\Views\Locker\LockerDetails.cshtml"
         Html.RenderAction("LockerSchema", "Locker", new { LockerId = lockerId });

            
            #line default
            #line hidden
WriteLiteral("    </div>\r\n</div>\r\n<div>\r\n");

            
            #line 66 "..\..\Areas\Extensibility\Views\Locker\LockerDetails.cshtml"
     Html.RenderAction("LockerPriority", "Locker", new { LockerId = lockerId });

            
            #line default
            #line hidden
WriteLiteral("</div>\r\n");

WriteLiteral("\r\n\r\n<div id=\"SchemaDialog\"></div>\r\n\r\n<script type=\"text/javascript\">\r\n    $(function" +
" () {\r\n        $(\".scriptonly\").show();\r\n        \r\n        ");

            
            #line 76 "..\..\Areas\Extensibility\Views\Locker\LockerDetails.cshtml"
       Write(Html.RetrieveListItems(ViewData, "LockerDetailsFunctions"));

            
            #line default
            #line hidden
WriteLiteral("\r\n\r\n        // Request schema\r\n        $(\"#");
            
            #line 79 "..\..\Areas\Extensibility\Views\Locker\LockerDetails.cshtml"
          Write(requestSchemaButtonId);

            
            #line default
            #line hidden
WriteLiteral("\").bind(\'click\',\r\n            function () {\r\n                $.get(\"");

            
            #line 81 "..\..\Areas\Extensibility\Views\Locker\LockerDetails.cshtml"
                  Write(requestSchemaUrl);

            
            #line default
            #line hidden
WriteLiteral("\",\r\n                    function (data) {\r\n                        $(\"#SchemaDialog\")." +
"dialog({\r\n                            \"modal\": true,\r\n                            " +
"height: 500,\r\n                            width: 900,\r\n                            m" +
"inHeight: 500,\r\n                            minWidth: 900,\r\n                  " +
"          title: \'<img src=\"");

            
            #line 89 "..\..\Areas\Extensibility\Views\Locker\LockerDetails.cshtml"
                                                   Write(lockerSchemaDeleteRowAltText);

            
            #line default
            #line hidden
WriteLiteral("\" alt=\"");

            
            #line 89 "..\..\Areas\Extensibility\Views\Locker\LockerDetails.cshtml"
                                                                                       Write(Elmerio.Connect.Web.LockerResources.SchemaProvidersAltText);

            
            #line default
            #line hidden
WriteLiteral("\" title=\"");

            
            #line 89 "..\..\Areas\Extensibility\Views\Locker\LockerDetails.cshtml"
                                                                                                                                                    Write(Elmerio.Connect.Web.LockerResources.SchemaProvidersAltText);

            
            #line default
            #line hidden
WriteLiteral("\"/> ");

            
            #line 89 "..\..\Areas\Extensibility\Views\Locker\LockerDetails.cshtml"
                                                                                                                                                                                                                   Write(Elmerio.Connect.Web.LockerResources.SchemaProvidersTitleText);

            
            #line default
            #line hidden
WriteLiteral("\',\r\n                            autoResize: true,\r\n                           " +
" position: { my: \"center\", at: \"center\", of: window }\r\n                        }" +
").html(data);\r\n                        $(\".chzn-select\").chosen();\r\n             " +
"       });\r\n                return false;\r\n            });\r\n        // Delete" +
" schema rows\r\n        function PostDeleteRows() {\r\n            var rows = new A" +
"rray();\r\n            var maxIndex = 0;\r\n            $(\".");

            
            #line 101 "..\..\Areas\Extensibility\Views\Locker\LockerDetails.cshtml"
           Write(checkboxClass);

            
            #line default
            #line hidden
WriteLiteral("\").each(function () {\r\n                if (this.checked) {\r\n                    r" +
"ows[maxIndex] = this.value;\r\n                    maxIndex++;\r\n                }" +
"\r\n            });\r\n            var postData = { \'lockerId\': \'");

            
            #line 107 "..\..\Areas\Extensibility\Views\Locker\LockerDetails.cshtml"
                                  Write(lockerId);

            
            #line default
            #line hidden
WriteLiteral("\', \'rowIds\': rows };\r\n            $.ajaxSettings.traditional = true;\r\n          " +
"  $.ajax({\r\n                type: \"POST\",\r\n                url: \"");

            
            #line 110 "..\..\Areas\Extensibility\Views\Locker\LockerDetails.cshtml"
                  Write(lockerSchemaDeleteRowsUrl);

            
            #line default
            #line hidden
WriteLiteral("\",\r\n                data: postData,\r\n                success: function () {\r\n    " +
"                location.reload(true);\r\n                }\r\n            });\r\n" +
"        }\r\n        // Delete schema rows - confirmation dialog.\r\n        var " +
"deleteBtns = [\"#");

            
            #line 119 "..\..\Areas\Extensibility\Views\Locker\LockerDetails.cshtml"
                     Write(lockerSchemaDeleteButtonId);

            
            #line default
            #line hidden
WriteLiteral("\"];\r\n        for (var j = 0; j < deleteBtns.length; j++) {\r\n            $(delete" +
"Btns[j]).jQueryUiDialogGenerator({\r\n                messageHtmlCodeStr: \'<div>" +
"");

            
            #line 121 "..\..\Areas\Extensibility\Views\Locker\LockerDetails.cshtml"
                                Write(Elmerio.Connect.Web.LockerResources.DeleteLockerSchemaRowsWarningText);

            
            #line default
            #line hidden
WriteLiteral("</div><br /><div>");

            
            #line 121 "..\..\Areas\Extensibility\Views\Locker\LockerDetails.cshtml"
                                                                                                    Write(Elmerio.Connect.Web.PlusResources.ThisCannotBeUndoneText);

            
            #line default
            #line hidden
WriteLiteral("</div><br />\',\r\n                boundElementName: \"Function\", // name attribute of t" +
"he bound element\r\n                btnSourceType: sourceTypeEnumFunc().submitBtnSe" +
"lfDefine,\r\n                submitBtnClick: function () {\r\n                    P" +
"ostDeleteRows();\r\n                }\r\n            });\r\n        }\r\n    });\r\n</script>");
        }
    }
}
#pragma warning restore 1591

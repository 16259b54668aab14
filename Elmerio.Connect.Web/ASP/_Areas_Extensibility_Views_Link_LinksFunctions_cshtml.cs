#pragma warning disable 1591

namespace ASP
{
    using System;
    using System.Web;
    using System.Web.Helpers;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.Routing;
    using System.Web.Security;
    using System.Web.UI;
    using Elmerio.Connect.Web;
    using ZenmeDor.Web;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Areas/Extensibility/Views/Link/LinksFunctions.cshtml")]
    public class _Areas_Extensibility_Views_Link_LinksFunctions_cshtml : System.Web.Mvc.WebViewPage<Elmerio.Connect.Web.LinksFunctionsViewInformation>
    {
        public _Areas_Extensibility_Views_Link_LinksFunctions_cshtml()
        {
        }
        public override void Execute()
        {
            
            #line 3 "..\..\Areas\Extensibility\Views\Link\LinksFunctions.cshtml"
  
    // class of the link checkboxes whose values are posted
    var LinkCheckBoxClass = "LinkSelections";
    // call link index action to publish data by AJAX.
    var linkIndexOperationsUrl = Url.Action("LinkIndexOperations", "Link");

    // Enable link
    var linkFunctionsEnableId = "LinksFunctionsEnableButton";
    var enableLinkIconUrl = Url.WebIcon("control_play.png");

    // Add link
    var addLinkIconUrl = Url.WebIcon("add.png");
    var linkFunctionsEnableIconHtmlStr = string.Format("<img alt=\"{0}\" title=\"{0}\" alt=\"{0}\" src=\"{1}\" id=\"AddLinkButton\"/> {0}", LinkResources.AddLinkBtnText, addLinkIconUrl);
    
    var addLinkUrl = Url.Action("AddLink", "Link");

    // Enable link
    var linkFunctionsEnableTextButtonId = "LinksFunctionsEnableTextButton";

    // test mode
    var linkFunctionsTestModeId = "LinksFunctionsTestModeButton";
    var linkFunctionsTestModeTextButtonId = "LinksFunctionsTestModeTextButton";
    var linkFunctionsTestModeText = Model.TestModeEnabled ? "Disable Test Mode" : "Enable Test Mode";
    var linkFunctionsTestModeAltText = Model.TestModeEnabled ? LinkResources.EnableTestModeText : LinkResources.DisableTestModeText;
    var linkFunctionsTestModeToggleIconUrl = Model.TestModeEnabled ? Url.WebIcon("control_stop.png") : enableLinkIconUrl;

    // Disable link
    var linkFunctionsDisableId = "LinksFunctionsDisableButton";
    var linkFunctionsDisableTextButtonId = "LinksFunctionsDisableTextButton";
    var disableLinkIconUrl = Url.WebIcon("control_stop.png");

    // Baseline link
    var baselineLinkIconUrl = Url.WebIcon("table_refresh.png");
    
    // Changes link
    var changesLinkIconUrl = Url.WebIcon("table_relationship.png");
    
    // Clear link
    var clearSyncChangesLinkIconUrl = Url.WebIcon("database_delete.png");

    // Delete link
    var linkFunctionsDeleteId = "LinksFunctionsDeleteButton";
    var linkFunctionsDeleteTextButtonId = "LinksFunctionsDeleteTextButton";
    var deleteLinkIconUrl = Url.WebIcon("delete.png");
            
#line default
#line hidden
WriteLiteral("<div class=\"functionsMenuIcon\">\r\n    <a href=\"");

            
            #line 50 "..\..\Areas\Extensibility\Views\Link\LinksFunctions.cshtml"
        Write(addLinkUrl);

            
            #line default
#line hidden
WriteLiteral("\" title=\"");

            
            #line 50 "..\..\Areas\Extensibility\Views\Link\LinksFunctions.cshtml"
                                             Write(LinkResources.AddLinkBtnText);

            
            #line default
#line hidden
WriteLiteral("\" alt=\"");

            
            #line 50 "..\..\Areas\Extensibility\Views\Link\LinksFunctions.cshtml"
                                                                                        Write(LinkResources.AddLinkBtnText);

            
            #line default
#line hidden
WriteLiteral("\">");

            
            #line 50 "..\..\Areas\Extensibility\Views\Link\LinksFunctions.cshtml"
                                                                                                                                    Write(Html.Raw(linkFunctionsEnableIconHtmlStr));

            
            #line default
#line hidden
WriteLiteral("</a>\r\n</div>\r\n<div>\r\n");

            
            #line 52 "..\..\Areas\Extensibility\Views\Link\LinksFunctions.cshtml"
    using (Html.BeginForm(actionName: "LinkIndexOperations", controllerName: "Link", method: FormMethod.Post, htmlAttributes: new { @id = "functionsMenuForm", @class = "LinksFunctionsForm", style="margin-left:-15px;"}))
    {    
        
            
            #line default
#line hidden
WriteLiteral("        <div id=\"");

            
            #line 54 "..\..\Areas\Extensibility\Views\Link\LinksFunctions.cshtml"
             Write("LinksFunctions");

            
            #line default
#line hidden
WriteLiteral("\">\r\n            <div>\r\n                <div class=\"LinksFunctionsMenuIcon\">\r\n                    <input type=\"submit\" value=\"");

            
            #line 57 "..\..\Areas\Extensibility\Views\Link\LinksFunctions.cshtml"
                                               Write(linkFunctionsTestModeText);

            
            #line default
#line hidden
WriteLiteral("\" name=\"function\" id=\"");

            
            #line 57 "..\..\Areas\Extensibility\Views\Link\LinksFunctions.cshtml"
                                                                                               Write(linkFunctionsTestModeId);

            
            #line default
#line hidden
WriteLiteral("\" style=\"background: url(\'");

            
            #line 57 "..\..\Areas\Extensibility\Views\Link\LinksFunctions.cshtml"
                                                                                                                                         Write(linkFunctionsTestModeToggleIconUrl);

            
            #line default
#line hidden
WriteLiteral("\') no-repeat;\"\r\n                           class=\"SubmitImageButton LinksFunctionsImageButton\" title=\"");

            
            #line 58 "..\..\Areas\Extensibility\Views\Link\LinksFunctions.cshtml"
                                                                                Write(linkFunctionsTestModeAltText);

            
            #line default
#line hidden
WriteLiteral("\" />\r\n                    <input type=\"submit\" value=\"");

            
            #line 59 "..\..\Areas\Extensibility\Views\Link\LinksFunctions.cshtml"
                                           Write(linkFunctionsTestModeText);

            
            #line default
#line hidden
WriteLiteral("\" name=\"Function\" id=\"");

            
            #line 59 "..\..\Areas\Extensibility\Views\Link\LinksFunctions.cshtml"
                                                                                            Write(linkFunctionsTestModeTextButtonId);

            
            #line default
#line hidden
WriteLiteral("\" class=\"SubmitImageText LinksFunctionsTextButton\" alt=\"");

            
            #line 59 "..\..\Areas\Extensibility\Views\Link\LinksFunctions.cshtml"
                                                                                                                                                          Write(linkFunctionsTestModeAltText);

            
            #line default
#line hidden
WriteLiteral("\"\r\n                           title=\"");

            
            #line 60 "..\..\Areas\Extensibility\Views\Link\LinksFunctions.cshtml"
                              Write(linkFunctionsTestModeAltText);

            
            #line default
#line hidden
WriteLiteral("\" />\r\n                </div>\r\n                <div class=\"LinksFunctionsMenuIcon\">\r\n                    <input type=\"submit\" value=\"Enable\" name=\"function\" id=\"");

            
            #line 63 "..\..\Areas\Extensibility\Views\Link\LinksFunctions.cshtml"
                                                                                      Write(linkFunctionsEnableId);

            
            #line default
#line hidden
WriteLiteral("\" style=\"background: url(\'");

            
            #line 63 "..\..\Areas\Extensibility\Views\Link\LinksFunctions.cshtml"
                                                                                                                      Write(enableLinkIconUrl);

            
            #line default
#line hidden
WriteLiteral("\') no-repeat;\"\r\n                           class=\"SubmitImageButton LinksFunctionsImageButton\" title=\"");

            
            #line 64 "..\..\Areas\Extensibility\Views\Link\LinksFunctions.cshtml"
                                                                                Write(LinkResources.IndexEnableLinksAltText);

            
            #line default
#line hidden
WriteLiteral("\"/>\r\n                    <input type=\"submit\" value=\"Enable\" name=\"Function\" id=\"");

            
            #line 65 "..\..\Areas\Extensibility\Views\Link\LinksFunctions.cshtml"
                                    Write(linkFunctionsEnableTextButtonId);

            
            #line default
#line hidden
WriteLiteral("\" class=\"SubmitImageText LinksFunctionsTextButton\" alt=\"");

            
            #line 65 "..\..\Areas\Extensibility\Views\Link\LinksFunctions.cshtml"
                                                                                                               Write(LinkResources.IndexEnableLinksAltText);

            
            #line default
#line hidden
WriteLiteral("\"\r\n                           title=\"");

            
            #line 66 "..\..\Areas\Extensibility\Views\Link\LinksFunctions.cshtml"
                              Write(LinkResources.IndexEnableLinksAltText);

            
            #line default
#line hidden
WriteLiteral("\"/>\r\n                </div>\r\n                <div class=\"LinksFunctionsMenuIcon\">\r\n                    <input type=\"submit\" value=\"Disable\" name=\"function\" id=\"");

            
            #line 70 "..\..\Areas\Extensibility\Views\Link\LinksFunctions.cshtml"
                                                                                       Write(linkFunctionsDisableId);

            
            #line default
#line hidden
WriteLiteral("\" style=\"background: url(\'");

            
            #line 70 "..\..\Areas\Extensibility\Views\Link\LinksFunctions.cshtml"
                                                                                                                       Write(disableLinkIconUrl);

            
            #line default
#line hidden
WriteLiteral("\') no-repeat;\"\r\n                           class=\"SubmitImageButton LinksFunctionsImageButton\" title=\"");

            
            #line 71 "..\..\Areas\Extensibility\Views\Link\LinksFunctions.cshtml"
                                                                                Write(LinkResources.IndexDisableLinksAltText);

            
            #line default
#line hidden
WriteLiteral("\"/>\r\n                    <input type=\"submit\" value=\"Disable\" name=\"Function\" id=\"");

            
            #line 72 "..\..\Areas\Extensibility\Views\Link\LinksFunctions.cshtml"
                                    Write(linkFunctionsDisableTextButtonId);

            
            #line default
#line hidden
WriteLiteral("\" class=\"SubmitImageText LinksFunctionsTextButton\" alt=\"");

            
            #line 72 "..\..\Areas\Extensibility\Views\Link\LinksFunctions.cshtml"
                                                                                                                Write(LinkResources.IndexDisableLinksAltText);

            
            #line default
#line hidden
WriteLiteral("\"\r\n                           title=\"");

            
            #line 73 "..\..\Areas\Extensibility\Views\Link\LinksFunctions.cshtml"
                              Write(LinkResources.IndexDisableLinksAltText);

            
            #line default
#line hidden
WriteLiteral("\"/>\r\n                </div>\r\n                <div class=\"LinksFunctionsMenuIcon\">\r\n                    <input type=\"submit\" value=\"Run Baseline Synchronization\" name=\"function\" id=\"");

            
            #line 76 "..\..\Areas\Extensibility\Views\Link\LinksFunctions.cshtml"
                                                                                                                Write("LinksFunctionsBaselineButton");

            
            #line default
#line hidden
WriteLiteral("\" style=\"background: url(\'");

            
            #line 76 "..\..\Areas\Extensibility\Views\Link\LinksFunctions.cshtml"
                                                                                                                                                                  Write(baselineLinkIconUrl);

            
            #line default
#line hidden
WriteLiteral("\') no-repeat;\"\r\n                           class=\"SubmitImageButton LinksFunctionsImageButton\" title=\"");

            
            #line 77 "..\..\Areas\Extensibility\Views\Link\LinksFunctions.cshtml"
                                                                                Write(LinkResources.IndexBaselineLinksAltText);

            
            #line default
#line hidden
WriteLiteral("\"/>\r\n                    <input type=\"submit\" value=\"Run Baseline Synchronization\" name=\"Function\" id=\"");

            
            #line 78 "..\..\Areas\Extensibility\Views\Link\LinksFunctions.cshtml"
                                    Write("LinksFunctionsBaselineTextButton");

            
            #line default
#line hidden
WriteLiteral("\" class=\"SubmitImageText LinksFunctionsTextButton\" alt=\"");

            
            #line 78 "..\..\Areas\Extensibility\Views\Link\LinksFunctions.cshtml"
                                                                                                                                     Write( LinkResources.IndexBaselineLinksAltText);

            
            #line default
#line hidden
WriteLiteral("\"\r\n                           title=\"");

            
            #line 79 "..\..\Areas\Extensibility\Views\Link\LinksFunctions.cshtml"
                              Write(LinkResources.IndexBaselineLinksAltText);

            
            #line default
#line hidden
WriteLiteral("\"/>\r\n                </div>\r\n                <div class=\"LinksFunctionsMenuIcon\">\r\n                    <input type=\"submit\" value=\"Run Changes Synchronization\" name=\"function\" id=\"");

            
            #line 82 "..\..\Areas\Extensibility\Views\Link\LinksFunctions.cshtml"
                                                                                                                 Write("LinksFunctionsChangesButton");

            
            #line default
#line hidden
WriteLiteral("\" style=\"background: url(\'");

            
            #line 82 "..\..\Areas\Extensibility\Views\Link\LinksFunctions.cshtml"
                                                                                                                                                                  Write(changesLinkIconUrl);

            
            #line default
#line hidden
WriteLiteral("\') no-repeat;\"\r\n                           class=\"SubmitImageButton LinksFunctionsImageButton\" title=\"");

            
            #line 83 "..\..\Areas\Extensibility\Views\Link\LinksFunctions.cshtml"
                                                                                Write(LinkResources.IndexChangesLinksAltText);

            
            #line default
#line hidden
WriteLiteral("\" />\r\n                    <input type=\"submit\" value=\"Run Changes Synchronization\" name=\"Function\" id=\"");

            
            #line 84 "..\..\Areas\Extensibility\Views\Link\LinksFunctions.cshtml"
                                    Write("LinksFunctionsChangesTextButton");

            
            #line default
#line hidden
WriteLiteral("\" class=\"SubmitImageText LinksFunctionsTextButton\" alt=\"");

            
            #line 84 "..\..\Areas\Extensibility\Views\Link\LinksFunctions.cshtml"
                                                                                                                                      Write(LinkResources.IndexChangesLinksAltText);

            
            #line default
#line hidden
WriteLiteral("\"\r\n                           title=\"");

            
            #line 85 "..\..\Areas\Extensibility\Views\Link\LinksFunctions.cshtml"
                              Write(LinkResources.IndexChangesLinksAltText);

            
            #line default
#line hidden
WriteLiteral("\" />\r\n                </div>\r\n                <div class=\"LinksFunctionsMenuIcon\">\r\n                    <input type=\"submit\" value=\"Clear Sync Changes\" name=\"function\" id=\"");

            
            #line 88 "..\..\Areas\Extensibility\Views\Link\LinksFunctions.cshtml"
                                                                                      Write("LinksFunctionsClearSyncChangesChangesButton");

            
            #line default
#line hidden
WriteLiteral("\" style=\"background: url(\'");

            
            #line 88 "..\..\Areas\Extensibility\Views\Link\LinksFunctions.cshtml"
                                                                                                                                                                  Write(clearSyncChangesLinkIconUrl);

            
            #line default
#line hidden
WriteLiteral("\') no-repeat;\"\r\n                           class=\"SubmitImageButton LinksFunctionsImageButton\" title=\"");

            
            #line 89 "..\..\Areas\Extensibility\Views\Link\LinksFunctions.cshtml"
                                                                                Write(LinkResources.IndexClearSyncChangesLinksAltText);

            
            #line default
#line hidden
WriteLiteral("\" />\r\n                    <input type=\"submit\" value=\"Clear Sync Changes\" name=\"Function\" id=\"");

            
            #line 90 "..\..\Areas\Extensibility\Views\Link\LinksFunctions.cshtml"
                                    Write("LinksFunctionsClearSyncChangesTextButton");

            
            #line default
#line hidden
WriteLiteral("\" class=\"SubmitImageText LinksFunctionsTextButton\" alt=\"");

            
            #line 90 "..\..\Areas\Extensibility\Views\Link\LinksFunctions.cshtml"
                                                                                                                                               Write(LinkResources.IndexClearSyncChangesLinksAltText);

            
            #line default
#line hidden
WriteLiteral("\"\r\n                           title=\"");

            
            #line 91 "..\..\Areas\Extensibility\Views\Link\LinksFunctions.cshtml"
                              Write(LinkResources.IndexClearSyncChangesLinksAltText);

            
            #line default
#line hidden
WriteLiteral("\" />\r\n                </div>\r\n                <div class=\"LinksFunctionsMenuIcon\">\r\n                    <input type=\"submit\" value=\"Delete\" name=\"function\" id=\"");

            
            #line 94 "..\..\Areas\Extensibility\Views\Link\LinksFunctions.cshtml"
                                                                               Write(linkFunctionsDeleteId);

            
            #line default
#line hidden
WriteLiteral("\" style=\"background: url(\'");

            
            #line 94 "..\..\Areas\Extensibility\Views\Link\LinksFunctions.cshtml"
                                                                                                                    Write(deleteLinkIconUrl);

            
            #line default
#line hidden
WriteLiteral("\') no-repeat;\"\r\n                           class=\"SubmitImageButton LinksFunctionsImageButton\" title=\"");

            
            #line 95 "..\..\Areas\Extensibility\Views\Link\LinksFunctions.cshtml"
                                                                                Write(LinkResources.IndexDeleteLinksAltText);

            
            #line default
#line hidden
WriteLiteral("\"/>\r\n                    <input type=\"submit\" value=\"Delete\" name=\"Function\" id=\"");

            
            #line 96 "..\..\Areas\Extensibility\Views\Link\LinksFunctions.cshtml"
                                    Write(linkFunctionsDeleteTextButtonId);

            
            #line default
#line hidden
WriteLiteral("\" class=\"SubmitImageText LinksFunctionsTextButton\" alt=\"");

            
            #line 96 "..\..\Areas\Extensibility\Views\Link\LinksFunctions.cshtml"
                                                                                                             Write(LinkResources.IndexDeleteLinksAltText);

            
            #line default
#line hidden
WriteLiteral("\"\r\n                           title=\"");

            
            #line 97 "..\..\Areas\Extensibility\Views\Link\LinksFunctions.cshtml"
                              Write(LinkResources.IndexDeleteLinksAltText);

            
            #line default
#line hidden
WriteLiteral("\"/>\r\n                </div>\r\n            </div>\r\n        </div>\r\n");

            
            #line 101 "..\..\Areas\Extensibility\Views\Link\LinksFunctions.cshtml"
    }
            
            #line default
#line hidden
WriteLiteral("</div>\r\n<script type=\"text/javascript\">\r\n    $(function () {\r\n        function postLinkFunc" +
"tions(functionValue) {\r\n            // get all values of ticked checkbox of l" +
"inks into  linksArr\r\n            var linksArr = new Array();\r\n            var maxI" +
"ndex = 0;\r\n            $(\".");

            
            #line 110 "..\..\Areas\Extensibility\Views\Link\LinksFunctions.cshtml"
              Write(LinkCheckBoxClass);

            
            #line default
#line hidden
WriteLiteral("\").each(function () {\r\n                if ($(this).prop(\"checked\")) {\r\n                  " +
"  linksArr[maxIndex] = $(this).val();\r\n                    maxIndex++;\r\n        " +
"        }\r\n            });\r\n            var postData = { \'links\': linksArr, \'fu" +
"nction\': functionValue };\r\n            $.ajaxSettings.traditional = true;\r\n    " +
"        $.ajax({\r\n                type: \"POST\",\r\n                url: \"");

            
            #line 122 "..\..\Areas\Extensibility\Views\Link\LinksFunctions.cshtml"
                  Write(linkIndexOperationsUrl);

            
            #line default
#line hidden
WriteLiteral("\",\r\n                data: postData,\r\n                success: function () {\r\n   " +
"                 if (\'");

            
            #line 125 "..\..\Areas\Extensibility\Views\Link\LinksFunctions.cshtml"
                     Write(TempData["linkFunctionDestination"]);

            
            #line default
#line hidden
WriteLiteral("\' == \"/\") {\r\n                        location.href = \"/\";\r\n                 " +
"   } else {\r\n                        location.reload(true);\r\n                 " +
"   }\r\n                }\r\n            });\r\n        }\r\n        // Block form subm" +
"it.\r\n        $(\"#functionsMenuForm\").on(\'submit\', function (e) {\r\n            e." +
"preventDefault();\r\n        });\r\n        // register click event to all the butto" +
"ns which has no id attribute. \"Delete\" or \"Clear\" has \"id\" attribute.\r\n        " +
"$(\".LinksFunctionsImageButton\").each(function () {\r\n            if ($(this).fil" +
"ter(\"[id]\").length <= 0) {\r\n                $(this).on(\"click\", function () {" +
"\r\n                    postLinkFunctions($(this).val());\r\n                })" +
";\r\n            }\r\n        });\r\n        $(\".LinksFunctionsTextButton\").each(" +
"function () {\r\n            if ($(this).filter(\"[id]\").length <= 0) {\r\n        " +
"        $(this).on(\"click\", function () {\r\n                    postLinkFunctio" +
"ns($(this).val().replace(/\\s+/g, \'\')); // replace the space to \'\' means get rid o" +
"f space\r\n                });\r\n            }\r\n        });\r\n        // Regis" +
"ter \"Delete\" click event.\r\n        var deleteBtns = [\"#");

            
            #line 162 "..\..\Areas\Extensibility\Views\Link\LinksFunctions.cshtml"
                      Write(linkFunctionsDeleteId);

            
            #line default
#line hidden
WriteLiteral("\", \"#");

            
            #line 162 "..\..\Areas\Extensibility\Views\Link\LinksFunctions.cshtml"
                                                       Write(linkFunctionsDeleteTextButtonId);

            
            #line default
#line hidden
WriteLiteral("\"];\r\n        for (var h = 0; h < deleteBtns.length; h++) {\r\n            $(delet" +
"eBtns[h]).jQueryUiDialogGenerator({\r\n                messageHtmlCodeStr: \'<div" +
">");

            
            #line 165 "..\..\Areas\Extensibility\Views\Link\LinksFunctions.cshtml"
                                Write(LinkResources.DeleteLinksWarningText);

            
            #line default
#line hidden
WriteLiteral("</div><br /><div>");

            
            #line 165 "..\..\Areas\Extensibility\Views\Link\LinksFunctions.cshtml"
                                                                                                                         Write(PlusResources.ThisCannotBeUndoneText);

            
            #line default
#line hidden
WriteLiteral("</div><br />\',\r\n                boundElementName: \"Function\", // name attribute o" +
"f the bound element\r\n                btnSourceType: sourceTypeEnumFunc().submit" +
"BtnSelfDefine,\r\n                submitBtnClick: function () {\r\n               " +
"     postLinkFunctions($(deleteBtns[0]).val());\r\n                }\r\n            " +
"});\r\n        }\r\n        // Register \"Enable\" click event.\r\n        var enable" +
"Btns = [\"#");

            
            #line 174 "..\..\Areas\Extensibility\Views\Link\LinksFunctions.cshtml"
                       Write(linkFunctionsEnableId);

            
            #line default
#line hidden
WriteLiteral("\", \"#");

            
            #line 174 "..\..\Areas\Extensibility\Views\Link\LinksFunctions.cshtml"
                                                    Write(linkFunctionsEnableTextButtonId);

            
            #line default
#line hidden
WriteLiteral("\"];\r\n        for (var i = 0; i < enableBtns.length; i++) {\r\n            $(enable" +
"Btns[i]).on(\"click\", function () {\r\n                postLinkFunctions($(enable" +
"Btns[0]).val());\r\n            });\r\n        }\r\n        // Register \"Disable\" cli" +
"ck event.\r\n        var disableBtns = [\"#");

            
            #line 181 "..\..\Areas\Extensibility\Views\Link\LinksFunctions.cshtml"
                        Write(linkFunctionsDisableId);

            
            #line default
#line hidden
WriteLiteral("\", \"#");

            
            #line 181 "..\..\Areas\Extensibility\Views\Link\LinksFunctions.cshtml"
                                                      Write(linkFunctionsDisableTextButtonId);

            
            #line default
#line hidden
WriteLiteral("\"];\r\n        for (var j = 0; j < disableBtns.length; j++) {\r\n            $(disa" +
"bleBtns[j]).on(\"click\", function () {\r\n                postLinkFunctions($(di" +
"sableBtns[0]).val());\r\n            });\r\n        }\r\n        // Register \"Baseline" +
"\" click event.\r\n        var baselineBtns = [\"#");

            
            #line 188 "..\..\Areas\Extensibility\Views\Link\LinksFunctions.cshtml"
                         Write("LinksFunctionsBaselineButton");

            
            #line default
#line hidden
WriteLiteral("\", \"#");

            
            #line 188 "..\..\Areas\Extensibility\Views\Link\LinksFunctions.cshtml"
                                                      Write("LinksFunctionsBaselineTextButton");

            
            #line default
#line hidden
WriteLiteral("\"];\r\n        for (var k = 0; k < baselineBtns.length; k++) {\r\n            $(base" +
"lineBtns[k]).on(\"click\", function() {\r\n                postLinkFunctions($(bas" +
"elineBtns[0]).val());\r\n            });\r\n        }\r\n        // Register \"Changes" +
"\" click event.\r\n        var changesBtns = [\"#");

            
            #line 195 "..\..\Areas\Extensibility\Views\Link\LinksFunctions.cshtml"
                       Write("LinksFunctionsChangesButton");

            
            #line default
#line hidden
WriteLiteral("\", \"#");

            
            #line 195 "..\..\Areas\Extensibility\Views\Link\LinksFunctions.cshtml"
                                                    Write("LinksFunctionsChangesTextButton");

            
            #line default
#line hidden
WriteLiteral("\"];\r\n        for (var k = 0; k < changesBtns.length; k++) {\r\n            $(chang" +
"esBtns[k]).on(\"click\", function () {\r\n                postLinkFunctions($(cha" +
"ngesBtns[0]).val());\r\n            });\r\n        }\r\n        // Register \"Clear Sync" +
" Changes\" click event.\r\n        var clearSyncChangesBtns = [\"#");

            
            #line 202 "..\..\Areas\Extensibility\Views\Link\LinksFunctions.cshtml"
                                 Write("LinksFunctionsClearSyncChangesChangesButton");

            
            #line default
#line hidden
WriteLiteral("\", \"#");

            
            #line 202 "..\..\Areas\Extensibility\Views\Link\LinksFunctions.cshtml"
                                                                                Write("LinksFunctionsClearSyncChangesTextButton");

            
            #line default
#line hidden
WriteLiteral("\"];\r\n        for (var k = 0; k < clearSyncChangesBtns.length; k++) {\r\n            $" +
"(clearSyncChangesBtns[k]).jQueryUiDialogGenerator({\r\n                messageHt" +
"mlCodeStr: \'<div>");

            
            #line 205 "..\..\Areas\Extensibility\Views\Link\LinksFunctions.cshtml"
                                       Write(LinkResources.ClearLinkWarningText);

            
            #line default
#line hidden
WriteLiteral("</div><br /><div>");

            
            #line 205 "..\..\Areas\Extensibility\Views\Link\LinksFunctions.cshtml"
                                                                                                                             Write(PlusResources.ThisCannotBeUndoneText);

            
            #line default
#line hidden
WriteLiteral("</div><br />\',\r\n                boundElementName: \"Function\", // name attribute o" +
"f the bound element\r\n                btnSourceType: sourceTypeEnumFunc().submit" +
"BtnSelfDefine,\r\n                submitBtnClick: function () {\r\n               " +
"     postLinkFunctions($(clearSyncChangesBtns[0]).val());\r\n                }\r\n  " +
"          });\r\n        }\r\n        // Register test mode click event.\r\n        v" +
"ar testModeBtns = [\"#");

            
            #line 213 "..\..\Areas\Extensibility\Views\Link\LinksFunctions.cshtml"
                         Write(linkFunctionsTestModeId);

            
            #line default
#line hidden
WriteLiteral("\", \"#");

            
            #line 213 "..\..\Areas\Extensibility\Views\Link\LinksFunctions.cshtml"
                                                     Write(linkFunctionsTestModeTextButtonId);

            
            #line default
#line hidden
WriteLiteral("\"];\r\n        for (var l = 0; l < testModeBtns.length; l++) {\r\n            $(testM" +
"odeBtns[l]).on(\"click\", function(){\r\n                postLinkFunctions($(tes" +
"tModeBtns[0]).val());\r\n            });\r\n        }\r\n    });\r\n</script>");

        }
    }
}
#pragma warning restore 1591

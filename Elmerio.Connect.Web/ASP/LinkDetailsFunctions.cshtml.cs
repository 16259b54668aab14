namespace ASP {
    using System;
    using System.Web.Mvc;
    using System.Web.Mvc.Html;
    using Elmerio.Connect.Web;
    using ZenmeDor.Web;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Areas/Extensibility/Views/Link/LinkDetailsFunctions.cshtml")]
    public class _Areas_Extensibility_Views_Link_LinkDetailsFunctions_cshtml : System.Web.Mvc.WebViewPage<Elmerio.Connect.Web.LinkDetailsFunctionsViewInformation> {
        public _Areas_Extensibility_Views_Link_LinkDetailsFunctions_cshtml() {
        }
        public override void Execute() {
            
            #line 2 "..\..\Areas\Extensibility\Views\Link\LinkDetailsFunctions.cshtml"
            
            #line default
            #line hidden
            
            #line 3 "..\..\Areas\Extensibility\Views\Link\LinkDetailsFunctions.cshtml"
            
            #line default
            #line hidden
            
            #line 4 "..\..\Areas\Extensibility\Views\Link\LinkDetailsFunctions.cshtml"
            string iconFullUrl = Url.WebIcon("wrench.png");
            
            #line default
            #line hidden
            
            #line 5 "..\..\Areas\Extensibility\Views\Link\LinkDetailsFunctions.cshtml"
            string editLinkHref = Url.Action("EditLink", "Link", new {id = Model.LinkId});
            
            #line default
            #line hidden
            
            #line 6 "..\..\Areas\Extensibility\Views\Link\LinkDetailsFunctions.cshtml"
            string editLinkBttnId = "EditLinkButtonId"+Model.LinkId;
            
            #line default
            #line hidden
            
            #line 7 "..\..\Areas\Extensibility\Views\Link\LinkDetailsFunctions.cshtml"
            string editLinkStr = String.Format("<img alt=\"{0}\" title=\"{0}\" alt=\"{0}\" src=\"{1}\" id=\"{2}\"/> " +
                                               "{0}", LinkResources.EditLinkBtnText, iconFullUrl, editLinkBttnId);
            
            #line default
            #line hidden
            
            #line 8 "..\..\Areas\Extensibility\Views\Link\LinkDetailsFunctions.cshtml"
            string jionBtnIconFUllUrl = Url.WebIcon("link_add.png");
            
            #line default
            #line hidden
            
            #line 9 "..\..\Areas\Extensibility\Views\Link\LinkDetailsFunctions.cshtml"
            string jionBtnUrl = Url.Action("AddManualJoins", "Link", new {linkId = Model.LinkId});
            
            #line default
            #line hidden
            
            #line 10 "..\..\Areas\Extensibility\Views\Link\LinkDetailsFunctions.cshtml"
            string jionBtnId = "AddManualJoinsButtonId" + Model.LinkId;
            
            #line default
            #line hidden
            
            #line 11 "..\..\Areas\Extensibility\Views\Link\LinkDetailsFunctions.cshtml"
            string addJoinsStr = String.Format("<img alt=\"{0}\" title=\"{0}\" alt=\"{0}\" src=\"{1}\" id=\"{2}\"/> " + 
                                               "{0}", LinkResources.AddManualJoinsBtnText, jionBtnIconFUllUrl, 
                                               jionBtnId);
            
            #line default
            #line hidden
            
            #line 12 "..\..\Areas\Extensibility\Views\Link\LinkDetailsFunctions.cshtml"
            string deleteIconUrl = Url.WebIcon("link_delete.png"); 
            
            #line default
            #line hidden
            
            #line 13 "..\..\Areas\Extensibility\Views\Link\LinkDetailsFunctions.cshtml"
            string deleteBtnUrl = Url.Action("DeleteJoins", "Link", new {linkId = Model.LinkId, fromAdapter = Model.DeleteJoinsFromAdapter});
            
            #line default
            #line hidden
            
            #line 14 "..\..\Areas\Extensibility\Views\Link\LinkDetailsFunctions.cshtml"
            string deleteBtnId = "DeleteJoinsButtonId" + Model.LinkId;
            
            #line default
            #line hidden
            
            #line 15 "..\..\Areas\Extensibility\Views\Link\LinkDetailsFunctions.cshtml"
            string deleteJoinBtnStr = String.Format("<img alt=\"{0}\" title=\"{0}\" alt=\"{0}\" src=\"{1}\" id=\"{2}\"/> " +
                                                    "{0}", LinkResources.DeleteJoinsBtnText ,deleteIconUrl, deleteBtnId);

            #line default
            #line hidden
            
            #line 18 "..\..\Areas\Extensibility\Views\Link\LinkDetailsFunctions.cshtml"
            string deleteIcon = Url.WebIcon("delete.png");
            
            #line default
            #line hidden
            
            #line 19 "..\..\Areas\Extensibility\Views\Link\LinkDetailsFunctions.cshtml"
            string deleteSourceForDelId = "DeleteFormId_" + Model.LinkId;
            
            #line default
            #line hidden
            
            #line 22 "..\..\Areas\Extensibility\Views\Link\LinkDetailsFunctions.cshtml"
            string disableIcon = Url.WebIcon("control_stop.png");
            
            #line default
            #line hidden
            
            #line 23 "..\..\Areas\Extensibility\Views\Link\LinkDetailsFunctions.cshtml"
            string disableSourceForDelId = "DisableFormId_" + Model.LinkId;
            
            #line default
            #line hidden
            
            #line 26 "..\..\Areas\Extensibility\Views\Link\LinkDetailsFunctions.cshtml"
            string enableIcon = Url.WebIcon("control_play.png");
            
            #line default
            #line hidden
            
            #line 27 "..\..\Areas\Extensibility\Views\Link\LinkDetailsFunctions.cshtml"
            string enableSourceForDelId = "EnableFormId_" + Model.LinkId;
            
            #line default
            #line hidden
            
            #line 30 "..\..\Areas\Extensibility\Views\Link\LinkDetailsFunctions.cshtml"
            string baselineIcon = Url.WebIcon("table_refresh.png");
            
            #line default
            #line hidden
            
            #line 31 "..\..\Areas\Extensibility\Views\Link\LinkDetailsFunctions.cshtml"
            string baselineSourceForDelId = "BaselineFormId_" + Model.LinkId;
            
            #line default
            #line hidden
            
            #line 33 "..\..\Areas\Extensibility\Views\Link\LinkDetailsFunctions.cshtml"
            string changePollingIcon = Url.WebIcon("table_relationship.png");
            
            #line default
            #line hidden
            
            #line 34 "..\..\Areas\Extensibility\Views\Link\LinkDetailsFunctions.cshtml"
            string changePollingSourceForDelId = "ChangePollingFormId_" + Model.LinkId;
            
            #line default
            #line hidden
            
            #line 36 "..\..\Areas\Extensibility\Views\Link\LinkDetailsFunctions.cshtml"
            string clearSyncChangesIcon = Url.WebIcon("database_delete.png");
            
            #line default
            #line hidden
            
            #line 37 "..\..\Areas\Extensibility\Views\Link\LinkDetailsFunctions.cshtml"
            string clearSyncChangesSourceForDelId = "ClearSyncChangesFormId_" + Model.LinkId;
            
            #line default
            #line hidden
            
            #line 38 "..\..\Areas\Extensibility\Views\Link\LinkDetailsFunctions.cshtml"
            if (Model.IsEnabled)
            {
                
            #line default
            #line hidden
WriteLiteral("    <div class=\"LinkDetailsFunctionsMenuIcon\">\r\n");

            
            #line 40 "..\..\Areas\Extensibility\Views\Link\LinkDetailsFunctions.cshtml"
                using (Html.BeginForm("Disable", "Link", new { linkId = Model.LinkId }, FormMethod.Post, new { @class = "IconForm", @id = disableSourceForDelId }))
                { 
            
            #line default
            #line hidden
WriteLiteral("            <input type=\"image\" src=\"");

            
            #line 41 "..\..\Areas\Extensibility\Views\Link\LinkDetailsFunctions.cshtml"
                         Write(disableIcon);

            
            #line default
            #line hidden
WriteLiteral("\" alt=\"");

            
            #line 41 "..\..\Areas\Extensibility\Views\Link\LinkDetailsFunctions.cshtml"
                                         Write(LinkResources.LinkDisableAltText);

            
            #line default
            #line hidden
WriteLiteral("\" title=\"");

            
            #line 41 "..\..\Areas\Extensibility\Views\Link\LinkDetailsFunctions.cshtml"
                                                                               Write(LinkResources.LinkDisableAltText);

            
            #line default
            #line hidden
WriteLiteral("\" id=\"");

            
            #line 41 "..\..\Areas\Extensibility\Views\Link\LinkDetailsFunctions.cshtml"
                                                                                                                                Write("LinkDetailsFunctionsDisableButton");

            
            #line default
            #line hidden
WriteLiteral("\"/>\r\n");


WriteLiteral("            <input type=\"submit\" value=\"");

            
            #line 42 "..\..\Areas\Extensibility\Views\Link\LinkDetailsFunctions.cshtml"
                                    Write(LinkResources.LinkDisableText);

            
            #line default
            #line hidden
WriteLiteral("\" title=\"");

            
            #line 42 "..\..\Areas\Extensibility\Views\Link\LinkDetailsFunctions.cshtml"
                                                                   Write(LinkResources.LinkDisableAltText);

            
            #line default
            #line hidden
WriteLiteral("\" class=\"SubmitImageText\" id=\"");

            
            #line 42 "..\..\Areas\Extensibility\Views\Link\LinkDetailsFunctions.cshtml"
                                                                                                            Write("LinkDetailsFunctionsDisableTextButton");

            
            #line default
            #line hidden
WriteLiteral("\"/>\r\n");


            
            #line 43 "..\..\Areas\Extensibility\Views\Link\LinkDetailsFunctions.cshtml"
                }
            
            #line default
            #line hidden
WriteLiteral("    </div>\r\n");


WriteLiteral("    <div class=\"LinkDetailsFunctionsMenuIcon\">\r\n");

            
            #line 45 "..\..\Areas\Extensibility\Views\Link\LinkDetailsFunctions.cshtml"
                using (Html.BeginForm("Baseline", "Link", new { linkId = Model.LinkId }, FormMethod.Post, new { @class = "IconForm", @id = baselineSourceForDelId }))
                { 
            
            #line default
            #line hidden
WriteLiteral("            <input type=\"image\" src=\"");

            
            #line 46 "..\..\Areas\Extensibility\Views\Link\LinkDetailsFunctions.cshtml"
                         Write(baselineIcon);

            
            #line default
            #line hidden
WriteLiteral("\" alt=\"");

            
            #line 46 "..\..\Areas\Extensibility\Views\Link\LinkDetailsFunctions.cshtml"
                                         Write(LinkResources.LinkBaselineAltText);

            
            #line default
            #line hidden
WriteLiteral("\" title=\"");

            
            #line 46 "..\..\Areas\Extensibility\Views\Link\LinkDetailsFunctions.cshtml"
                                                                                Write(LinkResources.LinkBaselineAltText);

            
            #line default
            #line hidden
WriteLiteral("\" id=\"");

            
            #line 46 "..\..\Areas\Extensibility\Views\Link\LinkDetailsFunctions.cshtml"
                                                                                                                                 Write("LinkDetailsFunctionsBaselineButton");

            
            #line default
            #line hidden
WriteLiteral("\"/>\r\n");


WriteLiteral("            <input type=\"submit\" value=\"");

            
            #line 47 "..\..\Areas\Extensibility\Views\Link\LinkDetailsFunctions.cshtml"
                                    Write(LinkResources.LinkBaselineText);

            
            #line default
            #line hidden
WriteLiteral("\" title=\"");

            
            #line 47 "..\..\Areas\Extensibility\Views\Link\LinkDetailsFunctions.cshtml"
                                                                    Write(LinkResources.LinkBaselineAltText);

            
            #line default
            #line hidden
WriteLiteral("\" class=\"SubmitImageText\" id=\"");

            
            #line 47 "..\..\Areas\Extensibility\Views\Link\LinkDetailsFunctions.cshtml"
                                                                                                              Write("LinkDetailsFunctionsBaselineTextButton");

            
            #line default
            #line hidden
WriteLiteral("\"/>\r\n");


            
            #line 48 "..\..\Areas\Extensibility\Views\Link\LinkDetailsFunctions.cshtml"
                }
            
            #line default
            #line hidden
WriteLiteral("    </div>\r\n");


WriteLiteral("    <div class=\"LinkDetailsFunctionsMenuIcon\">\r\n");

            
            #line 50 "..\..\Areas\Extensibility\Views\Link\LinkDetailsFunctions.cshtml"
                using (Html.BeginForm("ChangePolling", "Link", new { linkId = Model.LinkId }, FormMethod.Post, new { @class = "IconForm", @id = changePollingSourceForDelId }))
                {
            
            #line default
            #line hidden
WriteLiteral("            <input type=\"image\" src=\"");

            
            #line 51 "..\..\Areas\Extensibility\Views\Link\LinkDetailsFunctions.cshtml"
                         Write(changePollingIcon);

            
            #line default
            #line hidden
WriteLiteral("\" alt=\"");

            
            #line 51 "..\..\Areas\Extensibility\Views\Link\LinkDetailsFunctions.cshtml"
                                              Write(LinkResources.LinkChangePollingAltText);

            
            #line default
            #line hidden
WriteLiteral("\" title=\"");

            
            #line 51 "..\..\Areas\Extensibility\Views\Link\LinkDetailsFunctions.cshtml"
                                                                                       Write(LinkResources.LinkChangePollingAltText);

            
            #line default
            #line hidden
WriteLiteral("\" id=\"");

            
            #line 51 "..\..\Areas\Extensibility\Views\Link\LinkDetailsFunctions.cshtml"
                                                                                                                                     Write("LinkDetailsFunctionsChangePollingButton");

            
            #line default
            #line hidden
WriteLiteral("\"/>\r\n");


WriteLiteral("            <input type=\"submit\" value=\"");

            
            #line 52 "..\..\Areas\Extensibility\Views\Link\LinkDetailsFunctions.cshtml"
                                    Write(LinkResources.LinkChangePollingText);

            
            #line default
            #line hidden
WriteLiteral("\" title=\"");

            
            #line 52 "..\..\Areas\Extensibility\Views\Link\LinkDetailsFunctions.cshtml"
                                                                        Write(LinkResources.LinkChangePollingAltText);

            
            #line default
            #line hidden
WriteLiteral("\" class=\"SubmitImageText\" id=\"");

            
            #line 52 "..\..\Areas\Extensibility\Views\Link\LinkDetailsFunctions.cshtml"
                                                                                               Write("LinkDetailsFunctionsChangePollingTextButton");

            
            #line default
            #line hidden
WriteLiteral("\"/>\r\n");


            
            #line 53 "..\..\Areas\Extensibility\Views\Link\LinkDetailsFunctions.cshtml"
                }
            
            #line default
            #line hidden
WriteLiteral("    </div>\r\n");


WriteLiteral("    <div class=\"LinkDetailsFunctionsMenuIcon\">\r\n");

            
            #line 55 "..\..\Areas\Extensibility\Views\Link\LinkDetailsFunctions.cshtml"
                using (Html.BeginForm("ClearSyncChanges", "Link", new { linkId = Model.LinkId }, FormMethod.Post, new { @class = "IconForm", @id = clearSyncChangesSourceForDelId }))
                {
            
            #line default
            #line hidden
WriteLiteral("            <input type=\"image\" src=\"");

            
            #line 56 "..\..\Areas\Extensibility\Views\Link\LinkDetailsFunctions.cshtml"
                         Write(clearSyncChangesIcon);

            
            #line default
            #line hidden
WriteLiteral("\" alt=\"");

            
            #line 56 "..\..\Areas\Extensibility\Views\Link\LinkDetailsFunctions.cshtml"
                                                 Write(LinkResources.LinkClearSyncChangesAltText);

            
            #line default
            #line hidden
WriteLiteral("\" title=\"");

            
            #line 56 "..\..\Areas\Extensibility\Views\Link\LinkDetailsFunctions.cshtml"
                                                                                          Write(LinkResources.LinkClearSyncChangesAltText);

            
            #line default
            #line hidden
WriteLiteral("\" id=\"");

            
            #line 56 "..\..\Areas\Extensibility\Views\Link\LinkDetailsFunctions.cshtml"
                                                                                                                                          Write("LinkDetailsFunctionsClearSyncChangesButton");

            
            #line default
            #line hidden
WriteLiteral("\" />\r\n");


WriteLiteral("            <input type=\"submit\" value=\"");

            
            #line 57 "..\..\Areas\Extensibility\Views\Link\LinkDetailsFunctions.cshtml"
                                    Write(LinkResources.LinkClearSyncChangesText);

            
            #line default
            #line hidden
WriteLiteral("\" title=\"");

            
            #line 57 "..\..\Areas\Extensibility\Views\Link\LinkDetailsFunctions.cshtml"
                                                                           Write(LinkResources.LinkClearSyncChangesAltText);

            
            #line default
            #line hidden
WriteLiteral("\" class=\"SubmitImageText\" id=\"");

            
            #line 57 "..\..\Areas\Extensibility\Views\Link\LinkDetailsFunctions.cshtml"
                                                                                                                  Write("LinkDetailsFunctionsClearSyncChangesTextButton");

            
            #line default
            #line hidden
WriteLiteral("\" />\r\n");


            
            #line 58 "..\..\Areas\Extensibility\Views\Link\LinkDetailsFunctions.cshtml"
                }
            
            #line default
            #line hidden
WriteLiteral("    </div>\r\n");

            
            #line 59 "..\..\Areas\Extensibility\Views\Link\LinkDetailsFunctions.cshtml"
            }
            else
            {
            
            #line default
            #line hidden
WriteLiteral("    <div class=\"LinkDetailsFunctionsMenuIcon\">\r\n");

            
            #line 61 "..\..\Areas\Extensibility\Views\Link\LinkDetailsFunctions.cshtml"
                using (Html.BeginForm("Enable", "Link", new { linkId = Model.LinkId }, FormMethod.Post, new { @class = "IconForm", @id = enableSourceForDelId }))
                { 
            
            #line default
            #line hidden
WriteLiteral("            <input type=\"image\" src=\"");

            
            #line 62 "..\..\Areas\Extensibility\Views\Link\LinkDetailsFunctions.cshtml"
                         Write(enableIcon);

            
            #line default
            #line hidden
WriteLiteral("\" alt=\"");

            
            #line 62 "..\..\Areas\Extensibility\Views\Link\LinkDetailsFunctions.cshtml"
                                        Write(LinkResources.LinkEnableAltText);

            
            #line default
            #line hidden
WriteLiteral("\" title=\"");

            
            #line 62 "..\..\Areas\Extensibility\Views\Link\LinkDetailsFunctions.cshtml"
                                                                          Write(LinkResources.LinkEnableAltText);

            
            #line default
            #line hidden
WriteLiteral("\" id=\"");

            
            #line 62 "..\..\Areas\Extensibility\Views\Link\LinkDetailsFunctions.cshtml"
                                                                                                               Write("LinkDetailsFunctionsEnableButton");

            
            #line default
            #line hidden
WriteLiteral("\"/>\r\n");


WriteLiteral("            <input type=\"submit\" value=\"");

            
            #line 63 "..\..\Areas\Extensibility\Views\Link\LinkDetailsFunctions.cshtml"
                                    Write(LinkResources.LinkEnableText);

            
            #line default
            #line hidden
WriteLiteral("\" title=\"");

            
            #line 63 "..\..\Areas\Extensibility\Views\Link\LinkDetailsFunctions.cshtml"
                                                                  Write(LinkResources.LinkEnableAltText);

            
            #line default
            #line hidden
WriteLiteral("\" id=\"");

            
            #line 63 "..\..\Areas\Extensibility\Views\Link\LinkDetailsFunctions.cshtml"
                                                                                                                   Write("LinkDetailsFunctionsEnableTextButton");

            
            #line default
            #line hidden
WriteLiteral("\" class=\"SubmitImageText\"/>\r\n");


            
            #line 64 "..\..\Areas\Extensibility\Views\Link\LinkDetailsFunctions.cshtml"
                }
            
            #line default
            #line hidden
WriteLiteral("    </div>\r\n");

WriteLiteral("    <div class=\"LinkDetailsFunctionsMenuIcon\">\r\n        <a href=\"");

                Write(editLinkHref);

WriteLiteral("\" title=\"");

                Write(LinkResources.EditLinkBtnText);

WriteLiteral("\" alt=\"");

                Write(LinkResources.EditLinkBtnText);

WriteLiteral("\">");

                Write(Html.Raw(editLinkStr));

WriteLiteral("</a>\r\n    </div>\r\n");


WriteLiteral("    <div class=\"LinkDetailsfunctionsMenuIcon\" style=\"margin-bottom: 1em\">\r\n");

                using (Html.BeginForm("Delete", "Link", new { id = Model.LinkId }, FormMethod.Post, new { @class = "IconForm", @id = deleteSourceForDelId }))
                {
WriteLiteral("            <input type=\"image\" src=\"");

                    Write(deleteIcon);

WriteLiteral("\" alt=\"");

                    Write(LinkResources.IndexDeleteTheLinkAltText);

WriteLiteral("\" title=\"");

                    Write(LinkResources.IndexDeleteTheLinkAltText);

WriteLiteral("\" id=\"");

                    Write("LinkDetailsFunctionsDeleteButton");

WriteLiteral("\"/>\r\n");


WriteLiteral("            <input type=\"submit\" value=\"");

                    Write(LinkResources.DeleteLinkButtonText);

WriteLiteral("\" title=\"");

                    Write(LinkResources.IndexDeleteTheLinkAltText);

WriteLiteral("\" id=\"");

                    Write("LinkDetailsFunctionsDeleteTextButton");

WriteLiteral("\" class=\"SubmitImageText\"/>\r\n");

                }
WriteLiteral("    </div>\r\n");

            }

WriteLiteral("<div class=\"LinkDetailsfunctionsMenuIcon\" style=\"margin-bottom: 1em\">\r\n    <a href=\"");

            Write(jionBtnUrl);

WriteLiteral("\" title=\"");

            Write(LinkResources.AddManualJoinsBtnText);

WriteLiteral("\" alt=\"");

            Write(LinkResources.AddManualJoinsBtnText);

WriteLiteral("\">");

            Write(Html.Raw(addJoinsStr));

WriteLiteral("</a>\r\n</div>\r\n<div class=\"LinkDetailsfunctionsMenuIcon\" style=\"margin-bottom: 1em\">\r\n    <a href=\"");

            Write(deleteBtnUrl);

WriteLiteral("\" title=\"");

            Write(LinkResources.DeleteJoinsBtnText);

WriteLiteral("\" alt=\"");

            Write(LinkResources.DeleteJoinsBtnText);

WriteLiteral("\">");

            Write(Html.Raw(deleteJoinBtnStr));

WriteLiteral("</a>\r\n</div>\r\n<script type=\"text/javascript\">\r\n    $(function () {\r\n        $('.scriptonly').show();\r\n\r\n        // delete the link button - Block form submit. and then do the submit after confirmation dialog.\r\n        $(\"#");

            Write(deleteSourceForDelId);

WriteLiteral("\").on('submit', function (e) {\r\n            e.preventDefault();\r\n        });\r\n        var deleteBtns = [\"#");

            Write("LinkDetailsFunctionsDeleteButton");

WriteLiteral("\", \"#");

            Write("LinkDetailsFunctionsDeleteTextButton");

WriteLiteral("\"];\r\n        for (var j = 0; j < deleteBtns.length; j++) {\r\n            $(deleteBtns[j]).jQueryUiDialogGenerator({\r\n                messageHtmlCodeStr: '<div>");

            Write(LinkResources.DeleteLinkWarningText);

WriteLiteral("</div><br /><div>");

            Write(PlusResources.ThisCannotBeUndoneText);

WriteLiteral("</div><br />',\r\n                boundElementName: \"Function\", // name attribute of the bound element\r\n                btnSourceType: sourceTypeEnumFunc().submitBtnSelfDefine,\r\n                submitBtnClick: function () {\r\n                    $(\"#");

            Write(deleteSourceForDelId);

WriteLiteral("\").off('submit');\r\n                    $(\"#");

            Write(deleteSourceForDelId);

WriteLiteral("\").submit();\r\n                }\r\n            });\r\n        }\r\n\r\n        $(\"#");

            Write(clearSyncChangesSourceForDelId);

WriteLiteral("\").on('submit', function (e) {\r\n            e.preventDefault();\r\n        });\r\n        var clearBtns = [\"#");

            Write("LinkDetailsFunctionsClearSyncChangesButton");

WriteLiteral("\", \"#");

            Write("LinkDetailsFunctionsClearSyncChangesTextButton");

WriteLiteral("\"];\r\n        for (var j = 0; j < clearBtns.length; j++) {\r\n            $(clearBtns[j]).jQueryUiDialogGenerator({\r\n                messageHtmlCodeStr: '<div>");

            Write(LinkResources.ClearLinkWarningText);

WriteLiteral("</div><br /><div>");

            Write(PlusResources.ThisCannotBeUndoneText);

WriteLiteral("</div><br />',\r\n                boundElementName: \"Function\", // name attribute of the bound element\r\n                btnSourceType: sourceTypeEnumFunc().submitBtnSelfDefine,\r\n                submitBtnClick: function () {\r\n                    $(\"#");

            Write(clearSyncChangesSourceForDelId);

WriteLiteral("\").off('submit');\r\n                    $(\"#");

            Write(clearSyncChangesSourceForDelId);

WriteLiteral("\").submit();\r\n                }\r\n            });\r\n        }\r\n    });\r\n</script>");

        }
    }
}
#pragma warning restore 1591

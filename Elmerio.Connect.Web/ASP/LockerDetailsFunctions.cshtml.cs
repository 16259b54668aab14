#pragma warning disable 1591

namespace ASP
{
    using System.Web.Mvc;
    using System.Web.Mvc.Html;
    using ZenmeDor.Web;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Areas/Extensibility/Views/Locker/LockerDetailsFunctions.cshtml")]
    public class _Areas_Extensibility_Views_Locker_LockerDetailsFunctions_cshtml : System.Web.Mvc.WebViewPage<Elmerio.Connect.Web.LockerDetailsFunctionsViewInformation>
    {
        public _Areas_Extensibility_Views_Locker_LockerDetailsFunctions_cshtml()
        {
        }
        public override void Execute()
        {
            
            
            #line 2 "..\..\Areas\Extensibility\Views\Locker\LockerDetailsFunctions.cshtml"
  
    // Data retrieval
    string editLockerIconUrl = Url.WebIcon("wrench.png");

    // Uri generation
    string editLockerUri = Url.Action("EditLocker", "Locker", new { id = Model.LockerId });

    // Element Id generation
    string editLockerBtnId = "EditLockerButtonId" + Model.LockerId;


            
            #line default
            #line hidden
            WriteLiteral("<div class=\"LockerDetailsFunctionsMenuIcon\">\r\n    <a href=\"");
            
            
            #line 17 "..\..\Areas\Extensibility\Views\Locker\LockerDetailsFunctions.cshtml"
        Write(editLockerUri);
            
            #line default
            #line hidden
            WriteLiteral("\" title=\"");
            
            
            #line 17 "..\..\Areas\Extensibility\Views\Locker\LockerDetailsFunctions.cshtml"
                                                Write(Elmerio.Connect.Web.LockerResources.EditLockerBtnText);
            
            #line default
            #line hidden
            WriteLiteral("\" alt=\"");
            
            
            #line 17 "..\..\Areas\Extensibility\Views\Locker\LockerDetailsFunctions.cshtml"
                                                                                                  Write(Elmerio.Connect.Web.LockerResources.EditLockerBtnText);
            
            #line default
            #line hidden
            WriteLiteral("\">");
            
            
            #line 17 "..\..\Areas\Extensibility\Views\Locker\LockerDetailsFunctions.cshtml"
                                                                                                                                                               Write(Html.Raw(string.Format("<img alt=\"{0}\" title=\"{0}\" alt=\"{0}\" src=\"{1}\" id=\"{2}\"/> {0}", Elmerio.Connect.Web.LockerResources.EditLockerBtnText, editLockerIconUrl, editLockerBtnId)));
            
            #line default
            #line hidden
            WriteLiteral("</a>\r\n</div>\r\n<div class=\"LockerDetailsFunctionsMenuIcon\">\r\n");
            
            
            #line 19 "..\..\Areas\Extensibility\Views\Locker\LockerDetailsFunctions.cshtml"
 using (Html.BeginForm("Delete", "Locker", new { id = Model.LockerId }, FormMethod.Post, new { @class = "IconForm", @id = "DeleteFormId_" + Model.LockerId }))

{

    // Data retrieval  
    var deleteIconUrl = Url.WebIcon("delete.png");

            
            #line default
            #line hidden
            WriteLiteral("        <input type=\"image\" src=\"");
            
            
            #line 26 "..\..\Areas\Extensibility\Views\Locker\LockerDetailsFunctions.cshtml"
                         Write(deleteIconUrl);
            
            #line default
            #line hidden
            WriteLiteral("\" alt=\"");
            
            
            #line 26 "..\..\Areas\Extensibility\Views\Locker\LockerDetailsFunctions.cshtml"
                                            Write(Elmerio.Connect.Web.LockerResources.IndexDeleteTheLockerAltText);
            
            #line default
            #line hidden
            WriteLiteral("\" title=\"");
            
            
            #line 26 "..\..\Areas\Extensibility\Views\Locker\LockerDetailsFunctions.cshtml"
                                                                                                               Write(Elmerio.Connect.Web.LockerResources.IndexDeleteTheLockerAltText);
            
            #line default
            #line hidden
            WriteLiteral("\" id=\"");
            
            
            #line 26 "..\..\Areas\Extensibility\Views\Locker\LockerDetailsFunctions.cshtml"
                                                                                                                                            Write("LockerDetailsFunctionsDeleteButton");
            
            #line default
            #line hidden
            WriteLiteral("\"/>\r\n");
            WriteLiteral("        <input type=\"submit\" value=\"");
            
            
            #line 28 "..\..\Areas\Extensibility\Views\Locker\LockerDetailsFunctions.cshtml"
                             Write(Elmerio.Connect.Web.LockerResources.DeleteTheLockerButtonText);
            
            #line default
            #line hidden
            WriteLiteral("\" title=\"");
            
            
            #line 28 "..\..\Areas\Extensibility\Views\Locker\LockerDetailsFunctions.cshtml"
                                                                                                         Write(Elmerio.Connect.Web.LockerResources.IndexDeleteTheLockerAltText);
            
            #line default
            #line hidden
            WriteLiteral("\" id=\"");
            
            
            #line 28 "..\..\Areas\Extensibility\Views\Locker\LockerDetailsFunctions.cshtml"
                                                                                                                                                      Write("LockerDetailsFunctionsDeleteTextButton");
            
            #line default
            #line hidden
            WriteLiteral("\" class=\"SubmitImageText\"/>\r\n");
            
            
            #line 29 "..\..\Areas\Extensibility\Views\Locker\LockerDetailsFunctions.cshtml"
}

            
            #line default
            #line hidden
            WriteLiteral("</div>\r\n<div class=\"LockerDetailsFunctionsMenuIcon\">\r\n");
            
            
            #line 31 "..\..\Areas\Extensibility\Views\Locker\LockerDetailsFunctions.cshtml"
 using (Html.BeginForm("Baseline", "Locker", new { id = Model.LockerId }, FormMethod.Post, new { @class = "IconForm" }))
{

    // Data retrieval
    var baselineSyncIconUrl = Url.WebIcon("arrow_right.png");

            
            #line default
            #line hidden
            WriteLiteral("        <input type=\"image\" src=\"");
            
            
            #line 36 "..\..\Areas\Extensibility\Views\Locker\LockerDetailsFunctions.cshtml"
                         Write(baselineSyncIconUrl);
            
            #line default
            #line hidden
            WriteLiteral("\" alt=\"");
            
            
            #line 36 "..\..\Areas\Extensibility\Views\Locker\LockerDetailsFunctions.cshtml"
                                            Write(Elmerio.Connect.Web.LockerResources.BaselineSyncLockerButtonAltText);
            
            #line default
            #line hidden
            WriteLiteral("\" title=\"");
            
            
            #line 36 "..\..\Areas\Extensibility\Views\Locker\LockerDetailsFunctions.cshtml"
                                                                                                                     Write(Elmerio.Connect.Web.LockerResources.BaselineSyncLockerButtonAltText);
            
            #line default
            #line hidden
            WriteLiteral("\" />\r\n");
            WriteLiteral("        <input type=\"submit\" value=\"");
            
            
            #line 38 "..\..\Areas\Extensibility\Views\Locker\LockerDetailsFunctions.cshtml"
                             Write(Elmerio.Connect.Web.LockerResources.BaselineSyncLockerButtonText);
            
            #line default
            #line hidden
            WriteLiteral("\" class=\"SubmitImageText\" alt=\"");
            
            
            #line 38 "..\..\Areas\Extensibility\Views\Locker\LockerDetailsFunctions.cshtml"
                                                                                                               Write(Elmerio.Connect.Web.LockerResources.BaselineSyncLockerButtonAltText);
            
            #line default
            #line hidden
            WriteLiteral("\" title=\"");
            
            
            #line 38 "..\..\Areas\Extensibility\Views\Locker\LockerDetailsFunctions.cshtml"
                                                                                                                                                      Write(Elmerio.Connect.Web.LockerResources.BaselineSyncLockerButtonAltText);
            
            #line default
            #line hidden
            WriteLiteral("\" />\r\n");
            
            
            #line 39 "..\..\Areas\Extensibility\Views\Locker\LockerDetailsFunctions.cshtml"
}

            
            #line default
            #line hidden
            WriteLiteral("</div>\r\n<div class=\"LockerDetailsFunctionsMenuIcon\">\r\n");
            
            
            #line 41 "..\..\Areas\Extensibility\Views\Locker\LockerDetailsFunctions.cshtml"
 using (Html.BeginForm("ClearLockerEntities", "Locker", new { LockerId = Model.LockerId }, FormMethod.Post, new { @class = "IconForm", @id = "ClearFormId" + Model.LockerId }))

{

    // Data retrieval
    var clearIconUrl = Url.WebIcon("database_delete.png");

            
            #line default
            #line hidden
            WriteLiteral("        <input type=\"image\" src=\"");
            
            
            #line 46 "..\..\Areas\Extensibility\Views\Locker\LockerDetailsFunctions.cshtml"
                         Write(clearIconUrl);
            
            #line default
            #line hidden
            WriteLiteral("\" alt=\"");
            
            
            #line 46 "..\..\Areas\Extensibility\Views\Locker\LockerDetailsFunctions.cshtml"
                                            Write(Elmerio.Connect.Web.LockerResources.ClearTheLockerButtonAltText);
            
            #line default
            #line hidden
            WriteLiteral("\" title=\"");
            
            
            #line 46 "..\..\Areas\Extensibility\Views\Locker\LockerDetailsFunctions.cshtml"
                                                                                                             Write(Elmerio.Connect.Web.LockerResources.ClearTheLockerButtonAltText);
            
            #line default
            #line hidden
            WriteLiteral("\" id=\"");
            
            
            #line 46 "..\..\Areas\Extensibility\Views\Locker\LockerDetailsFunctions.cshtml"
                                                                                                                                          Write("LockerDetailsFunctionsClearButton");
            
            #line default
            #line hidden
            WriteLiteral("\"/>\r\n");
            WriteLiteral("        <input type=\"submit\" value=\"");
            
            
            #line 48 "..\..\Areas\Extensibility\Views\Locker\LockerDetailsFunctions.cshtml"
                             Write(Elmerio.Connect.Web.LockerResources.ClearTheLockerButtonText);
            
            #line default
            #line hidden
            WriteLiteral("\" title=\"");
            
            
            #line 48 "..\..\Areas\Extensibility\Views\Locker\LockerDetailsFunctions.cshtml"
                                                                                                       Write(Elmerio.Connect.Web.LockerResources.ClearTheLockerButtonAltText);
            
            #line default
            #line hidden
            WriteLiteral("\" id=\"");
            
            
            #line 48 "..\..\Areas\Extensibility\Views\Locker\LockerDetailsFunctions.cshtml"
                                                                                                                                                      Write("LockerDetailsFunctionsClearTextButton");
            
            #line default
            #line hidden
            WriteLiteral("\" class=\"SubmitImageText\"/>\r\n");
            
            
            #line 49 "..\..\Areas\Extensibility\Views\Locker\LockerDetailsFunctions.cshtml"
}

            
            #line default
            #line hidden
            WriteLiteral("</div>\r\n<script type=\"text/javascript\">\r\n    $(function () {\r\n        $(\'.scripton" +
"ly\').show();\r\n\r\n        // delete the locker button - Block form submit. and t" +
"hen do the submit after confirmation dialog.\r\n        $(\"#");
            
            
            #line 55 "..\..\Areas\Extensibility\Views\Locker\LockerDetailsFunctions.cshtml"
            Write(string.Concat("DeleteFormId_", Model.LockerId));
            
            #line default
            #line hidden
            WriteLiteral("\").on(\'submit\', function (e) {\r\n            e.preventDefault();\r\n        });\r\n      " +
"  var deleteBtns = [\"#");
            
            
            #line 58 "..\..\Areas\Extensibility\Views\Locker\LockerDetailsFunctions.cshtml"
                      Write("LockerDetailsFunctionsDeleteButton");
            
            #line default
            #line hidden
            WriteLiteral("\", \"#");
            
            
            #line 58 "..\..\Areas\Extensibility\Views\Locker\LockerDetailsFunctions.cshtml"
                                                                                  Write("LockerDetailsFunctionsDeleteTextButton");
            
            #line default
            #line hidden
            WriteLiteral("\"];\r\n        for (var j = 0; j < deleteBtns.length; j++) {\r\n            $(deleteBt" +
"ns[j]).jQueryUiDialogGenerator({\r\n                messageHtmlCodeStr: \'<div>");
            
            
            #line 61 "..\..\Areas\Extensibility\Views\Locker\LockerDetailsFunctions.cshtml"
                                   Write(Elmerio.Connect.Web.LockerResources.DeleteLockerWarningText);
            
            #line default
            #line hidden
            WriteLiteral("</div><br /><div>");
            
            
            #line 61 "..\..\Areas\Extensibility\Views\Locker\LockerDetailsFunctions.cshtml"
                                                                                                   Write(Elmerio.Connect.Web.LockerResources.DeleteLockerWillClearWarningText);
            
            #line default
            #line hidden
            WriteLiteral(" ");
            
            
            #line 61 "..\..\Areas\Extensibility\Views\Locker\LockerDetailsFunctions.cshtml"
                                                                                                                                                     Write(Elmerio.Connect.Web.PlusResources.ThisCannotBeUndoneText);
            
            #line default
            #line hidden
            WriteLiteral("</div><br />\',\r\n                boundElementName: \"Function\", // name attribu" +
"te of the bound element\r\n                btnSourceType: sourceTypeEnumFunc" +
"().submitBtnSelfDefine,\r\n                submitBtnClick: function () {\r\n      " +
"              $(\"#");
            
            
            #line 65 "..\..\Areas\Extensibility\Views\Locker\LockerDetailsFunctions.cshtml"
                              Write(string.Concat("DeleteFormId_", Model.LockerId));
            
            #line default
            #line hidden
            WriteLiteral("\").off(\'submit\');\r\n                    $(\"#");
            
            
            #line 66 "..\..\Areas\Extensibility\Views\Locker\LockerDetailsFunctions.cshtml"
                              Write(string.Concat("DeleteFormId_", Model.LockerId));
            
            #line default
            #line hidden
            WriteLiteral("\").submit();\r\n                }\r\n            });\r\n        }\r\n        // cl" +
"ear the locker button - Block form submit. and then do the submit after confi" +
"rmation dialog.\r\n        $(\"#");
            
            
            #line 70 "..\..\Areas\Extensibility\Views\Locker\LockerDetailsFunctions.cshtml"
            Write(string.Concat("ClearFormId", Model.LockerId));
            
            #line default
            #line hidden
            WriteLiteral("\").on(\'submit\', function (e) {\r\n            e.preventDefault();\r\n        });\r\n      " +
"  var clearBtns = [\"#");
            
            
            #line 73 "..\..\Areas\Extensibility\Views\Locker\LockerDetailsFunctions.cshtml"
                    Write("LockerDetailsFunctionsClearButton");
            
            #line default
            #line hidden
            WriteLiteral("\", \"#");
            
            
            #line 73 "..\..\Areas\Extensibility\Views\Locker\LockerDetailsFunctions.cshtml"
                                                                                Write("LockerDetailsFunctionsClearTextButton");
            
            #line default
            #line hidden
            WriteLiteral("\"];\r\n        for (var j = 0; j < deleteBtns.length; j++) {\r\n            $(clearBt" +
"ns[j]).jQueryUiDialogGenerator({\r\n                messageHtmlCodeStr: \'<div>");
            
            
            #line 76 "..\..\Areas\Extensibility\Views\Locker\LockerDetailsFunctions.cshtml"
                                  Write(Elmerio.Connect.Web.LockerResources.ClearLockerWarningText);
            
            #line default
            #line hidden
            WriteLiteral("</div><br /><div>");
            
            
            #line 76 "..\..\Areas\Extensibility\Views\Locker\LockerDetailsFunctions.cshtml"
                                                                                                  Write(Elmerio.Connect.Web.PlusResources.ThisCannotBeUndoneText);
            
            #line default
            #line hidden
            WriteLiteral("</div><br />\',\r\n                boundElementName: \"Function\", // name attribu" +
"te of the bound element\r\n                btnSourceType: sourceTypeEnumFunc" +
"().submitBtnSelfDefine,\r\n                submitBtnClick: function () {\r\n      " +
"              $(\"#");
            
            
            #line 80 "..\..\Areas\Extensibility\Views\Locker\LockerDetailsFunctions.cshtml"
                              Write(string.Concat("ClearFormId", Model.LockerId));
            
            #line default
            #line hidden
            WriteLiteral("\").off(\'submit\');\r\n                    $(\"#");
            
            
            #line 81 "..\..\Areas\Extensibility\Views\Locker\LockerDetailsFunctions.cshtml"
                              Write(string.Concat("ClearFormId", Model.LockerId));
            
            #line default
            #line hidden
            WriteLiteral("\").submit();\r\n                }\r\n            });\r\n        }\r\n    });\r\n</scri" +
"pt>");
        }
    }
}

#pragma warning restore 1591

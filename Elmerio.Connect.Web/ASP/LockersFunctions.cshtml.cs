namespace ASP
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.Dynamic;
    using Elmerio.Connect;
    using Elmerio.Connect.Configuration;
    using Elmerio.Connect.Entity;
    using ZenmeDor;
    using ZenmeDor.Exception;
    using ZenmeDor.Web;
    using System.Web.Mvc;
    using System.Web.Mvc.Html;
    using System.Web.Routing;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.WebPages;
    using System.Web;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Areas/Extensibility/Views/Locker/LockersFunctions.cshtml")]
    public class _Areas_Extensibility_Views_Locker_LockersFunctions_cshtml : System.Web.Mvc.WebViewPage<Elmerio.Connect.Web.LockersFunctionsViewInformation>
    {
        #line hidden
        public _Areas_Extensibility_Views_Locker_LockersFunctions_cshtml()
        {
        }
        public override void Execute()
        {
WriteLiteral("\r\n");


  
    string lockerAddIconUrl = Url.WebIcon("add.png");
    string lockerAddUrl = Url.Action("AddLocker", "Locker");
    string lockerAddBtnHtmlCodeStr = string.Format("<img alt=\"{0}\" title=\"{0}\" alt=\"{0}\" src=\"{1}\" id=\"AddLockerButton\"/> {0}", Elmerio.Connect.Web.LockerResources.AddLockerBtnText, lockerAddIconUrl);
    string lockersFunctionPostUrl = Url.Action("LockerIndexOperations", "Locker");
    string lockerFunctionsDeleteLockerIcon = Url.WebIcon("delete.png");
    string lockerFunctionsClearLockerIcon = Url.WebIcon("database_delete.png");
    string lockerFunctionsBaselineSyncLockerIcon = Url.WebIcon("arrow_right.png");

WriteLiteral("<div class=\"functionsMenuIcon\">\r\n    <a href=\"");

Write(lockerAddUrl);

WriteLiteral("\" title=\"");

Write(Elmerio.Connect.Web.LockerResources.AddLockerBtnText);

WriteLiteral("\" alt=\"");

Write(Elmerio.Connect.Web.LockerResources.AddLockerBtnText);

WriteLiteral("\">");

Write(Html.Raw(lockerAddBtnHtmlCodeStr));

WriteLiteral("</a>\r\n</div>\r\n<div>\r\n");


    using (Html.BeginForm("LockerIndexOperations", 
                    "Locker", 
                    FormMethod.Post, 
                    new { @class = "functionsMenuForm", id = "LockerFunctionsForm", style = "margin-left:-15px;" }))
    {

WriteLiteral("        <div class=\"scriptonly\" id=\"");

Write("LockerFunctions");

WriteLiteral("\">\r\n            <div>\r\n                <div class=\"LockerFunctionsMenuIcon\">\r\n           " +
"         <input type=\"submit\" value=\"Delete\" name=\"function\" id=\"");

Write("LockerFunctionsDeleteButton");

WriteLiteral("\" style=\"background: url(\'");

Write(lockerFunctionsDeleteLockerIcon);

WriteLiteral("\') no-repeat;\"\r\n                           class=\"SubmitImageButton LockersFun" +
"ctionsImageButton\" title=\"");

Write(Elmerio.Connect.Web.LockerResources.IndexDeleteLockersAltText);

WriteLiteral("\"/>\r\n                    <input type=\"submit\" value=\"Delete\" name=\"Function\" id" +
"=\"");

Write("LockerFunctionsDeleteTextButton");

WriteLiteral("\" class=\"SubmitImageText LockersFunctionsTextButton\" alt=\"");

Write(Elmerio.Connect.Web.LockerResources.IndexDeleteLockersAltText);

WriteLiteral("\"\r\n                           title=\"");

Write(Elmerio.Connect.Web.LockerResources.IndexDeleteLockersAltText);

WriteLiteral("\"/>\r\n                </div>\r\n                <div class=\"LockerFunctionsMenuIcon\"" +
">\r\n                    <input type=\"submit\" value=\"Clear\" name=\"function\" id=\"");

Write("LockerFunctionsClearButton");

WriteLiteral("\" style=\"background: url(\'");

Write(lockerFunctionsClearLockerIcon);

WriteLiteral("\') no-repeat;\"\r\n                           class=\"SubmitImageButton LockersFun" +
"ctionsImageButton\" title=\"");

Write(Elmerio.Connect.Web.LockerResources.IndexClearLockersAltText);

WriteLiteral("\"/>\r\n                    <input type=\"submit\" value=\"Clear\" name=\"Function\" id=" +
"\"");

Write("LockerFunctionsClearTextButton");

WriteLiteral("\" class=\"SubmitImageText LockersFunctionsTextButton\" alt=\"");

Write(Elmerio.Connect.Web.LockerResources.IndexClearLockersAltText);

WriteLiteral("\"\r\n                           title=\"");

Write(Elmerio.Connect.Web.LockerResources.IndexClearLockersAltText);

WriteLiteral("\"/>\r\n                </div>\r\n                <div class=\"LockerFunctionsMenuIcon\"" +
">\r\n                    <input type=\"submit\" value=\"Baseline\" name=\"function\" id=\"");

Write("LockerFunctionsBaselineSyncLockersButton");

WriteLiteral("\" style=\"background: url(\'");

Write(lockerFunctionsBaselineSyncLockerIcon);

WriteLiteral("\') no-repeat;\"\r\n                           class=\"SubmitImageButton LockersFun" +
"ctionsImageButton\" title=\"");

Write(Elmerio.Connect.Web.LockerResources.IndexBaselineSyncLockersAltText);

WriteLiteral("\"/>\r\n                    <input type=\"submit\" value=\"Baseline\" name=\"Function\" " +
"id=\"");

Write("LockerFunctionsBaselineSyncLockersTextButton");

WriteLiteral("\" class=\"SubmitImageText LockersFunctionsTextButton\" alt=\"");

Write(Elmerio.Connect.Web.LockerResources.IndexBaselineSyncLockersAltText);

WriteLiteral("\"\r\n                           title=\"");

Write(Elmerio.Connect.Web.LockerResources.IndexBaselineSyncLockersAltText);

WriteLiteral("\"/>\r\n                </div>\r\n            </div>\r\n        </div>\r\n");


    }

WriteLiteral("</div>\r\n<script type=\"text/javascript\">\r\n    $(function () {\r\n        $(\'.scri" +
"ptonly\').show();\r\n\r\n        // functionsMenuForm submit\r\n        function postLoc" +
"kerFunctions(functionValue) {\r\n            // get all values of ticked checkbox o" +
"f lockers into  lockersArr\r\n            var lockersArr = new Array();\r\n          " +
"  var maxIndex = 0;\r\n            $(\".LockerSelections\").each(function () {\r\n      " +
"          if ($(this).prop(\"checked\")) {\r\n                    lockersArr[maxIndex" +
"] = $(this).val();\r\n                    maxIndex++;\r\n                }\r\n            " +
"});\r\n            var postData = { \'lockers\': lockersArr, \'function\': functionValue " +
"};\r\n            $.ajaxSettings.traditional = true;\r\n            $.ajax({\r\n      " +
"          type: \"POST\",\r\n                url: \"");

Write(lockersFunctionPostUrl);

WriteLiteral("\",\r\n                data: postData,\r\n                success: function () {\r\n " +
"                   if (\'");

Write(TempData["lockerFunctionDestination"]);

WriteLiteral("\' == \"/\") {\r\n                        location.href = \"/\";\r\n                   " +
" } else {\r\n                        location.reload(true);\r\n                    }" +
"\r\n                }\r\n            });\r\n        }\r\n        // Block form submit.\r" +
"\n        $(\".functionsMenuForm\").on(\'submit\', function (e) {\r\n            e.preven" +
"tDefault();\r\n        });\r\n        // register click event to all the buttons wh" +
"ich has no id attribute. \"Delete\" or \"Clear\" has \"id\" attribute.\r\n        $(\".L" +
"ockersFunctionsImageButton\").each(function () {\r\n            if ($(this).filter(" +
"\"[id]\").length <= 0) {\r\n                $(this).on(\"click\", function () {\r\n       " +
"             postLockerFunctions($(this).val());\r\n                });\r\n           " +
" }\r\n        });\r\n        $(\".LockersFunctionsTextButton\").each(function () {\r\n  " +
"          if ($(this).filter(\"[id]\").length <= 0) {\r\n                $(this).on(" +
"\"click\", function () {\r\n                    postLockerFunctions($(this).val().rep" +
"lace(/\\s+/g, \'\'));  // replace the space to \'\' means get rid of space\r\n                " +
"});\r\n            }\r\n        });\r\n        // register click event to all the butt" +
"ons which has id attribute. \"Delete\" or \"Clear\" has \"id\" attribute.\r\n        //" +
" Register \"Delete\" click event.\r\n        var deleteBtns = [\"#");

Write("LockerFunctionsDeleteButton");

WriteLiteral("\", \"#");

Write("LockerFunctionsDeleteTextButton");

WriteLiteral("\"];\r\n        for (var j = 0; j < deleteBtns.length; j++) {\r\n            $(deleteB" +
"tns[j]).jQueryUiDialogGenerator({\r\n                messageHtmlCodeStr: \'<div>");

Write(Elmerio.Connect.Web.LockerResources.DeleteLockersWarningText);

WriteLiteral("</div><br /><div>");

Write(Elmerio.Connect.Web.LockerResources.DeleteLockerWillClearWarningText);

WriteLiteral(" ");

Write(Elmerio.Connect.Web.PlusResources.ThisCannotBeUndoneText);

WriteLiteral("</div><br />\',\r\n                boundElementName: \"Function\", // name attribute of the " +
"bound element\r\n                btnSourceType: sourceTypeEnumFunc().submitBtnSelfD" +
"efine,\r\n                submitBtnClick: function () {\r\n                    postLock" +
"erFunctions($(deleteBtns[0]).val());\r\n                }\r\n            });\r\n       " +
" }\r\n        // Register \"Clear\" click event.\r\n        var clearBtns = [\"#");

Write("LockerFunctionsClearButton");

WriteLiteral("\", \"#");

Write("LockerFunctionsClearTextButton");

WriteLiteral("\"];\r\n        for (var j = 0; j < clearBtns.length; j++) {\r\n            $(clearBt" +
"ns[j]).jQueryUiDialogGenerator({\r\n                messageHtmlCodeStr: \'<div>");

Write(Elmerio.Connect.Web.LockerResources.ClearLockersWarningText);

WriteLiteral("</div><br /><div>");

Write(Elmerio.Connect.Web.PlusResources.ThisCannotBeUndoneText);

WriteLiteral("</div><br />\',\r\n                boundElementName: \"Function\", // name attribute of the " +
"bound element\r\n                btnSourceType: sourceTypeEnumFunc().submitBtnSelfD" +
"efine,\r\n                submitBtnClick: function () {\r\n                    postLock" +
"erFunctions($(clearBtns[0]).val());\r\n                }\r\n            });\r\n        }" +
"\r\n        // Register \"BaselineSync\" click event.\r\n        var baselineSyncBtns " +
"= [\"#");

Write("LockerFunctionsBaselineSyncLockersButton");

WriteLiteral("\", \"#");

Write("LockerFunctionsBaselineSyncLockersTextButton");

WriteLiteral("\"];\r\n        for (var j = 0; j < baselineSyncBtns.length; j++) {\r\n            $(" +
"baselineSyncBtns[j]).on(\"click\", function() {\r\n                postLockerFunctions" +
"($(baselineSyncBtns[0]).val());\r\n            });\r\n        }\r\n    });\r\n</script>");

        }
    }
}
#pragma warning restore 1591

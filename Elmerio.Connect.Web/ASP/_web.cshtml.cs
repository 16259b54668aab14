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
    using ZenmeDor.Web.SiteMap;
    using System.Web.WebPages;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Areas/Extensibility/Views/Link/DeleteJoins.cshtml")]
    public class _Areas_Extensibility_Views_Link_DeleteJoins_cshtml : System.Web.Mvc.WebViewPage<Elmerio.Connect.Web.ManualJoinsViewInformation>
    {
        public _Areas_Extensibility_Views_Link_DeleteJoins_cshtml()
        {
        }
        public override void Execute()
        {
            
            #line 3 "..\..\Areas\Extensibility\Views\Link\DeleteJoins.cshtml"
            Html.RenderAction("PlusJs", "Plus");
            
            #line default
            #line hidden
            
            #line 5 "..\..\Areas\Extensibility\Views\Link\DeleteJoins.cshtml"
   
    var postDeleteJoinsUrl = @Url.Action("DeleteJoins", "Locker");
    var toLinkDetailsUrl = @Url.Action("LinkDetails", "Link", new { linkId = Model.ExtraInformation.ExtraInformationToLinkId().ToString() });
    var linkIdFlatStr = @Model.ExtraInformation.ExtraInformationToLinkId().ToString("N");
    var adapterIdFlatStr = @Model.LinkViewInformation.AdapterId.ToString("N");
    var lockerIdFlatStr = @Model.LinkViewInformation.LockerId.ToString("N");
    var tableId = lockerIdFlatStr + linkIdFlatStr;
    var connectedLockerEntityId = "Entities_" + tableId;
    var connectedAdapterEntityId = "Entities_" + adapterIdFlatStr;

    var deleteJoinsBtnId = "DeleteJoinsButton" + linkIdFlatStr;
    var backBtnId = "BackButton" + linkIdFlatStr;

            
            #line default
            #line hidden
            WriteLiteral("\r\n<div class=\"DeleteJoinsViewSection\">\r\n    <div class=\"DeleteJoinsViewSectionHea" +
"der\">\r\n        <h2 class=\"inlineHeader\">");
            
            #line 22 "..\..\Areas\Extensibility\Views\Link\DeleteJoins.cshtml"
                           Write(Elmerio.Connect.Web.LinkResources.DeleteJoinHeadingText);
            
            #line default
            #line hidden
            WriteLiteral("</h2>\r\n        <span class=\"DeleteJoinsSwitchButton\">\r\n            <span>\r\n       " +
"         ");
            
            #line 25 "..\..\Areas\Extensibility\Views\Link\DeleteJoins.cshtml"
           Write(Html.ActionLink(Model.FromAdapter ? Elmerio.Connect.Web.LinkResources.DeleteJoinFromLockerLinkText : Elmerio.Connect.Web.LinkResources.DeleteJoinFromAdapterLinkText, "DeleteJoins", new
                {
                   manualJoinsViewKey = Model.LinkViewInformation.Key
                   , manualJoinsFromAdapterView = !Model.FromAdapter
                   , lockerPageSize = Model.LockerDataTable.PageSize
                   , lockerPageNumber = Model.LockerDataTable.PageNumber
                   , lockerGroupCol = Model.LockerDataTable.GroupColumn
                   , lockerAscending = Model.LockerDataTable.Ascending
                   , adapterPageSize = Model.AdapterDataTable.PageSize
                   , adapterPageNumber = Model.AdapterDataTable.PageNumber
                   , adapterGroupCol = Model.AdapterDataTable.GroupColumn
                   , adapterAscending = Model.AdapterDataTable.Ascending
                }, new
                {
                   @class = "m-btn sm"
                }));
            
            #line default
            #line hidden
            WriteLiteral(@"
            </span>
        </span>
    </div>
</div>

<div>
");
            
            #line 45 "..\..\Areas\Extensibility\Views\Link\DeleteJoins.cshtml"
    if (!Model.FromAdapter)
    {
            
            #line default
            #line hidden
            
            #line 47 "..\..\Areas\Extensibility\Views\Link\DeleteJoins.cshtml"
   Html.RenderAction("SearchEntitiesPartialView", "Locker", new
   {
       partitionId = Model.LinkViewInformation.LockerId
       , searchContext = "connectedLockerEntities"
       , extraInformation = Model.ExtraInformation
       , parentViewName = Model.ParentViewName
       , parentViewController = "Link"
       , fromAdapter = false
   });

            
            #line default
            #line hidden
            
            #line 55 "..\..\Areas\Extensibility\Views\Link\DeleteJoins.cshtml"
    }
    else
    {
            
            #line default
            #line hidden
            
            #line 57 "..\..\Areas\Extensibility\Views\Link\DeleteJoins.cshtml"
   Html.RenderAction("SearchEntitiesPartialView", "Adapter", new
   {
       partitionId = Model.LinkViewInformation.AdapterId
       , searchContext = "connectedAdapterEntities"
       , extraInformation = Model.ExtraInformation
       , parentViewName = Model.ParentViewName
       , parentViewController = "Link"
       , fromAdapter = true
   });

            
            #line default
            #line hidden
            
            #line 65 "..\..\Areas\Extensibility\Views\Link\DeleteJoins.cshtml"
    }

            
            #line default
            #line hidden
            WriteLiteral(@"</div>

<div class=""row"">
    <table>
        <tr>
            <td>
                <button type=""button"" id=""");
            
            #line 72 "..\..\Areas\Extensibility\Views\Link\DeleteJoins.cshtml"
                        Write(backBtnId);
            
            #line default
            #line hidden
            WriteLiteral("\" class=\"m-btn\">");
            
            #line 72 "..\..\Areas\Extensibility\Views\Link\DeleteJoins.cshtml"
                                                       Write(Elmerio.Connect.Web.LinkResources.DeleteJoinsBackBtnText);
            
            #line default
            #line hidden
            WriteLiteral("</button>\r\n            </td>\r\n            <td>\r\n                <button typ" +
"e=\"button\" id=\"");
            
            #line 75 "..\..\Areas\Extensibility\Views\Link\DeleteJoins.cshtml"
                        Write(deleteJoinsBtnId);
            
            #line default
            #line hidden
            WriteLiteral("\" class=\"m-btn green\">");
            
            #line 75 "..\..\Areas\Extensibility\Views\Link\DeleteJoins.cshtml"
                                                           Write(Elmerio.Connect.Web.LinkResources.DeleteJoinsDeleteBtnText);
            
            #line default
            #line hidden
            WriteLiteral("</button>\r\n            </td>\r\n        </tr>\r\n    </table>\r\n</div>\r\n\r\n<div>\r\n");
            
            #line 81 "..\..\Areas\Extensibility\Views\Link\DeleteJoins.cshtml"
    Html.RenderAction("DataTableLegend", "Adapter", new
    {
        message = string.Empty
    });

            
            #line default
            #line hidden
            WriteLiteral(@"</div>

<script type=""text/javascript"">
    $(function () {
        function postDeleteJoins(target) {
            var selectedLockerEntityIds = SelectedEntityIds(entityTypeEnum.deleteJoinsLockerEntity.toString(), $('#");
            
            #line 91 "..\..\Areas\Extensibility\Views\Link\DeleteJoins.cshtml"
                                                                                                 Write(connectedLockerEntityId);
            
            #line default
            #line hidden
            WriteLiteral("\'));\r\n            var selectedAdapterEntityIds = SelectedEntityIds(entityTypeEn" +
"um.deleteJoinsAdapterEntity.toString(), $(\'#");
            
            #line 92 "..\..\Areas\Extensibility\Views\Link\DeleteJoins.cshtml"
                                                                                                      Write(connectedAdapterEntityId);
            
            #line default
            #line hidden
            WriteLiteral("\'));\r\n");
            
            #line 93 "..\..\Areas\Extensibility\Views\Link\DeleteJoins.cshtml"
            if (Model.FromAdapter)
            {
            
            #line default
            #line hidden
            WriteLiteral("                ");
            WriteLiteral("\r\n                    var postDeleteJoinsData = { \'linkId\': \'");
            
            #line 95 "..\..\Areas\Extensibility\Views\Link\DeleteJoins.cshtml"
                                                      Write(Model.ExtraInformation.ExtraInformationToLinkId().ToString());
            
            #line default
            #line hidden
            WriteLiteral("\', \'entityIds\': selectedAdapterEntityIds, \'partitionId\': \'");
            
            #line 95 "..\..\Areas\Extensibility\Views\Link\DeleteJoins.cshtml"
                                                                                                                                                        Write(Model.LinkViewInformation.AdapterId.ToString());
            
            #line default
            #line hidden
            WriteLiteral("\', \'isAdapterEntities\': true };\r\n                ");
            WriteLiteral("\r\n");
            
            #line 97 "..\..\Areas\Extensibility\Views\Link\DeleteJoins.cshtml"
            }
            else
            {
            
            #line default
            #line hidden
            WriteLiteral("                ");
            WriteLiteral("\r\n                    var postDeleteJoinsData = { \'linkId\': \'");
            
            #line 100 "..\..\Areas\Extensibility\Views\Link\DeleteJoins.cshtml"
                                                      Write(Model.ExtraInformation.ExtraInformationToLinkId().ToString());
            
            #line default
            #line hidden
            WriteLiteral("\', \'entityIds\': selectedLockerEntityIds, \'partitionId\': \'");
            
            #line 100 "..\..\Areas\Extensibility\Views\Link\DeleteJoins.cshtml"
                                                                                                                                                        Write(Model.LinkViewInformation.LockerId.ToString());
            
            #line default
            #line hidden
            WriteLiteral("\', \'isAdapterEntities\': false };\r\n                ");
            WriteLiteral("\r\n");
            
            #line 102 "..\..\Areas\Extensibility\Views\Link\DeleteJoins.cshtml"
            }

            
            #line default
            #line hidden
            WriteLiteral(@"            $.ajaxSettings.traditional = true;
            $.ajax({
                type: ""POST"",
                url: """);
            
            #line 105 "..\..\Areas\Extensibility\Views\Link\DeleteJoins.cshtml"
                 Write(postDeleteJoinsUrl);
            
            #line default
            #line hidden
            WriteLiteral(@""",
                data: postDeleteJoinsData,
                success: function () {
                    location.reload(true);
                }
            });
        }
        var deleteJoinsBtns = [""#");
            
            #line 112 "..\..\Areas\Extensibility\Views\Link\DeleteJoins.cshtml"
                            Write(deleteJoinsBtnId);
            
            #line default
            #line hidden
            WriteLiteral(@"""];
        for (var j = 0; j < deleteJoinsBtns.length; j++) {
            $(deleteJoinsBtns[j]).jQueryUiDialogGenerator({
                messageHtmlCodeStr: '<div>");
            
            #line 114 "..\..\Areas\Extensibility\Views\Link\DeleteJoins.cshtml"
                                 Write(Elmerio.Connect.Web.LinkResources.DeleteLinkJoinsWarningText);
            
            #line default
            #line hidden
            WriteLiteral("</div><br />\',\r\n                boundElementName: \"Function\", // name attribute o" +
"f the bound element\r\n                btnSourceType: sourceTypeEnumFunc().submit" +
"BtnSelfDefine,\r\n                submitBtnClick: function () {\r\n                   " +
" var selectedLockerEntityIds = SelectedEntityIds(entityTypeEnum.deleteJoinsLocke" +
"rEntity.toString(), $(\'#");
            
            #line 120 "..\..\Areas\Extensibility\Views\Link\DeleteJoins.cshtml"
                                                                                                       Write(connectedLockerEntityId);
            
            #line default
            #line hidden
            WriteLiteral("\'));\r\n                    var selectedAdapterEntityIds = SelectedEntityIds(e" +
"ntityTypeEnum.deleteJoinsAdapterEntity.toString(), $(\'#");
            
            #line 121 "..\..\Areas\Extensibility\Views\Link\DeleteJoins.cshtml"
                                                                                                        Write(connectedAdapterEntityId);
            
            #line default
            #line hidden
            WriteLiteral("\'));\r\n                    postDeleteJoins(deleteJoinsBtns[0]);\r\n                " +
"}\r\n            });\r\n        }\r\n\r\n        $(\'#");
            
            #line 127 "..\..\Areas\Extensibility\Views\Link\DeleteJoins.cshtml"
          Write(backBtnId);
            
            #line default
            #line hidden
            WriteLiteral("\').on(\'click\', function () {\r\n            function getLinkDetails(target) {\r\n " +
"               $.ajaxSettings.traditional = true;\r\n                $.ajax({" +
"\r\n                    type: \"GET\",\r\n                    success: function " +
"() {\r\n                        window.location = \'");
            
            #line 133 "..\..\Areas\Extensibility\Views\Link\DeleteJoins.cshtml"
                                       Write(toLinkDetailsUrl);
            
            #line default
            #line hidden
            WriteLiteral("\';\r\n                    }\r\n                });\r\n            }\r\n            get" +
"LinkDetails($(this));\r\n        });\r\n    });\r\n</script>");
        }
    }
}
#pragma warning restore 1591

namespace ASP
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel.DataAnnotations;
    using System.Diagnostics.CodeAnalysis;
    using System.Diagnostics.Contracts;
    using System.Dynamic;
    using System.IO.Compression;
    using System.Runtime.CompilerServices;
    using System.Security.Principal;
    using System.Web;
    using System.Web.Helpers;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.Routing;
    using System.Web.UI;
    using System.Web.WebPages;
    using Elmerio.Connect.Web;
    using Elmerio.Connect.Web.Areas.Extensibility.Controllers;
    using BoC.Web.Mvc.PrecompiledViews;
    
    #line 1 "..\..\Areas\Extensibility\Views\Link\AddManualJoins.cshtml"
using System.Web.Mvc.Ajax;

#line default
#line hidden
    using Elmerio.Connect.Web.Areas.Plus.Controllers;
    using ZenmeDor.Web;
    using Elmerio.Plus.Locker.Api.Shared;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Areas/Extensibility/Views/Link/AddManualJoins.cshtml")]
    public partial class _Areas_Extensibility_Views_Link_AddManualJoins_cshtml : System.Web.Mvc.WebViewPage<Elmerio.Connect.Web.ManualJoinsViewInformation>
    {
        public _Areas_Extensibility_Views_Link_AddManualJoins_cshtml()
        {
        }
        public override void Execute()
        {
WriteLiteral("\r\n");

            
            #line 3 "..\..\Areas\Extensibility\Views\Link\AddManualJoins.cshtml"
Html.RenderAction("PlusJs", "Plus");

            
            #line default
            #line hidden
            
            #line 4 "..\..\Areas\Extensibility\Views\Link\AddManualJoins.cshtml"
  
    var addManualJoinsLockerEntities = Url.Action("AddManualJoins", "Locker");
    var linkDetailsUrl = Url.Action("LinkDetails", "Link", new { linkId = Model.ExtraInformation.ExtraInformationToLinkId().ToString() });

    string tableId = Model.ExtraInformation.ExtraInformationToLinkId().ToString("N");
    string adapterPartitionId = Model.LinkViewInformation.AdapterId.ToString("N");
    var lockerPartitionId = Model.LinkViewInformation.LockerId.ToString("N");
    string connectedEntitiesId = lockerPartitionId + tableId;
    string lockerEntityTableId = "Entities_" + connectedEntitiesId;
    string adapterEntityTableId = "Entities_" + adapterPartitionId;
    string addManualJoinButtonId = "AddManualJoinButton" + tableId;
    string backButtonId = "BackButton" + tableId;

#line default
#line hidden
WriteLiteral("\r\n<h2>");

            
            #line 19 "..\..\Areas\Extensibility\Views\Link\AddManualJoins.cshtml"
 Write(LinkResources.AddManualJoinHeadingText);

            
            #line default
            #line hidden
WriteLiteral("</h2>\r\n\r\n<div>\r\n    <div>\r\n");

            
            #line 22 "..\..\Areas\Extensibility\Views\Link\AddManualJoins.cshtml"
Html.RenderAction("SearchEntitiesPartialView", "Locker",
                                                new
                                                {
                                                    partitionId = Model.LinkViewInformation.LockerId,
                                                    searchContext = "unconnectedLockerEntities",
                                                    extraInformation = Model.ExtraInformation,
                                                    parentViewName = Model.ParentViewName,
                                                    parentViewController = "Link"
                                                });

            
            #line default
            #line hidden
WriteLiteral("    </div>\r\n</div>\r\n<hr/>\r\n<div>\r\n");

            
            #line 32 "..\..\Areas\Extensibility\Views\Link\AddManualJoins.cshtml"
Html.RenderAction("SearchEntitiesPartialView", "Adapter",
                                                new
                                                {
                                                    partitionId = Model.LinkViewInformation.AdapterId,
                                                    searchContext = "unconnectedAdapterEntities",
                                                    extraInformation = Model.ExtraInformation,
                                                    parentViewName = Model.ParentViewName,
                                                    parentViewController = "Link"
                                                });

            
            #line default
            #line hidden
WriteLiteral("</div>\r\n\r\n<div class=\"row\">\r\n    <table>\r\n        <tr>\r\n            <td>\r\n                <button type=\"button\" id=\"");
            
            #line 42 "..\..\Areas\Extensibility\Views\Link\AddManualJoins.cshtml"
                                                   Write(backButtonId);

            
            #line default
            #line hidden
WriteLiteral("\" class=\"m-btn\">");

            
            #line 42 "..\..\Areas\Extensibility\Views\Link\AddManualJoins.cshtml"
                                                                             Write(LinkResources.AddManualJoinBackBtnText);

            
            #line default
            #line hidden
WriteLiteral("</button>\r\n            </td>\r\n            <td>\r\n                <button type=\"button\" id=\"");
            
            #line 45 "..\..\Areas\Extensibility\Views\Link\AddManualJoins.cshtml"
                                                   Write(addManualJoinButtonId);

            
            #line default
            #line hidden
WriteLiteral("\" class=\"m-btn green\">");

            
            #line 45 "..\..\Areas\Extensibility\Views\Link\AddManualJoins.cshtml"
                                                                                Write(LinkResources.AddManualJoinAddBtnText);

            
            #line default
            #line hidden
WriteLiteral("</button>\r\n            </td>\r\n        </tr>\r\n    </table>\r\n</div>\r\n\r\n<div>\r\n");

            
            #line 51 "..\..\Areas\Extensibility\Views\Link\AddManualJoins.cshtml"
Html.RenderAction("DataTableLegend", "Adapter", new { lockerId = string.Empty });

            
            #line default
            #line hidden
WriteLiteral("</div>\r\n\r\n<script type=\"text/javascript\">\r\n    $(function () {\r\n        $(\'#");
            
            #line 55 "..\..\Areas\Extensibility\Views\Link\AddManualJoins.cshtml"
        Write(addManualJoinButtonId);

            
            #line default
            #line hidden
WriteLiteral("\').on(\'click\', function () {\r\n            var selectedLockerEntityIds = SelectedEntit" +
"yIds(entityTypeEnum.addManualJoinsLockerEntity.toString(), $(\'#");
            
            #line 56 "..\..\Areas\Extensibility\Views\Link\AddManualJoins.cshtml"
                                                                                                                                                                            Write(lockerEntityTableId);

            
            #line default
            #line hidden
WriteLiteral(@"'));
            var selectedAdapterEntityIds = SelectedEntityIds(entityTypeEnum.addManualJoinsAdapterEntity.toString(), $('#");
            
            #line 57 "..\..\Areas\Extensibility\Views\Link\AddManualJoins.cshtml"
                                                                                                                                                                        Write(adapterEntityTableId);

            
            #line default
            #line hidden
WriteLiteral(@"'));
            function postAddManualJoins(target) {
                if (selectedAdapterEntityIds.length !== 1) {
                    selectedAdapterEntityIds[0] = '");
            
            #line 59 "..\..\Areas\Extensibility\Views\Link\AddManualJoins.cshtml"
                                              Write(Guid.Empty);

            
            #line default
            #line hidden
WriteLiteral("';\r\n                }\r\n                if (selectedLockerEntityIds.length !== 1) {" +
"\r\n                    selectedLockerEntityIds[0] = \'");
            
            #line 61 "..\..\Areas\Extensibility\Views\Link\AddManualJoins.cshtml"
                                              Write(Guid.Empty);

            
            #line default
            #line hidden
WriteLiteral("\';\r\n                }\r\n                var postAddManualJoinsData = { \'linkId\': \'" +
"");
            
            #line 63 "..\..\Areas\Extensibility\Views\Link\AddManualJoins.cshtml"
                                              Write(Model.ExtraInformation.ExtraInformationToLinkId().ToString());

            
            #line default
            #line hidden
WriteLiteral("\', \'adapterEntityId\': selectedAdapterEntityIds[0], \'adapterPartitionId\': \'");
            
            #line 63 "..\..\Areas\Extensibility\Views\Link\AddManualJoins.cshtml"
                                                                                                                 Write(Model.LinkViewInformation.AdapterId.ToString());

            
            #line default
            #line hidden
WriteLiteral("\', \'lockerEntityId\': selectedLockerEntityIds[0], \'lockerPartitionId\': \'");
            
            #line 63 "..\..\Areas\Extensibility\Views\Link\AddManualJoins.cshtml"
                                                                                                                                                                                                                          Write(Model.LinkViewInformation.LockerId.ToString());

            
            #line default
            #line hidden
WriteLiteral("\' };\r\n                $.ajaxSettings.traditional = true;\r\n                $.ajax(" +
"{\r\n                    type: \"POST\",\r\n                    url: \"");
            
            #line 66 "..\..\Areas\Extensibility\Views\Link\AddManualJoins.cshtml"
                     Write(addManualJoinsLockerEntities);

            
            #line default
            #line hidden
WriteLiteral("\",\r\n                    data: postAddManualJoinsData,\r\n                    succes" +
"s: function () {\r\n                        location.reload(true);\r\n                    }\r\n    " +
"            });\r\n            }\r\n            postAddManualJoins($(this));\r\n        });\r\n\r\n     " +
"   $(\'#");
            
            #line 75 "..\..\Areas\Extensibility\Views\Link\AddManualJoins.cshtml"
        Write(backButtonId);

            
            #line default
            #line hidden
WriteLiteral("\').on(\'click\', function () {\r\n            function getLinkDetails(target) {\r\n       " +
"         $.ajaxSettings.traditional = true;\r\n                $.ajax({\r\n                    " +
"type: \"GET\",\r\n                    success: function () {\r\n                        windo" +
"w.location = \'");
            
            #line 80 "..\..\Areas\Extensibility\Views\Link\AddManualJoins.cshtml"
                                  Write(linkDetailsUrl);

            
            #line default
            #line hidden
WriteLiteral("\';\r\n                    }\r\n                });\r\n            }\r\n            getL" +
"inkDetails($(this));\r\n        });\r\n    });\r\n</script>");
        }
    }
}
#pragma warning restore 1591

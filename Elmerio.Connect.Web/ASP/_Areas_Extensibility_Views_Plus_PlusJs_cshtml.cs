#pragma warning disable 1591

namespace ASP
{
    using System;
    using System.Web;
    using System.Web.Helpers;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.WebPages;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.Routing;
    
    #line 8 "..\..\Areas\Extensibility\Views\Plus\PlusJs.cshtml"
    using BoC.Web.Mvc.PrecompiledViews;
    
    #line default
    #line hidden
    
    #line 7 "..\..\Areas\Extensibility\Views\Plus\PlusJs.cshtml"
    using ZenmeDor.Web;
    
    #line default
    #line hidden
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Areas/Extensibility/Views/Plus/PlusJs.cshtml")]
    public class _Areas_Extensibility_Views_Plus_PlusJs_cshtml : System.Web.Mvc.WebViewPage<object>
    {
        public _Areas_Extensibility_Views_Plus_PlusJs_cshtml()
        {
        }
        public override void Execute()
        {

            
            #line 5 "..\..\Areas\Extensibility\Views\Plus\PlusJs.cshtml"
       
        var branding = Html.GetCurrentBranding();

    
#line default
#line hidden
WriteLiteral(@"<script type=""text/javascript"">
    var entityTypeEnum = {
        // more case of dataTable select can add here.
        addManualJoinsLockerEntity: ""addManualJoinsLockerEntity"",
        addManualJoinsAdapterEntity: ""addManualJoinsAdapterEntity"",
        deleteJoinsLockerEntity: ""deleteJoinsLockerEntity"",
        deleteJoinsAdapterEntity: ""deleteJoinsAdapterEntity""
    }

    /// <summary>
    /// Return an array which contains selected Entity Ids.
    /// </summary>
    /// <param name=""entityType"">The entity type string of entityTypeEnum.  E.g. entityTypeEnum.addManualJoinsLockerEntity.toString() </param>
    /// <param name=""tableSelector"">The date table element id</param>
    /// <returns>an array which contains selected Entity Ids.</returns>
    function SelectedEntityIds(entityType, tableSelector) {
        var idsArr = new Array();
        switch (entityType) {
            // more case of dataTable select can add here.
            case entityTypeEnum.addManualJoinsAdapterEntity.toString():
            case entityTypeEnum.deleteJoinsLockerEntity.toString():
            case entityTypeEnum.deleteJoinsAdapterEntity.toString():
                tableSelector.DataTable().rows({ selected: true }).every(function (rowIdx, tableLoop, rowLoop) {
                    idsArr.push(this.data()[0]);
                });
                break;
            case entityTypeEnum.addManualJoinsLockerEntity.toString():
                $.each(tableSelector.find('.selected'), function () {
                    idsArr.push($(this).children('td:first').text());
                });
                break;
            default:
        }
        return idsArr;
    }
</script>");
        }
    }
}
#pragma warning restore 1591

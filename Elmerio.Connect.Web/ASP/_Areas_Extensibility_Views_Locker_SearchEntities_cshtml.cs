#pragma warning disable 1591

namespace ASP
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using System.Web;
    using System.Web.Helpers;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.Routing;
    using System.Web.Security;
    using System.Web.UI;
    using Microsoft.CSharp.RuntimeBinder;
    using Elmerio.Connect.Web;
    using Elmerio.Connect.Web.Extensions;
    using ZenmeDor;
    using ZenmeDor.Web;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Areas/Extensibility/Views/Locker/SearchEntities.cshtml")]
    public class _Areas_Extensibility_Views_Locker_SearchEntities_cshtml : System.Web.Mvc.WebViewPage<Elmerio.Connect.Web.SearchEntitiesViewInformation>
    {
        #region Delegate Methods
        public System.Web.WebPages.HelperResult RenderColumnSearchVisibilitySetting(Elmerio.Product.IdentityBroker.AdapterEntityValueCollectionKey schemaKey, string improveRowVisibilityImageUrl, bool visible, string notVisibleSettingPartitionClass, string visibleSettingPartitionClass, string rowVisibilitySettingPartitionClass)
        {
            return new System.Web.WebPages.HelperResult(__razor_helper_writer => {

                

#line 180 "..\..\Areas\Extensibility\Views\Locker\SearchEntities.cshtml"
     
    var visibleClass = visible ? @visibleSettingPartitionClass : @notVisibleSettingPartitionClass;
    var hideRowClass = "schemaRowSetting_" + @schemaKey;

#line default
#line hidden
WriteLiteralTo(__razor_helper_writer, "    <div class=\"");

WriteTo(__razor_helper_writer, visibleClass);

WriteLiteralTo(__razor_helper_writer, " ");

WriteTo(__razor_helper_writer, hideRowClass);

WriteLiteralTo(__razor_helper_writer, " ");

WriteTo(__razor_helper_writer, rowVisibilitySettingPartitionClass);

WriteLiteralTo(__razor_helper_writer, "\" id=\"");

WriteTo(__razor_helper_writer, hideRowClass);

WriteLiteralTo(__razor_helper_writer, "\" style=\"border:1px solid;padding:5px; margin: 2px; display: inline; width: auto;\">\r\n" +
        "        ");

 
        var toggleUrl = Url.Action("ToggleEntitySearchColumn", "Locker", new { partitionId = Model.PartitionId, column = @schemaKey.ToString(), extraInformation = Model.ExtraInformation, parentViewName = Model.ParentViewName, parentViewController = Model.ParentViewController, fromAdapter = Model.FromAdapter });

    

#line default
#line hidden
WriteTo(__razor_helper_writer, @schemaKey.ToString());

WriteLiteralTo(__razor_helper_writer, "\r\n        <form class=\"IconForm\" action=\"");

#line 186 "..\..\Areas\Extensibility\Views\Locker\SearchEntities.cshtml"
            WriteTo(__razor_helper_writer, toggleUrl);

#line default
#line hidden
WriteLiteralTo(__razor_helper_writer, "\" method=\"post\">\r\n            &nbsp;\r\n            <input type=\"image\" src=\"");

#line 188 "..\..\Areas\Extensibility\Views\Locker\SearchEntities.cshtml"
                                WriteTo(__razor_helper_writer, Html.Raw(improveRowVisibilityImageUrl));

#line default
#line hidden
WriteLiteralTo(__razor_helper_writer, "\" alt=\"");

#line 188 "..\..\Areas\Extensibility\Views\Locker\SearchEntities.cshtml"
                                                                                             WriteTo(__razor_helper_writer, LockerResources.ShowColumnText);

#line default
#line hidden
WriteLiteralTo(__razor_helper_writer, "\" title=\"");

#line 188 "..\..\Areas\Extensibility\Views\Locker\SearchEntities.cshtml"
                                                                                                                                          WriteTo(__razor_helper_writer, LockerResources.ShowColumnText);

#line default
#line hidden
WriteLiteralTo(__razor_helper_writer, "\" />\r\n        </form>\r\n    </div>\r\n");

});

        }
        
        public System.Web.WebPages.HelperResult RenderSearchSettings(Guid partitionId, string improveRowVisibilityImageUrl, string currentControllerName, string destroyDataTableStateImageUrl, string hiddenColumnsPartitionId, string notVisibleSettingPartitionClass, string visibleSettingPartitionClass, string entitySearchGroupingPartitionId, string entitySearchGroupingTextPartitionId, string currentSearchTermsPartitionId, string rowVisibilitySettingPartitionClass)
        {
            return new System.Web.WebPages.HelperResult(__razor_helper_writer => {

                

#line 218 "..\..\Areas\Extensibility\Views\Locker\SearchEntities.cshtml"
     
    var settingClass = !Model.HiddenSchemaItems.Any() ? @notVisibleSettingPartitionClass : @visibleSettingPartitionClass;

#line default
#line hidden
WriteLiteralTo(__razor_helper_writer, "    <div id=\"");

#line 222 "..\..\Areas\Extensibility\Views\Locker\SearchEntities.cshtml"
        WriteTo(__razor_helper_writer, entitySearchGroupingPartitionId);

#line default
#line hidden
WriteLiteralTo(__razor_helper_writer, "\" style=\"display:none\">\r\n        <h2>");

#line 223 "..\..\Areas\Extensibility\Views\Locker\SearchEntities.cshtml"
       WriteTo(__razor_helper_writer, LockerResources.ColumnGroupingHeading);

#line default
#line hidden
WriteLiteralTo(__razor_helper_writer, "</h2>\r\n        <div class=\"FaintBorder\">\r\n            ");

#line 225 "..\..\Areas\Extensibility\Views\Locker\SearchEntities.cshtml"
       WriteTo(__razor_helper_writer, Html.Raw(string.Format(LockerResources.ColumnGroupingDynamicLabel, entitySearchGroupingTextPartitionId)));

#line default
#line hidden
WriteLiteralTo(__razor_helper_writer, "\r\n            <a href=\"");

#line 226 "..\..\Areas\Extensibility\Views\Locker\SearchEntities.cshtml"
                 WriteTo(__razor_helper_writer, Request.Url.AbsoluteUri);

#line default
#line hidden
WriteLiteralTo(__razor_helper_writer, "\"><img src=\"");

#line 226 "..\..\Areas\Extensibility\Views\Locker\SearchEntities.cshtml"
                                              WriteTo(__razor_helper_writer, destroyDataTableStateImageUrl);

#line default
#line hidden
WriteLiteralTo(__razor_helper_writer, "\" title=\"");

#line 226 "..\..\Areas\Extensibility\Views\Locker\SearchEntities.cshtml"
                                                                             WriteTo(__razor_helper_writer, LockerResources.ClearGroupingAltText);

#line default
#line hidden
WriteLiteralTo(__razor_helper_writer, "\" alt=\"");

#line 226 "..\..\Areas\Extensibility\Views\Locker\SearchEntities.cshtml"
                                                                                                                          WriteTo(__razor_helper_writer, LockerResources.ClearGroupingAltText);

#line default
#line hidden
WriteLiteralTo(__razor_helper_writer, "\" /></a>\r\n        </div>\r\n    </div>\r\n");

WriteLiteralTo(__razor_helper_writer, "    <div class=\"");

#line 231 "..\..\Areas\Extensibility\Views\Locker\SearchEntities.cshtml"
          WriteTo(__razor_helper_writer, settingClass);

#line default
#line hidden
WriteLiteralTo(__razor_helper_writer, "\" id=\"");

#line 231 "..\..\Areas\Extensibility\Views\Locker\SearchEntities.cshtml"
                                WriteTo(__razor_helper_writer, hiddenColumnsPartitionId);

#line default
#line hidden
WriteLiteralTo(__razor_helper_writer, "\">\r\n        <h2>");

#line 232 "..\..\Areas\Extensibility\Views\Locker\SearchEntities.cshtml"
       WriteTo(__razor_helper_writer, LockerResources.HiddenColumnsHeading);

#line default
#line hidden
WriteLiteralTo(__razor_helper_writer, "</h2>\r\n        <div class=\"FaintBorder\">\r\n");

#line 234 "..\..\Areas\Extensibility\Views\Locker\SearchEntities.cshtml"
             foreach (var field in Model.FieldVisibility)
            {
                

#line default
#line hidden

#line 236 "..\..\Areas\Extensibility\Views\Locker\SearchEntities.cshtml"
           WriteTo(__razor_helper_writer, RenderColumnSearchVisibilitySetting(field.Key, improveRowVisibilityImageUrl, !field.Value, notVisibleSettingPartitionClass, visibleSettingPartitionClass, rowVisibilitySettingPartitionClass));

#line default
#line hidden

#line 237 "..\..\Areas\Extensibility\Views\Locker\SearchEntities.cshtml"
            }

#line default
#line hidden
WriteLiteralTo(__razor_helper_writer, "        </div>\r\n    </div>\r\n");

WriteLiteralTo(__razor_helper_writer, "    <div id=\"");

#line 240 "..\..\Areas\Extensibility\Views\Locker\SearchEntities.cshtml"
        WriteTo(__razor_helper_writer, currentSearchTermsPartitionId);

#line default
#line hidden
WriteLiteralTo(__razor_helper_writer, "\">\r\n");

#line 241 "..\..\Areas\Extensibility\Views\Locker\SearchEntities.cshtml"
        
#line default
#line hidden

#line 241 "..\..\Areas\Extensibility\Views\Locker\SearchEntities.cshtml"
           Html.RenderAction("RenderCurrentSearchTerms", currentControllerName, new { partitionId = Model.PartitionId, extraInformation = Model.ExtraInformation, parentViewName = Model.ParentViewName });

#line default
#line hidden
WriteLiteralTo(__razor_helper_writer, "    </div>\r\n");

});

        }
        
        public System.Web.WebPages.HelperResult RenderColumnAddSearchTerm(Elmerio.Product.IdentityBroker.AdapterEntityValueCollectionKey column, string addSearchTermForRowImageUrl, string nonce)
        {
            return new System.Web.WebPages.HelperResult(__razor_helper_writer => {

                

#line 283 "..\..\Areas\Extensibility\Views\Locker\SearchEntities.cshtml"
    
    var causeActionButtonId = "addSearchTerms_" + @nonce + "_" + column + Model.PartitionId;
    var actionUrl = Url.Action("AddEntityColumnSearch", "Locker", new { partitionId = Model.PartitionId, column = column, extraInformation = Model.ExtraInformation, parentViewName = Model.ParentViewName, parentViewController = Model.ParentViewController, fromAdapter = Model.FromAdapter });
    var dialogDiv = Html.AjaxFunctionDialog("AddEntityColumnSearch", causeActionButtonId, actionUrl);
    ViewData.AddListItem("AddEntityColumnSearch", dialogDiv);
    var icon = MvcHtmlString.Create(@"<a href=""" + "javascript:;" + @""" style=""color:#000""><img src=""" + addSearchTermForRowImageUrl + @""" title=""" + LinkResources.AppendSearchTermsAltText + @""" alt=""" + LinkResources.AppendSearchTermsAltText + @""" class=""OperationButton"" id=""" + HttpUtility.HtmlEncode(causeActionButtonId) + @""" /></a>&nbsp;");

#line default
#line hidden
WriteLiteralTo(__razor_helper_writer, "    <span>");

#line 289 "..\..\Areas\Extensibility\Views\Locker\SearchEntities.cshtml"
      WriteTo(__razor_helper_writer, icon);

#line default
#line hidden
WriteLiteralTo(__razor_helper_writer, "</span>\r\n");

});

        }
        
        public System.Web.WebPages.HelperResult RenderEntitySearchFieldFunctions(string columnName, IDictionary<Elmerio.Product.IdentityBroker.AdapterEntityValueCollectionKey, ZenmeDor.ValueType> configuration, string demoteRowVisibilityImageUrl, string groupEntitiesByImageUrl, string ascendingTableSortImageUrl, string descendingTableSortImageUrl, string addSearchTermForRowImageUrl, string nonce, string rowGroupingsPartitionClass)
        {
            return new System.Web.WebPages.HelperResult(__razor_helper_writer => {
WriteLiteralTo(__razor_helper_writer, "    <div style=\"min-width:200px;text-align: center;\">\r\n        ");

 
        var toggleUrl = Url.Action("ToggleEntitySearchColumn", "Locker", new { partitionId = Model.PartitionId, column = @columnName, extraInformation = Model.ExtraInformation, parentViewName = Model.ParentViewName, parentViewController = Model.ParentViewController, fromAdapter = Model.FromAdapter });

    

#line default
#line hidden
WriteLiteralTo(__razor_helper_writer, "<form action=\"");

#line 253 "..\..\Areas\Extensibility\Views\Locker\SearchEntities.cshtml"
                WriteTo(__razor_helper_writer, toggleUrl);

#line default
#line hidden
WriteLiteralTo(__razor_helper_writer, "\" method=\"post\" class=\"IconForm\">\r\n            <input type=\"image\"\r\n                   src=\"");

#line 255 "..\..\Areas\Extensibility\Views\Locker\SearchEntities.cshtml"
                   WriteTo(__razor_helper_writer, demoteRowVisibilityImageUrl);

#line default
#line hidden
WriteLiteralTo(__razor_helper_writer, "\"\r\n                   alt=\"");

#line 256 "..\..\Areas\Extensibility\Views\Locker\SearchEntities.cshtml"
                    WriteTo(__razor_helper_writer, LockerResources.HideColumnAltText);

#line default
#line hidden
WriteLiteralTo(__razor_helper_writer, "\"\r\n                   title=\"");

#line 257 "..\..\Areas\Extensibility\Views\Locker\SearchEntities.cshtml"
                     WriteTo(__razor_helper_writer, LockerResources.HideColumnAltText);

#line default
#line hidden
WriteLiteralTo(__razor_helper_writer, "\" />\r\n        </form>\r\n        &nbsp;\r\n\r\n        ");

#line 260 "..\..\Areas\Extensibility\Views\Locker\SearchEntities.cshtml"
   WriteTo(__razor_helper_writer, RenderColumnAddSearchTerm(columnName, addSearchTermForRowImageUrl, nonce));

#line default
#line hidden
WriteLiteralTo(__razor_helper_writer, "\r\n\r\n        <span class=\"scriptonly ");

#line 262 "..\..\Areas\Extensibility\Views\Locker\SearchEntities.cshtml"
                          WriteTo(__razor_helper_writer, rowGroupingsPartitionClass);

#line default
#line hidden
WriteLiteralTo(__razor_helper_writer, "\">\r\n            <a href=\"javascript:;\" onclick=\"GroupByColumn(\'");

#line 263 "..\..\Areas\Extensibility\Views\Locker\SearchEntities.cshtml"
                                                                       WriteTo(__razor_helper_writer, HttpUtility.JavaScriptStringEncode(columnName));

#line default
#line hidden
WriteLiteralTo(__razor_helper_writer, "\'); return false;\" style=\"color:#000\">\r\n                <img src=\"");

#line 264 "..\..\Areas\Extensibility\Views\Locker\SearchEntities.cshtml"
                     WriteTo(__razor_helper_writer, Html.Raw(groupEntitiesByImageUrl));

#line default
#line hidden
WriteLiteralTo(__razor_helper_writer, "\" alt=\"Group by field\" title=\"Group by field\" />\r\n            </a>\r\n        </span" +
        ">\r\n        &nbsp;\r\n    </div>\r\n");

});

        }
        
        public System.Web.WebPages.HelperResult RenderEntities(string currentViewPartitionIdN, IList<string> columnHeadings, IDictionary<Elmerio.Product.IdentityBroker.AdapterEntityValueCollectionKey, ZenmeDor.ValueType> schema, string demoteRowVisibilityImageUrl, string groupEntitiesByImageUrl, string currentControllerName, string ascendingTableSortImageUrl, string descendingTableSortImageUrl, string addSearchTermForRowImageUrl, string nonce, string notVisibleSettingPartitionClass, string visibleSettingPartitionClass, string entitiesContainerPartitionId, string entitiesPartitionId, string entityIdFilterResultPartitionId, string entitySearchFieldsPartitionClass, string rowGroupingsPartitionClass, string columnOperatorsPartitionId)
        {
            return new System.Web.WebPages.HelperResult(__razor_helper_writer => {
WriteLiteralTo(__razor_helper_writer, "    <div style=\"overflow: auto\" id=\"");

#line 138 "..\..\Areas\Extensibility\Views\Locker\SearchEntities.cshtml"
            WriteTo(__razor_helper_writer, entitiesContainerPartitionId);

#line default
#line hidden
WriteLiteralTo(__razor_helper_writer, "\">\r\n        <table id=\"");

#line 139 "..\..\Areas\Extensibility\Views\Locker\SearchEntities.cshtml"
              WriteTo(__razor_helper_writer, entitiesPartitionId);

#line default
#line hidden
WriteLiteralTo(__razor_helper_writer, "\" class=\"FeintTableRows table table-striped table-bordered\" role=\"grid\" style=\"width: 100" +
        "%\">\r\n            <thead class=\"");

#line 140 "..\..\Areas\Extensibility\Views\Locker\SearchEntities.cshtml"
                     WriteTo(__razor_helper_writer, entitySearchFieldsPartitionClass);

#line default
#line hidden
WriteLiteralTo(__razor_helper_writer, "\">\r\n            <tr id=\"");

#line 141 "..\..\Areas\Extensibility\Views\Locker\SearchEntities.cshtml"
             WriteTo(__razor_helper_writer, columnOperatorsPartitionId);

#line default
#line hidden
WriteLiteralTo(__razor_helper_writer, "\" style=\"height: 50px;\" class=\"scriptonly\">\r\n                <th>\r\n                    ");

#line 143 "..\..\Areas\Extensibility\Views\Locker\SearchEntities.cshtml"
               WriteTo(__razor_helper_writer, RenderColumnAddSearchTerm("EntityId", addSearchTermForRowImageUrl, nonce));

#line default
#line hidden
WriteLiteralTo(__razor_helper_writer, "\r\n                </th>\r\n");

#line 145 "..\..\Areas\Extensibility\Views\Locker\SearchEntities.cshtml"
                 foreach (var column in columnHeadings)
                {
                    var visibilitySetting = Model.FieldVisibility[column] ? @visibleSettingPartitionClass : @notVisibleSettingPartitionClass;

#line default
#line hidden
WriteLiteralTo(__razor_helper_writer, "                    <th class=\"");

#line 148 "..\..\Areas\Extensibility\Views\Locker\SearchEntities.cshtml"
                          WriteTo(__razor_helper_writer, visibilitySetting);

#line default
#line hidden
WriteLiteralTo(__razor_helper_writer, "\">\r\n                        <div class=\"scriptonly ");

#line 149 "..\..\Areas\Extensibility\Views\Locker\SearchEntities.cshtml"
                                          WriteTo(__razor_helper_writer, entitySearchFieldsPartitionClass);

#line default
#line hidden
WriteLiteralTo(__razor_helper_writer, "\">\r\n                            ");

#line 150 "..\..\Areas\Extensibility\Views\Locker\SearchEntities.cshtml"
                       WriteTo(__razor_helper_writer, RenderEntitySearchFieldFunctions(column, schema, demoteRowVisibilityImageUrl, groupEntitiesByImageUrl, ascendingTableSortImageUrl, descendingTableSortImageUrl, addSearchTermForRowImageUrl, nonce, rowGroupingsPartitionClass));

#line default
#line hidden
WriteLiteralTo(__razor_helper_writer, "\r\n                        </div>\r\n                    </th>\r\n");

#line 153 "..\..\Areas\Extensibility\Views\Locker\SearchEntities.cshtml"
                }

#line default
#line hidden
WriteLiteralTo(__razor_helper_writer, "            </tr>\r\n            <tr style=\"height: 50px;\">\r\n                <th>");

#line 156 "..\..\Areas\Extensibility\Views\Locker\SearchEntities.cshtml"
               WriteTo(__razor_helper_writer, LockerResources.EntityIdColumnDisplayName);

#line default
#line hidden
WriteLiteralTo(__razor_helper_writer, "</th>\r\n");

#line 157 "..\..\Areas\Extensibility\Views\Locker\SearchEntities.cshtml"
                 foreach (var column in columnHeadings)
                {
                    var visibilitySetting = Model.FieldVisibility[column] ? @visibleSettingPartitionClass : @notVisibleSettingPartitionClass;

#line default
#line hidden
WriteLiteralTo(__razor_helper_writer, "                    <th class=\"");

#line 160 "..\..\Areas\Extensibility\Views\Locker\SearchEntities.cshtml"
                          WriteTo(__razor_helper_writer, visibilitySetting);

#line default
#line hidden
WriteLiteralTo(__razor_helper_writer, "\" style=\"width: auto\">\r\n                        ");

#line 161 "..\..\Areas\Extensibility\Views\Locker\SearchEntities.cshtml"
                   WriteTo(__razor_helper_writer, column);

#line default
#line hidden
WriteLiteralTo(__razor_helper_writer, "\r\n                    </th>\r\n");

#line 163 "..\..\Areas\Extensibility\Views\Locker\SearchEntities.cshtml"
                }

#line default
#line hidden
WriteLiteralTo(__razor_helper_writer, "            </tr>\r\n            </thead>\r\n            <tfoot>\r\n                <tr style=\"height" +
        ": 50px;\">\r\n                    <th>");

#line 167 "..\..\Areas\Extensibility\Views\Locker\SearchEntities.cshtml"
                   WriteTo(__razor_helper_writer, LockerResources.EntityIdColumnDisplayName);

#line default
#line hidden
WriteLiteralTo(__razor_helper_writer, "</th>\r\n");

#line 168 "..\..\Areas\Extensibility\Views\Locker\SearchEntities.cshtml"
                     foreach (var column in columnHeadings)
                    {
                        var visibilitySetting = Model.FieldVisibility[column] ? @visibleSettingPartitionClass : @notVisibleSettingPartitionClass;

#line default
#line hidden
WriteLiteralTo(__razor_helper_writer, "                        <th class=\"");

#line 171 "..\..\Areas\Extensibility\Views\Locker\SearchEntities.cshtml"
                              WriteTo(__razor_helper_writer, visibilitySetting);

#line default
#line hidden
WriteLiteralTo(__razor_helper_writer, "\" style=\"width: auto\">\r\n                            ");

#line 172 "..\..\Areas\Extensibility\Views\Locker\SearchEntities.cshtml"
                       WriteTo(__razor_helper_writer, column);

#line default
#line hidden
WriteLiteralTo(__razor_helper_writer, "\r\n                        </th>\r\n");

#line 174 "..\..\Areas\Extensibility\Views\Locker\SearchEntities.cshtml"
                    }

#line default
#line hidden
WriteLiteralTo(__razor_helper_writer, "                </tr>\r\n            </tfoot>\r\n        </table>\r\n    </div>\r\n");

WriteLiteralTo(__razor_helper_writer, "    <div id=\"");

#line 177 "..\..\Areas\Extensibility\Views\Locker\SearchEntities.cshtml"
        WriteTo(__razor_helper_writer, "BinaryDisplay" + currentViewPartitionIdN);

#line default
#line hidden
WriteLiteralTo(__razor_helper_writer, "\" style=\"display: none;\"></div>\r\n");

WriteLiteralTo(__razor_helper_writer, "    <div id=\"");

#line 178 "..\..\Areas\Extensibility\Views\Locker\SearchEntities.cshtml"
        WriteTo(__razor_helper_writer, "LongTextDisplay" + currentViewPartitionIdN);

#line default
#line hidden
WriteLiteralTo(__razor_helper_writer, "\" style=\"display: none;\"></div>\r\n");

WriteLiteralTo(__razor_helper_writer, "    <div id=\"tableErrorDialog\"></div>\r\n");

});

        }
        #endregion
        #pragma warning disable 1591

        public override void Execute()
        {
WriteLiteral("\r\n");

WriteLiteral("\r\n");


#line 3 "..\..\Areas\Extensibility\Views\Locker\SearchEntities.cshtml"
Html.RenderAction("DataTablesHeader", "Logging", new { area = "Framework" });

#line default
#line hidden

#line 4 "..\..\Areas\Extensibility\Views\Locker\SearchEntities.cshtml"
Html.RenderAction("SchedulesHeader", "Schedules", new { area = "Framework" });

#line default
#line hidden
            
            #line 6 "..\..\Areas\Extensibility\Views\Locker\SearchEntities.cshtml"
  
    ViewBag.Title = Html.Title(Model.Title);
    var currentViewPartitionId = Model.ExtraInformation.ExtraInformationToLinkId();
    var currentViewPartitionIdN = Model.PartitionId.ToString("N");
    var combinedPartitionId = currentViewPartitionIdN + currentViewPartitionId.ToString("N");
    var operatorContainer = "operators";
    var entitiesContainerPartitionId = "EntitiesContainer_" + combinedPartitionId;
    var entitiesPartitionId = "Entities_" + combinedPartitionId;
    var entityIdFilterResultPartitionId = "EntityIdFilterResult_" + combinedPartitionId;
    var entitySearchGroupingPartitionId = "EntitySearchGrouping_" + combinedPartitionId;
    var entitySearchGroupingTextPartitionId = "EntitySearchGroupingText_" + combinedPartitionId;
    var currentSearchTermsPartitionId = "CurrentSearchTerms_" + combinedPartitionId;
    var currentSortDirections = "CurrentSortDirections_" + combinedPartitionId;
    var hiddenColumnsPartitionId = "HiddenColumns_" + combinedPartitionId;
    var columnOperatorsPartitionId = "columnOperators_" + combinedPartitionId;
    var rowGroupingsPartitionId = "RowGroupings_" + combinedPartitionId;
    var notVisibleSettingPartitionClass = "NotVisibleSetting_" + combinedPartitionId;
    var visibleSettingPartitionClass = "VisibleSetting_" + combinedPartitionId;
    var rowVisibilitySettingPartitionClass = "RowVisibilitySetting_" + combinedPartitionId;
    var entitySearchFieldsPartitionClass = "EntitySearchFields_" + combinedPartitionId;

    string selectString;
    switch (Model.DatatableSelectType)
    {
        case DatatableSelectType.Single:
            selectString = @"""select"": {style: 'single'},";
            break;

        case DatatableSelectType.Multiple:
            selectString = @"""select"": {style: 'multi'},";
            break;

        default:
            selectString = "";
            break;
    }

    var demoteRowVisibilityImageUrl = System.Web.HttpUtility.HtmlEncode(Url.WebIcon("table_delete.png"));
    var improveRowVisibilityImageUrl = System.Web.HttpUtility.HtmlEncode(Url.WebIcon("table_add.png"));
    var groupEntitiesByImageUrl = System.Web.HttpUtility.HtmlEncode(Url.WebIcon("table_multiple.png"));
    var refreshEntitiesImageUrl = System.Web.HttpUtility.HtmlEncode(Url.WebIcon("arrow_rotate_clockwise.png"));
    var destroyDataTableStateImageUrl = System.Web.HttpUtility.HtmlEncode(Url.WebIcon("table_delete.png"));
    var ascendingTableSortImageUrl = System.Web.HttpUtility.HtmlEncode(Url.WebIcon("table_sort_asc.png"));
    var descendingTableSortImageUrl = System.Web.HttpUtility.HtmlEncode(Url.WebIcon("table_sort_desc.png"));
    var addSearchTermForRowImageUrl = System.Web.HttpUtility.HtmlEncode(Url.WebIcon("magnifier_zoom_in.png"));
    var entitySearchFieldsNonce = "one"; //// This should exist insofar as it eliminates the possibility of duplicate sections of markup
    var currentControllerName = ViewContext.Controller.ControllerContext.RouteData.ExecutingControllerName();
    var schema = Model.Schema;
    var keys = schema.Keys.ToList();
    var columnArray = new StringBuilder();
    columnArray.Append("var columnsArray={");
    IList<string> columnHeadings = new List<string>();

    var dataTablesBuilder = new StringBuilder();
    dataTablesBuilder.Append(@"{""sName"": """ + "EntityId" +
                            @""", ""aTargets"": [0], ""mRender"": function(data, type, full) {" +
                                @"var entityId = data; var encode = function(value) { return $('<div/>').text(String(value)).html().replace(/""/g, '&quot;').replace(/'/g, '&#39;'); };" +
                                @" var onclickFunction = ""javascript:DisplayEntity" +
                                currentViewPartitionIdN + @"($.trim("" + JSON.stringify(String(entityId)) + ""), '" +
                                Model.PartitionId + @"', 'locker', 0);""; return '<div " +
                                @" id=""' + encode('RowEntityDisplay-' + '" + currentViewPartitionIdN + @"' + '-' + " +
                                @" entityId + '-' + '" + Model.PartitionId + @"' + '-" + 0 + @"') + '" +
                                @"""></div>" +
                                @"<a href=""""" + @" onclick=""' + encode(onclickFunction) + '" + @" return false; """ + @">' + encode(entityId) + '</a>';" +
                                @"}}");

    var columnIndex = 1;

    schema.Visit(
            (column, count) =>
            {
                dataTablesBuilder.Append(
                    @",{""sName"": """ + HttpUtility.JavaScriptStringEncode(column.Key.ToString()) + @""", ""aTargets"": [" + columnIndex + @"]");

                if (Model.FieldVisibility.ContainsKey(column.Key.ToString()))
                {
                    if (!Model.FieldVisibility[column.Key.ToString()])
                    {
                        dataTablesBuilder.Append(@",""bVisible"": false");
                    }
                }

                var currentValueType = schema[column.Key];

                dataTablesBuilder.Append(@", ""mRender"": function(data, type, full) { " +
                      @"if (" + LockerEntitySerializer.IsNullFunction("data") + @")" +
                      @"{ return """ + LockerEntitySerializer.NullDisplay() + @"""; }" +
                      " else { return data; }}");

                if ((currentValueType & ZenmeDor.ValueType.ArrayType) != 0 ||
                    currentValueType == ZenmeDor.ValueType.BinaryType)
                {
                    dataTablesBuilder.Append(@", ""bSortable"" : false");
                }

                dataTablesBuilder.Append("}");
                columnIndex++;
            });

            schema.Visit(
                (column, count) =>
                {
                    columnArray.Append($@"""{HttpUtility.JavaScriptStringEncode(column.Key.ToString())}"":{count + 1}");
                    columnHeadings.Add(column.Key.ToString());
                    if (count < keys.Count - 1)
                    {
                        columnArray.Append(",");
                    }
                });

            columnArray.Append("};");
            var columnArrayBuilt = columnArray.ToString();
            var dataTablesArrayBuilt = dataTablesBuilder.ToString();

WriteLiteral("\r\n<style type=\"text/css\">\r\n    .dataTables_wrapper {\r\n        min-height: 0;\r\n        h" +
"eight: auto;\r\n    }\r\n</style>\r\n\r\n<h2>\r\n    ");

#line 125 "..\..\Areas\Extensibility\Views\Locker\SearchEntities.cshtml"
Write(Model.Title);

#line default
#line hidden
WriteLiteral("&nbsp;\r\n");

#line 126 "..\..\Areas\Extensibility\Views\Locker\SearchEntities.cshtml"
    
#line default
#line hidden

#line 126 "..\..\Areas\Extensibility\Views\Locker\SearchEntities.cshtml"
     if (string.IsNullOrEmpty(Model.ParentViewName))
    {
        

#line default
#line hidden
WriteLiteral("        <a href=\"");

#line 128 "..\..\Areas\Extensibility\Views\Locker\SearchEntities.cshtml"
            Write(Url.Action("SearchEntities", "Locker", new { partitionId = Model.PartitionId, pageNumber = Model.PageNumber, pageSize = Model.PageSize }));

#line default
#line hidden
WriteLiteral("\" onclick=\"Redraw(); return false;\"><img src=\"");

#line 128 "..\..\Areas\Extensibility\Views\Locker\SearchEntities.cshtml"
                                                                                                                                                          Write(refreshEntitiesImageUrl);

#line default
#line hidden
WriteLiteral("\" title=\"Refresh the displayed entities\" alt=\"Refresh the displayed entities\" /></a>\r\n");

#line 129 "..\..\Areas\Extensibility\Views\Locker\SearchEntities.cshtml"
    }

#line default
#line hidden
WriteLiteral("</h2>\r\n");

#line 130 "..\..\Areas\Extensibility\Views\Locker\SearchEntities.cshtml"
Write(RenderEntities(currentViewPartitionIdN, columnHeadings, schema, demoteRowVisibilityImageUrl, groupEntitiesByImageUrl, currentControllerName, ascendingTableSortImageUrl, descendingTableSortImageUrl, addSearchTermForRowImageUrl, entitySearchFieldsNonce, notVisibleSettingPartitionClass, visibleSettingPartitionClass, entitiesContainerPartitionId, entitiesPartitionId, entityIdFilterResultPartitionId, entitySearchFieldsPartitionClass, rowGroupingsPartitionId, columnOperatorsPartitionId));

#line default
#line hidden
WriteLiteral("\r\n\r\n");

#line 335 "..\..\Areas\Extensibility\Views\Locker\SearchEntities.cshtml"
Write(RenderSearchSettings(Model.PartitionId, improveRowVisibilityImageUrl, "Locker", destroyDataTableStateImageUrl, hiddenColumnsPartitionId, notVisibleSettingPartitionClass, visibleSettingPartitionClass, entitySearchGroupingPartitionId, entitySearchGroupingTextPartitionId, currentSearchTermsPartitionId, rowVisibilitySettingPartitionClass));

#line default
#line hidden
WriteLiteral("\r\n\r\n");

#line 336 "..\..\Areas\Extensibility\Views\Locker\SearchEntities.cshtml"
 if (string.IsNullOrEmpty(Model.ParentViewName))
{
    

#line default
#line hidden
WriteLiteral("    <div>\r\n");

#line 339 "..\..\Areas\Extensibility\Views\Locker\SearchEntities.cshtml"
    
#line default
#line hidden

#line 339 "..\..\Areas\Extensibility\Views\Locker\SearchEntities.cshtml"
   Html.RenderAction("DataTableLegend", "Adapter", new { area = string.Empty });

#line default
#line hidden
WriteLiteral("    </div>\r\n");

#line 340 "..\..\Areas\Extensibility\Views\Locker\SearchEntities.cshtml"
}

#line default
#line hidden
WriteLiteral("<br />\r\n\r\n<script type=\"text/javascript\">\r\n    ");

#line 344 "..\..\Areas\Extensibility\Views\Locker\SearchEntities.cshtml"
Write(ViewData.RetrieveListItems("AddEntityColumnSearch"));

#line default
#line hidden
WriteLiteral("\r\n\r\n    ");

#line 346 "..\..\Areas\Extensibility\Views\Locker\SearchEntities.cshtml"
Write(Html.Raw(columnArrayBuilt));

#line default
#line hidden
WriteLiteral("\r\n\r\n    var table = PrepareEntityTable();\r\n\r\n    $(document).ready(function () {\r\n   " +
"     $(\".");

#line 351 "..\..\Areas\Extensibility\Views\Locker\SearchEntities.cshtml"
  Write(notVisibleSettingPartitionClass);

#line default
#line hidden
WriteLiteral("\").hide();\r\n        $(\'.dataTables_filter\').hide();\r\n        $(\'#");

#line 353 "..\..\Areas\Extensibility\Views\Locker\SearchEntities.cshtml"
   Write(entitiesPartitionId);

#line default
#line hidden
WriteLiteral("\').toggleClass(\"FeintTableRows\");\r\n        RefreshColumnVisibilityDescriptor();\r\n    " +
"    $(\"#");

#line 355 "..\..\Areas\Extensibility\Views\Locker\SearchEntities.cshtml"
   Write(entityIdFilterResultPartitionId);

#line default
#line hidden
WriteLiteral("\").change(\r\n            function () {\r\n                table.fnFilter($(\"#");

#line 357 "..\..\Areas\Extensibility\Views\Locker\SearchEntities.cshtml"
                           Write(entityIdFilterResultPartitionId);

#line default
#line hidden
WriteLiteral("\").val());\r\n            }\r\n        );\r\n        $(\'#");

#line 360 "..\..\Areas\Extensibility\Views\Locker\SearchEntities.cshtml"
   Write(entitiesContainerPartitionId);

#line default
#line hidden
WriteLiteral("\').css({ \'overflow\': \'inherit\' });\r\n    });\r\n\r\n    function ClearEntityTableState() {\r\n   " +
"     table.fnDestroy();\r\n        $(\"#");

#line 364 "..\..\Areas\Extensibility\Views\Locker\SearchEntities.cshtml"
   Write(entitySearchGroupingPartitionId);

#line default
#line hidden
WriteLiteral("\").hide();\r\n        PrepareEntityTable();\r\n    }\r\n\r\n    function RedrawGlobalDataTable() " +
"{\r\n        table.fnDraw();\r\n    }\r\n\r\n    function GroupByColumn(column) {\r\n        var colum" +
"nIndex = columnsArray[column];\r\n        ClearEntityTableState();\r\n\r\n        $(\"#");

#line 372 "..\..\Areas\Extensibility\Views\Locker\SearchEntities.cshtml"
   Write(entitySearchGroupingPartitionId);

#line default
#line hidden
WriteLiteral("\").show();\r\n        $(\"#");

#line 373 "..\..\Areas\Extensibility\Views\Locker\SearchEntities.cshtml"
   Write(entitySearchGroupingTextPartitionId);

#line default
#line hidden
WriteLiteral("\").text(column);\r\n        $(\".");

#line 374 "..\..\Areas\Extensibility\Views\Locker\SearchEntities.cshtml"
  Write(rowGroupingsPartitionId);

#line default
#line hidden
WriteLiteral("\").hide();\r\n\r\n        table.rowGrouping({\r\n            iGroupingColumnIndex: columnInd" +
"ex\r\n        });\r\n    }\r\n\r\n    function PrepareEntityTable() {\r\n        return $(\'#");

#line 380 "..\..\Areas\Extensibility\Views\Locker\SearchEntities.cshtml"
           Write(entitiesPartitionId);

#line default
#line hidden
WriteLiteral("\').dataTable({\r\n            \"scrollX\": true,\r\n            \"dom\": \'<\"top\"<\"row\"<\"col" +
"-md-6\"l><\"col-md-6\"p>>>rt<\"bottom\"<\"row\"<\"col-md-6\"i><\"col-md-6\"p>>>\',\r\n            \"aoColu" +
"mnDefs\": [");

#line 382 "..\..\Areas\Extensibility\Views\Locker\SearchEntities.cshtml"
                 Write(Html.Raw(dataTablesArrayBuilt));

#line default
#line hidden
WriteLiteral("],\r\n            \"bJQueryUI\": true,\r\n            \"bProcessing\": true,\r\n            " +
"\"bSort\": true,\r\n            \"bFilter\": true,\r\n            \"bServerSide\": true,\r\n            " +
"\"sAjaxSource\": \"");

#line 388 "..\..\Areas\Extensibility\Views\Locker\SearchEntities.cshtml"
                         Write(Html.Raw(Url.Action("LockerEntityData", "Locker", new { partitionId = Model.PartitionId, searchContext = Model.SearchContext, extraInformation = Model.ExtraInformation, parentViewName = Model.ParentViewName })));

#line default
#line hidden
WriteLiteral("\",\r\n            \"aaSorting\": [],\r\n            \"iDisplayLength\": 10,\r\n           " +
" \"aLengthMenu\": [[10, 20, 50, 100], [10, 20, 50, 100]],\r\n            \"fnServerD" +
"ata\": function (sSource, aoData, fnCallback) {\r\n                $.get(sSource, aoD" +
"ata, function (serverData) {\r\n                    var dataOutput = { \"iTotalReco" +
"rds\": 0, \"iTotalDisplayRecords\": 0, \"aaData\": [] };\r\n                    try " +
"{\r\n                        dataOutput = $.parseJSON(serverData);\r\n            " +
"        }\r\n                    catch (err) {\r\n                        $(\"#tabl" +
"eErrorDialog\").dialog({\r\n                            autoResize: true,\r\n      " +
"                      width: \'50%\',\r\n                            height: 450,\r\n" +
"                            title: \"DataTables Error\",\r\n                      " +
"      create: function (event) { $(event.target).parent().css(\'position\', \'fixe" +
"d\').position({ at: \'center\', my: \'center\', of: window }) }\r\n                 " +
"       }).html(serverData);\r\n                    }\r\n                    fnCal" +
"lback(dataOutput);\r\n                });\r\n            },\r\n            ");

#line 408 "..\..\Areas\Extensibility\Views\Locker\SearchEntities.cshtml"
       Write(Html.Raw(selectString));

#line default
#line hidden
WriteLiteral("\r\n        });\r\n    }\r\n\r\n    function Redraw() {\r\n        $(document).ready(funct" +
"ion () {\r\n            RedrawGlobalDataTable();\r\n\r\n            $.get(\"");

#line 414 "..\..\Areas\Extensibility\Views\Locker\SearchEntities.cshtml"
             Write(Url.Action("RenderCurrentSearchTerms", "Locker", new { partitionId = Model.PartitionId, extraInformation = Model.ExtraInformation, parentViewName = Model.ParentViewName, parentViewController = Model.ParentViewController, fromAdapter = Model.FromAdapter }));

#line default
#line hidden
WriteLiteral("&amp;cacheBusting=");

#line 414 "..\..\Areas\Extensibility\Views\Locker\SearchEntities.cshtml"
                                                                                                                                                                                                                                                            Write(Guid.NewGuid().ToString());

#line default
#line hidden
WriteLiteral("\", function (data) {\r\n                $(\'#");

#line 415 "..\..\Areas\Extensibility\Views\Locker\SearchEntities.cshtml"
       Write(currentSearchTermsPartitionId);

#line default
#line hidden
WriteLiteral("\').html(data);\r\n            });\r\n        });\r\n    }\r\n\r\n    function DisplayEntity");

#line 419 "..\..\Areas\Extensibility\Views\Locker\SearchEntities.cshtml"
                         Write(currentViewPartitionIdN);

#line default
#line hidden
WriteLiteral("(entityId, partitionId, scope, exploreDepth) {\r\n        $.get(\"");

#line 420 "..\..\Areas\Extensibility\Views\Locker\SearchEntities.cshtml"
         Write(Url.Action("ViewEntity", "Locker"));

#line default
#line hidden
WriteLiteral("\",\r\n                { entityId: entityId, partitionId: partitionId, scope: scope, exp" +
"loreDepth: exploreDepth, parentPartitionId: \'");

#line 421 "..\..\Areas\Extensibility\Views\Locker\SearchEntities.cshtml"
                                                                     Write(Model.PartitionId);

#line default
#line hidden
WriteLiteral("\', context: \'");

#line 421 "..\..\Areas\Extensibility\Views\Locker\SearchEntities.cshtml"
                                                                                           Write(HttpUtility.JavaScriptStringEncode(Convert.ToString(Model.SearchContext)));

#line default
#line hidden
WriteLiteral("\', extraInformation: \'");

#line 421 "..\..\Areas\Extensibility\Views\Locker\SearchEntities.cshtml"
                                                                                                                                  Write(HttpUtility.JavaScriptStringEncode(Convert.ToString(Model.ExtraInformation)));

#line default
#line hidden
WriteLiteral("\', parentViewName: \'");

#line 421 "..\..\Areas\Extensibility\Views\Locker\SearchEntities.cshtml"
                                                                                                                                                                               Write(HttpUtility.JavaScriptStringEncode(Convert.ToString(Model.ParentViewName)));

#line default
#line hidden
WriteLiteral("\' },\r\n                function(data) {\r\n                    $(\'#RowEntityDisplay-");

Write(currentViewPartitionIdN);

WriteLiteral("\' + \'-\' + entityId + \'-\' + partitionId + \'-\' + exploreDepth)\r\n                    " +
"    .dialog({\r\n                            autoResize: true,\r\n                  " +
"          width: \'auto\',\r\n                            height: 450,\r\n              " +
"              create: function (event) { $(event.target).parent().css(\'position\'," +
" \'fixed\'); }\r\n                        }).html(data);\r\n                });\r\n " +
"   }\r\n\r\n    function DisplayBinary(binaryValue) {\r\n        $.get(\"");

#line 429 "..\..\Areas\Extensibility\Views\Locker\SearchEntities.cshtml"
         Write(Url.Action("BinaryView", currentControllerName));

#line default
#line hidden
WriteLiteral("\",\r\n            { binaryValue: binaryValue },\r\n            function(data) {\r\n          " +
"      $(\'#");

#line 432 "..\..\Areas\Extensibility\Views\Locker\SearchEntities.cshtml"
       Write("BinaryDisplay" + currentViewPartitionIdN);

#line default
#line hidden
WriteLiteral(@"')
                    .dialog({
                        autoResize:true,
                        width:'auto',
                        height: 'auto',
                        create: function (event) { $(event.target).parent().css('position', 'fixed'); }
                    }).html(data);
            });
    }

    function DisplayLongText(textValue) {
        $.get(""");

#line 442 "..\..\Areas\Extensibility\Views\Locker\SearchEntities.cshtml"
         Write(Url.Action("LongTextView", currentControllerName));

#line default
#line hidden
WriteLiteral("\",\r\n            { textValue: textValue },\r\n            function(data) {\r\n          " +
"      $(\'#");

#line 445 "..\..\Areas\Extensibility\Views\Locker\SearchEntities.cshtml"
       Write("LongTextDisplay" + currentViewPartitionIdN);

#line default
#line hidden
WriteLiteral(@"')
                    .dialog({
                        autoResize:true,
                        width:'auto',
                        height: 'auto',
                        create: function (event) { $(event.target).parent().css('position', 'fixed'); }
                    }).html(data);
            });
    }

    function DisplayOrigin");

#line 456 "..\..\Areas\Extensibility\Views\Locker\SearchEntities.cshtml"
                       Write(currentViewPartitionIdN);

#line default
#line hidden
WriteLiteral("(fieldName, entityId, partitionId, exploreDepth) {\r\n        $.get(\"");

#line 457 "..\..\Areas\Extensibility\Views\Locker\SearchEntities.cshtml"
         Write(Url.Action("EntityOrigin", currentControllerName));

#line default
#line hidden
WriteLiteral("\",\r\n            { entityId: entityId, partitionId: partitionId, field: fieldName, ex" +
"ploreDepth: exploreDepth, parentPartitionId: \'");

#line 458 "..\..\Areas\Extensibility\Views\Locker\SearchEntities.cshtml"
                                                                                                                Write(Model.PartitionId);

#line default
#line hidden
WriteLiteral("\' },\r\n            function (data) {\r\n                $(\'#origin-");

#line 460 "..\..\Areas\Extensibility\Views\Locker\SearchEntities.cshtml"
                  Write(currentViewPartitionIdN);

#line default
#line hidden
WriteLiteral("\' + \'-\' + entityId + \'-\' + partitionId + \'-\' + fieldName + \'-\' + exploreDepth)\r\n   " +
"                 .dialog({\r\n                        title: \'");

#line 461 "..\..\Areas\Extensibility\Views\Locker\SearchEntities.cshtml"
                          Write(SchemaResources.OriginValueDialogTitle);

#line default
#line hidden
WriteLiteral("\',\r\n                        autoResize: true,\r\n                        width: \'auto" +
"\',\r\n                        height: \'auto\',\r\n                        create: function" +
" (event) { $(event.target).parent().css(\'position\', \'fixed\'); }\r\n             " +
"       }).html(data);\r\n            });\r\n    }\r\n\r\n    function SelectSearchValueType" +
"Section(operatorContainer, attributeValue, valueTypeLookup, stringValue, boole" +
"anValue, dateValue, timespanValue, dateTimeValue) {\r\n        var completeattrib" +
"uteSelection = \"#\" + attributeValue + \" option:selected\";\r\n        var comple" +
"teoperatorSelection = \"#\" + operatorContainer + \" option:selected\";\r\n\r\n      " +
"  var attribute = \"\";\r\n        $(completeattributeSelection).each(function () " +
"{\r\n            attribute += $(this).val();\r\n        });\r\n\r\n        var opera" +
"tor = \"\";\r\n        $(completeoperatorSelection).each(function () {\r\n          " +
"  operator += $(this).val();\r\n        });\r\n\r\n        var currentValueType = v" +
"alueTypeLookup[attribute][operator];\r\n\r\n        $(\"#\" + stringValue).hide();\r\n" +
"        $(\"#\" + booleanValue).hide();\r\n        $(\"#\" + dateValue).hide();\r\n       " +
" $(\"#\" + timespanValue).hide();\r\n        $(\"#\" + dateTimeValue).hide();\r\n\r\n     " +
"   if (currentValueType == \"\") {\r\n            $(\"attributeContainer\").hide();\r\n" +
"        } else {\r\n            $(\"attributeContainer\").show();\r\n" +
"            if (currentValueType == \"");

#line 492 "..\..\Areas\Extensibility\Views\Locker\SearchEntities.cshtml"
                             Write(ZenmeDor.ValueType.DateType);

#line default
#line hidden
WriteLiteral(@""") {
                $(""#"" + dateValue).show();
            } else if (currentValueType == """);

#line 494 "..\..\Areas\Extensibility\Views\Locker\SearchEntities.cshtml"
                                      Write(ZenmeDor.ValueType.DurationType);

#line default
#line hidden
WriteLiteral(@""") {
                $(""#"" + timespanValue).show();
            } else if (currentValueType == """);

#line 496 "..\..\Areas\Extensibility\Views\Locker\SearchEntities.cshtml"
                                      Write(ZenmeDor.ValueType.TimeType);

#line default
#line hidden
WriteLiteral(@""") {
                $(""#"" + dateTimeValue).show();
            } else if (currentValueType == """);

#line 498 "..\..\Areas\Extensibility\Views\Locker\SearchEntities.cshtml"
                                      Write(ZenmeDor.ValueType.BooleanType);

#line default
#line hidden
WriteLiteral(@""") {
                $(""#"" + booleanValue).show();
            } else {
                $(""#"" + stringValue).show();
            }
        }
    }

    function ShowHideColumnSearchSections(attributeSelectListId, partialIdName, attributeHandler) {
        var completeSelectedSelector = '#' + attributeSelectListId + ' option:selected';

        $(completeSelectedSelector).each(function () {
            var valueName = $(this).text();
            var id = ""#");

#line 511 "..\..\Areas\Extensibility\Views\Locker\SearchEntities.cshtml"
                 Write(operatorContainer);

#line default
#line hidden
WriteLiteral("\" + valueName + partialIdName;\r\n            $(id).show();\r\n            attribu" +
"teHandler(valueName);\r\n        });\r\n\r\n        var completeNotSelectedSelector = \'#\' " +
"+ attributeSelectListId + \' option:not(:selected)\';\r\n\r\n        $(completeNotSe" +
"lectedSelector).each(function () {\r\n            var valueName = $(this).text();\r" +
"\n            var id = \"#");

#line 518 "..\..\Areas\Extensibility\Views\Locker\SearchEntities.cshtml"
                 Write(operatorContainer);

#line default
#line hidden
WriteLiteral("\" + valueName + partialIdName;\r\n            $(id).hide();\r\n        });\r\n   " +
" }\r\n    function RefreshColumnVisibilityDescriptor() {\r\n        if ($(\".");

#line 521 "..\..\Areas\Extensibility\Views\Locker\SearchEntities.cshtml"
              Write(rowVisibilitySettingPartitionClass);

#line default
#line hidden
WriteLiteral(".");

#line 521 "..\..\Areas\Extensibility\Views\Locker\SearchEntities.cshtml"
                                               Write(visibleSettingPartitionClass);

#line default
#line hidden
WriteLiteral("\").length === 0) {\r\n            $(\"#");

#line 522 "..\..\Areas\Extensibility\Views\Locker\SearchEntities.cshtml"
           Write(hiddenColumnsPartitionId);

#line default
#line hidden
WriteLiteral("\").hide();\r\n        }\r\n        else {\r\n            $(\"#");

#line 524 "..\..\Areas\Extensibility\Views\Locker\SearchEntities.cshtml"
           Write(hiddenColumnsPartitionId);

#line default
#line hidden
WriteLiteral("\").show();\r\n        }\r\n    };\r\n</script>\r\n");

WriteLiteral("\r\n");

WriteLiteral("\r\n\r\n");

WriteLiteral("\r\n\r\n");

WriteLiteral("\r\n\r\n");

WriteLiteral("\r\n\r\n");

        }
        #pragma warning restore 1591
    }
}
#pragma warning restore 1591

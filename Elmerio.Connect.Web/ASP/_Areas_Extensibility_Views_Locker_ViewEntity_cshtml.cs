namespace ASP
{
    using System;
    using System.Web;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.Routing;
    using Elmerio.Connect.Web;
    using Elmerio.Connect.Web.Extensions;
    using ZenmeDor;
    using ZenmeDor.Web;
    using Elmerio.Product.IdentityBroker;
    using Elmerio.Product.Plus;



    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Areas/Extensibility/Views/Locker/ViewEntity.cshtml")]
    public class _Areas_Extensibility_Views_Locker_ViewEntity_cshtml : System.Web.Mvc.WebViewPage<Elmerio.Connect.Web.LockerEntityViewInformation>
    {
        public _Areas_Extensibility_Views_Locker_ViewEntity_cshtml()
        {
        }

        public override void Execute()
        {

WriteLiteral("\r\n");




var strippedPartitionId = Model.ParentPartitionId.ToString("N");
var entityValues = Model.EntityValues;
var entityId = Model.EntityId.ToString();
var dialogueTitle = !String.IsNullOrWhiteSpace(Model.EntityDn) ? Model.EntityDn : SchemaResources.ViewEntityDialogTitle;
var entityDisplayElementId = String.Format("#{0}", String.Format("RowEntityDisplay-{0}-{1}-{2}", strippedPartitionId, entityId, Model.PartitionId));

WriteLiteral("\r\n<h3>");

Write(LockerResources.EntityHeading);

WriteLiteral("</h3>\r\n\r\n<div>\r\n    <table class=\"FeintTableRows EntitySchemaRows LeftAlignTable entityViewTable\">\r\n " +
"       <tr>\r\n            <td>\r\n                ");

Write(LockerResources.EntityIdLabel);

WriteLiteral("\r\n            </td>\r\n            <td colspan=\"2\">\r\n                ");

Write(Model.EntityId.ToString());

WriteLiteral("\r\n            </td>\r\n        </tr>\r\n        <tr>\r\n            <td>\r\n           " +
"     ");

Write(EntitySchemaResources.PartitionIdLabel);

WriteLiteral("\r\n            </td>\r\n            <td colspan=\"2\">\r\n                ");

Write(Model.PartitionId.ToString());

WriteLiteral("\r\n            </td>\r\n        </tr>\r\n");



if (Model.EntityCreatedTime != default(System.DateTime))
{

WriteLiteral("            <tr>\r\n                <td>\r\n                    ");

Write(EntitySchemaResources.EntityCreatedLabel);

WriteLiteral("\r\n                </td>\r\n                <td colspan=\"2\">\r\n                    ");

Write(Model.EntityCreatedTime.ToString("u"));

WriteLiteral("\r\n                </td>\r\n            </tr>\r\n");




}

if (Model.EntityModifiedTime != default(System.DateTime))
{

WriteLiteral("            <tr>\r\n                <td>\r\n                    ");

Write(EntitySchemaResources.EntityModifiedLabel);

WriteLiteral("\r\n                </td>\r\n                <td colspan=\"2\">\r\n                    ");

Write(Model.EntityModifiedTime.ToString("u"));

WriteLiteral("\r\n                </td>\r\n            </tr>\r\n");




}

WriteLiteral("\r\n");




foreach (var entityValue in entityValues)
{
    var key = entityValue.Key;
    var value = entityValue.Value;

    var renderValue = new System.Web.HtmlString(LockerEntitySerializer.IsNull(value) ? LockerEntitySerializer.NullDisplay() : HttpUtility.HtmlEncode(value));

    IEntitySchemaFieldDefinitionConfiguration entityConfiguration;
    Model.Schema.TryGetValue(key.ToString(), out entityConfiguration);

    var rowClass = (entityConfiguration == null || !entityConfiguration.Key) ? "standardRow" : "schemaKey";

    var exploreDepth = Model.ExploreDepth + 1;

    var originTargetId = String.Format("origin-{0}-{1}-{2}-{3}-{4}", strippedPartitionId, Model.EntityId, Model.PartitionId, entityValue.Key, exploreDepth);
                                        

WriteLiteral("            <tr class=\"");

Write(rowClass);

WriteLiteral("\">\r\n                <td>\r\n                    <label><b>");

Write(entityValue.Key.ToString());

WriteLiteral("</b></label>\r\n                </td>\r\n                <td>\r\n                    " +
"<span>");

Write(renderValue);

WriteLiteral("</span>\r\n                </td>\r\n                <td>\r\n                    <div " +
"id=\"");

Write(originTargetId);

WriteLiteral("\"></div>\r\n                    <a href=\"javascript:DisplayOrigin");

Write(strippedPartitionId);

WriteLiteral("(\'");

Write(HttpUtility.JavaScriptStringEncode(entityValue.Key.ToString()));

WriteLiteral("\', \'");

Write(Model.EntityId);

WriteLiteral("\', \'");

Write(Model.PartitionId);

WriteLiteral("\', ");

Write(exploreDepth);

WriteLiteral(");\">");

Write(LockerEntityViewResources.OriginInfoText);

WriteLiteral("</a>\r\n                </td>\r\n            </tr>\r\n");




}

WriteLiteral("    </table>\r\n</div>\r\n\r\n<script>\r\n    $(document).ready(function() {\r\n        var " +
"element = $(\'");

Write(entityDisplayElementId);

WriteLiteral("\');\r\n        element.dialog(\'option\', \'title\', \'");

Write(dialogueTitle);

WriteLiteral("\');\r\n        element.parent().position({at : \'center\', my : \'center\', of : window}" +
");\r\n    });\r\n</script>");


        }
    }
}
#pragma warning restore 1591

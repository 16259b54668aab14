/*
 * Renders the details of one sync change as a table. Header rows show the change number, entity
 * type, entity id and partition id, followed by one row per entity value; values not in the
 * changed-field list are greyed and tagged so they can be hidden. FromInboundChange picks both the
 * incoming or outgoing wording and whether the entity is labelled as an adapter or locker entity.
 * The trailing script looks up the containing element by "rowEntityDisplay-" plus the change
 * number, sets its dialog title, recentres it and wires the show and hide toggle for unchanged
 * rows.
 */
namespace ASP
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Web;
    using System.Web.Mvc;
    using System.Web.Mvc.Html;
    /// <summary>
    /// An mvc view page for <see cref="T:System.Web.Mvc.WebViewPage`1" /> on path "~/Areas/Extensibility/Views/Link/SyncChangeEntityView.cshtml".
    /// </summary>
    /// <seealso cref="T:System.Web.Mvc.WebViewPage`1" />
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    [global::System.Web.WebPages.PageVirtualPathAttribute("~/Areas/Extensibility/Views/Link/SyncChangeEntityView.cshtml")]
    public class _Areas_Extensibility_Views_Link_SyncChangeEntityView_cshtml : System.Web.Mvc.WebViewPage<Elmerio.Connect.Web.SyncChangeEntityViewInformation>
    {
        /// <summary>
        /// Specialized ctor.
        /// </summary>
        /// <inheritdoc />
        public _Areas_Extensibility_Views_Link_SyncChangeEntityView_cshtml()
        {
        }

        /// <inheritdoc />
        public override void Execute()
        {
            WriteLiteral("    \r\n");
    
            // The direction text feeds the title template on the next line. For example, inbound
            // change 42 fills SyncChangeEntityViewTitleTemplate with IncomingJobText and 42.
            string SyncChangeViewDirectionTemplate = (Model.FromInboundChange) ? Elmerio.Connect.Web.LinkResources.IncomingJobText : Elmerio.Connect.Web.LinkResources.OutgoingJobText;
            string SyncChangeEntityViewTitle = String.Format(Elmerio.Connect.Web.LinkResources.SyncChangeEntityViewTitleTemplate, SyncChangeViewDirectionTemplate, Model.ChangeNumber);
            String EntityType = (Model.FromInboundChange) ? Elmerio.Connect.Web.LinkResources.SyncChangeEntityViewAdapterType : Elmerio.Connect.Web.LinkResources.SyncChangeEntityViewLockerType;
            // The partition row's label is built from the same adapter-or-locker choice as
            // EntityType, so both rows always name the same kind of entity.
            String IdType = string.Format(Elmerio.Connect.Web.LinkResources.SyncChangeEntityViewIdTypeTemplate, EntityType);
            // The script below finds its element as this prefix plus ChangeNumber, so change 42
            // looks up "#rowEntityDisplay-42". That element is not written by this view, so it
            // must already exist on the page with exactly that id.
            string RowEntityDisplayPrefix = "rowEntityDisplay-";
            
            
            WriteLiteral("\r\n<h3>");
            
            
            Write(SyncChangeEntityViewTitle);
            
            
            WriteLiteral("</h3>\r\n\r\n<div>\r\n    <table class=\"FeintTableRows EntitySchemaRows LeftAlignTable entityViewTable\" style=\"border-spacing: 22px;\">\r\n        <tr>\r\n            <td style=\"min-width: 120px;\">");
            
            
            Write(Elmerio.Connect.Web.LinkResources.SyncChangeEntityViewChangeNumberLabel);
            
            
            WriteLiteral("</td>\r\n            <td>");
            
            
            Write(Model.ChangeNumber);
            
            
            WriteLiteral("</td>\r\n        </tr>\r\n        <tr>\r\n            <td>");
            
            
            Write(Elmerio.Connect.Web.LinkResources.SyncChangeEntityViewEntityTypeLabel);
            
            
            WriteLiteral("</td>\r\n            <td>");
            
            
            Write(EntityType);
            
            
            WriteLiteral("</td>\r\n        </tr>\r\n        <tr>\r\n            <td>");
            
            
            Write(Elmerio.Connect.Web.LinkResources.SyncChangeEntityViewEntityIdLabel);
            
            
            WriteLiteral("</td>\r\n            <td>");
            
            
            Write(Model.EntityId);
            
            
            WriteLiteral("</td>\r\n        </tr>\r\n        <tr>\r\n            <td>");
            
            
            Write(IdType);
            
            
            WriteLiteral("</td>\r\n            <td>");
            
            
            Write(Model.PartitionId);
            
            
            WriteLiteral("</td>\r\n        </tr>\r\n        \r\n");
            
            
            
            // The "Changed" row appears only when at least one changed field is listed. With an
            // empty list, every value row is shown normally and no toggle links are rendered.
            if (Model.ChangedFields.Any())
            {
                
                WriteLiteral("            <tr>\r\n                <td>Changed</td>\r\n                <td>");
                
                
                Write(String.Join(", ", Model.ChangedFields));
                
                
                WriteLiteral("</td>\r\n            </tr>\r\n");
                
            }
            
            
            WriteLiteral("        \r\n        <tr><td colspan=\"2\"><hr style=\"margin-top: 4px; margin-bottom: 4px;\" /></" +
"td></tr>\r\n\r\n");
            
            
            foreach (KeyValuePair<Elmerio.Product.IdentityBroker.AdapterEntityValueCollectionKey, string> f in Model.EntityValues)
            {
                // Values that LockerEntitySerializer.IsNull reports as null show its NullDisplay()
                // output without encoding. All other values are HTML-encoded here and wrapped in
                // MvcHtmlString, so Write does not encode them a second time.
                var value = new MvcHtmlString(Elmerio.Connect.Web.LockerEntitySerializer.IsNull(f.Value) ? Elmerio.Connect.Web.LockerEntitySerializer.NullDisplay() : HttpUtility.HtmlEncode(f.Value));
                // A row is marked unchanged only when a changed list exists and does not contain
                // the key's ToString() form. The match is exact, so the key's string form must
                // equal the names in ChangedFields. The noChange class is what HideNoChange
                // toggles.
                var hideRowAttributes = new MvcHtmlString(Model.ChangedFields.Any() && !Model.ChangedFields.Contains(f.Key.ToString()) ? "style=\"color: #9d9d9d;\" class=\"noChange\"" : string.Empty);
                
                WriteLiteral("            <tr ");
                
                
                Write(hideRowAttributes);
                
                
                WriteLiteral(">\r\n                <td style=\"font-weight: bold;\">");
                
                
                Write(f.Key);
                
                
                WriteLiteral("</td>\r\n                <td>");
                
                
                Write(value);
                
                
                WriteLiteral("</td>\r\n            </tr>\r\n");
                
            }
            
            
            WriteLiteral("        \r\n");
            
            
            // The toggle links are needed only when rows can carry noChange, and that requires a
            // non-empty changed list, so this condition mirrors the one used for each row.
            if (Model.ChangedFields.Any())
            {
                
                WriteLiteral("            <tr>\r\n                <td colspan=\"2\">\r\n                    <a href=\"javascript:void(0)\" onclick=\"HideNoChange(true)\" id=\"hideUnchanged\">Show only fields with pending change</a>\r\n                    <a href=\"javascript:void(0)\" onclick=\"HideNoChange(false)\" id=\"showUnchanged\">Show all fields</a>\r\n                </td>\r\n            </tr>\r\n");
                
            }
            
            
            WriteLiteral("    </table>\r\n</div>\r\n\r\n<script>\r\n    $(document).ready(function() {\r\n        var ele" +
"ment = $(\'#");
            
            
            Write(RowEntityDisplayPrefix);
            
            
            Write(Model.ChangeNumber);
            
            
            WriteLiteral("\');\r\n        element.dialog(\'option\', \'title\', \'");
            
            
            Write(Elmerio.Connect.Web.LinkResources.SyncChangeEntityViewDialogTitle);
            
            
            // On load, HideNoChange(false) shows every row and leaves only the "Show only fields
            // with pending change" link visible; each link then swaps to the other. When no links
            // or noChange rows were rendered, the lookups match nothing and the calls have no
            // effect.
            WriteLiteral("\');\r\n        element.parent().position({ at: \'center\', my: \'center\', of: window });\r\n\r" +
"\n        HideNoChange(false);\r\n    });\r\n\r\n    function HideNoChange(hide) {\r\n        var hideB" +
"utton = $(\'#hideUnchanged\')\r\n        var showButton = $(\'#showUnchanged\')\r\n\r\n        if (hide" +
") {\r\n            hideButton.hide();\r\n            showButton.show();\r\n        } else {\r\n        " +
"    hideButton.show();\r\n            showButton.hide();\r\n        }\r\n\r\n        $(\".noChange\").eac" +
"h(function() {\r\n            if (hide) {\r\n                $(this).hide();\r\n            } else {" +
"\r\n                $(this).show();\r\n            }\r\n        });\r\n    }\r\n</script>");
        }
    }
}
#pragma warning restore 1591

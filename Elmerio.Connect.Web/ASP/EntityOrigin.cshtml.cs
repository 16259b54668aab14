namespace ASP
{
    using BoC.Web.Mvc.PrecompiledViews;
    using System;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Runtime.CompilerServices;
    using System.Web;
    using System.Web.Helpers;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.Routing;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.WebPages;
    using System.Web.WebPages.Html;
    using Elmerio.Connect.Web;
    using Elmerio.Connect.Web.Extensions;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Areas/Extensibility/Views/Locker/EntityOrigin.cshtml")]
    public class _Areas_Extensibility_Views_Locker_EntityOrigin_cshtml : System.Web.Mvc.WebViewPage<Elmerio.Connect.Web.LockerEntityOriginViewInformation>
    {
        public System.Web.WebPages.HelperResult RecordDisplay(Elmerio.Product.IdentityBroker.EntityValueOriginRemotingRecord record,
                                                              string identifier,
                                                              Func<Elmerio.Product.IdentityBroker.EntityValueOriginRemotingRecord, Elmerio.Product.IdentityBroker.EntityValueOriginRemotingRecord[]> getInnerRecords,
                                                              string parentPartitionIdN) {
 return new System.Web.WebPages.HelperResult(__razor_helper_writer => {
WriteLiteralTo(__razor_helper_writer, "    <div id=\"");

WriteTo(__razor_helper_writer, String.Format("{0}Container", identifier));

WriteLiteralTo(__razor_helper_writer, "\">");

WriteLiteralTo(__razor_helper_writer, "\r\n");

WriteLiteralTo(__razor_helper_writer, "\r\n");


string id = String.Format("{0}Table", identifier);
Elmerio.Product.IdentityBroker.EntityValueOriginRemotingRecord[] inner = getInnerRecords(record);

#line 23 "..\..\Areas\Extensibility\Views\Locker\EntityOrigin.cshtml"
         if (inner.Any(ir => ir.RecordType != Elmerio.Product.IdentityBroker.OriginRecordType.LDAP))
        {

#line default
#line hidden
WriteLiteralTo(__razor_helper_writer, "            <h4>");

#line 25 "..\..\Areas\Extensibility\Views\Locker\EntityOrigin.cshtml"
           WriteTo(__razor_helper_writer, identifier);

#line default
#line hidden
WriteLiteralTo(__razor_helper_writer, "</h4>\r\n");

            WriteLiteralTo(__razor_helper_writer, "            <table id=\"");

#line 26 "..\..\Areas\Extensibility\Views\Locker\EntityOrigin.cshtml"
                  WriteTo(__razor_helper_writer, id);

#line default
#line hidden
WriteLiteralTo(__razor_helper_writer, "\" class=\"originTable\">\r\n                <tr>\r\n                    <th>");

#line 28 "..\..\Areas\Extensibility\Views\Locker\EntityOrigin.cshtml"
                   WriteTo(__razor_helper_writer, LockerEntityViewResources.StepTitle);

#line default
#line hidden
WriteLiteralTo(__razor_helper_writer, "</th>\r\n                    <th>");

#line 29 "..\..\Areas\Extensibility\Views\Locker\EntityOrigin.cshtml"
                   WriteTo(__razor_helper_writer, LockerEntityViewResources.EntityIdTitle);

#line default
#line hidden
WriteLiteralTo(__razor_helper_writer, "</th>\r\n                    <th>");

#line 30 "..\..\Areas\Extensibility\Views\Locker\EntityOrigin.cshtml"
                   WriteTo(__razor_helper_writer, LockerEntityViewResources.PartitionIdTitle);

#line default
#line hidden
WriteLiteralTo(__razor_helper_writer, "</th>\r\n                    <th>");

#line 31 "..\..\Areas\Extensibility\Views\Locker\EntityOrigin.cshtml"
                   WriteTo(__razor_helper_writer, LockerEntityViewResources.FieldTitle);

#line default
#line hidden
WriteLiteralTo(__razor_helper_writer, "</th>\r\n                    <th>");

#line 32 "..\..\Areas\Extensibility\Views\Locker\EntityOrigin.cshtml"
                   WriteTo(__razor_helper_writer, LockerEntityViewResources.TypeTitle);

#line default
#line hidden
WriteLiteralTo(__razor_helper_writer, "</th>\r\n                </tr>\r\n                ");

#line 34 "..\..\Areas\Extensibility\Views\Locker\EntityOrigin.cshtml"
           WriteTo(__razor_helper_writer, RecordRows(1, identifier, inner, getInnerRecords, parentPartitionIdN));

#line default
#line hidden
WriteLiteralTo(__razor_helper_writer, "\r\n            </table>\r\n");

#line 36 "..\..\Areas\Extensibility\Views\Locker\EntityOrigin.cshtml"
        }
        else
        {

#line default
#line hidden
WriteLiteralTo(__razor_helper_writer, "            <h4>");

#line 38 "..\..\Areas\Extensibility\Views\Locker\EntityOrigin.cshtml"
           WriteTo(__razor_helper_writer, String.Format(LockerEntityViewResources.NoSpaceTitle, identifier));

#line default
#line hidden
WriteLiteralTo(__razor_helper_writer, "</h4>\r\n");

#line 39 "..\..\Areas\Extensibility\Views\Locker\EntityOrigin.cshtml"
        }

#line default
#line hidden
WriteLiteralTo(__razor_helper_writer, "    </div>\r\n");

});

}

public System.Web.WebPages.HelperResult RecordRows(int depth, string recordType, Elmerio.Product.IdentityBroker.EntityValueOriginRemotingRecord[] innerRecords, Func<Elmerio.Product.IdentityBroker.EntityValueOriginRemotingRecord, Elmerio.Product.IdentityBroker.EntityValueOriginRemotingRecord[]> getInnerRecords, string parentPartitionIdN) {
 return new System.Web.WebPages.HelperResult(__razor_helper_writer => {

int count = 0;
            foreach (var ir in innerRecords)
            {
                int depthCount = this.Model.ExploreDepth + 1;

#line 48 "..\..\Areas\Extensibility\Views\Locker\EntityOrigin.cshtml"
                 if (ir.RecordType.Equals(Elmerio.Product.IdentityBroker.OriginRecordType.LDAP))
                {

#line default
#line hidden
WriteTo(__razor_helper_writer, BoundaryRow(recordType, parentPartitionIdN, depth + 1, LockerEntityViewResources.LDAPEntranceBoundaryMessage));

#line 50 "..\..\Areas\Extensibility\Views\Locker\EntityOrigin.cshtml"
                }
                else
                {

#line default
#line hidden
                    string entityDisplayPartDivId = String.Format("RowEntityDisplay-{0}-{1}-{2}-{3}",
                                                                  parentPartitionIdN,
                                                                  ir.ValueKey.EntityId,
                                                                  ir.ValueKey.PartitionId,
                                                                  depthCount);
                    string fieldDisplayPartDivId = String.Format("origin-{0}-{1}-{2}-{3}-{4}",
                                                                 parentPartitionIdN,
                                                                 ir.ValueKey.EntityId,
                                                                 ir.ValueKey.PartitionId,
                                                                 ir.ValueKey.Field,
                                                                 depthCount);

WriteLiteralTo(__razor_helper_writer, "        ");

WriteLiteralTo(__razor_helper_writer, "<tr id=\"");

#line 67 "..\..\Areas\Extensibility\Views\Locker\EntityOrigin.cshtml"
                                          WriteTo(__razor_helper_writer, RecordRowId(recordType, parentPartitionIdN, depth, count));

#line default
#line hidden
WriteLiteralTo(__razor_helper_writer, "\" class=\"");

#line 67 "..\..\Areas\Extensibility\Views\Locker\EntityOrigin.cshtml"
                                                                                                  WriteTo(__razor_helper_writer, RecordRowClass(depth));

#line default
#line hidden
WriteLiteralTo(__razor_helper_writer, "\">\r\n            <td>");

#line 68 "..\..\Areas\Extensibility\Views\Locker\EntityOrigin.cshtml"
           WriteTo(__razor_helper_writer, depth);

#line default
#line hidden
WriteLiteralTo(__razor_helper_writer, "</td>\r\n            <td>\r\n                ");

WriteLiteralTo(__razor_helper_writer, "<div id=\"");

#line 70 "..\..\Areas\Extensibility\Views\Locker\EntityOrigin.cshtml"
                           WriteTo(__razor_helper_writer, entityDisplayPartDivId);

#line default
#line hidden
WriteLiteralTo(__razor_helper_writer, "\"></div>");

WriteLiteralTo(__razor_helper_writer, "\r\n                ");

WriteLiteralTo(__razor_helper_writer, "<a href=\"javascript:DisplayEntity");

#line 71 "..\..\Areas\Extensibility\Views\Locker\EntityOrigin.cshtml"
                                                                   WriteTo(__razor_helper_writer, parentPartitionIdN);

#line default
#line hidden
WriteLiteralTo(__razor_helper_writer, "(\'");

#line 71 "..\..\Areas\Extensibility\Views\Locker\EntityOrigin.cshtml"
                                                                                          WriteTo(__razor_helper_writer, ir.ValueKey.EntityId);

#line default
#line hidden
WriteLiteralTo(__razor_helper_writer, "\', \'");

#line 71 "..\..\Areas\Extensibility\Views\Locker\EntityOrigin.cshtml"
                                                                                                                    WriteTo(__razor_helper_writer, ir.ValueKey.PartitionId);

#line default
#line hidden
WriteLiteralTo(__razor_helper_writer, "\', \'");

#line 71 "..\..\Areas\Extensibility\Views\Locker\EntityOrigin.cshtml"
                                                                                                                                                   WriteTo(__razor_helper_writer, ValueScope(ir.RecordType));

#line default
#line hidden
WriteLiteralTo(__razor_helper_writer, "\', ");

#line 71 "..\..\Areas\Extensibility\Views\Locker\EntityOrigin.cshtml"
                                                                                                                                                                                 WriteTo(__razor_helper_writer, depthCount);

#line default
#line hidden
WriteLiteralTo(__razor_helper_writer, ");\">");

WriteLiteralTo(__razor_helper_writer, "\r\n                    ");

#line 72 "..\..\Areas\Extensibility\Views\Locker\EntityOrigin.cshtml"
               WriteTo(__razor_helper_writer, ir.ValueKey.EntityId);

#line default
#line hidden
WriteLiteralTo(__razor_helper_writer, "\r\n                ");

WriteLiteralTo(__razor_helper_writer, "</a>\r\n            </td>\r\n            <td>");

#line 74 "..\..\Areas\Extensibility\Views\Locker\EntityOrigin.cshtml"
           WriteTo(__razor_helper_writer, ir.ValueKey.PartitionId);

#line default
#line hidden
WriteLiteralTo(__razor_helper_writer, "</td>\r\n            <td>\r\n                ");

WriteLiteralTo(__razor_helper_writer, "<div id=\"");

#line 76 "..\..\Areas\Extensibility\Views\Locker\EntityOrigin.cshtml"
                           WriteTo(__razor_helper_writer, fieldDisplayPartDivId);

#line default
#line hidden
WriteLiteralTo(__razor_helper_writer, "\"></div>");

WriteLiteralTo(__razor_helper_writer, "\r\n                ");

WriteLiteralTo(__razor_helper_writer, "<a href=\"javascript:DisplayOrigin");

#line 77 "..\..\Areas\Extensibility\Views\Locker\EntityOrigin.cshtml"
                                                                   WriteTo(__razor_helper_writer, parentPartitionIdN);

#line default
#line hidden
WriteLiteralTo(__razor_helper_writer, "(\'");

#line 77 "..\..\Areas\Extensibility\Views\Locker\EntityOrigin.cshtml"
                                                                                       WriteTo(__razor_helper_writer, Uri.EscapeDataString(HttpUtility.JavaScriptStringEncode(ir.ValueKey.Field ?? String.Empty)));

#line default
#line hidden
WriteLiteralTo(__razor_helper_writer, "\', \'");

#line 77 "..\..\Areas\Extensibility\Views\Locker\EntityOrigin.cshtml"
                                                                                                          WriteTo(__razor_helper_writer, ir.ValueKey.EntityId);

#line default
#line hidden
WriteLiteralTo(__razor_helper_writer, "\', \'");

#line 77 "..\..\Areas\Extensibility\Views\Locker\EntityOrigin.cshtml"
                                                                                                                                     WriteTo(__razor_helper_writer, ir.ValueKey.PartitionId);

#line default
#line hidden
WriteLiteralTo(__razor_helper_writer, "\', ");

#line 77 "..\..\Areas\Extensibility\Views\Locker\EntityOrigin.cshtml"
                                                                                                                                                                  WriteTo(__razor_helper_writer, depthCount);

#line default
#line hidden
WriteLiteralTo(__razor_helper_writer, ");\">");

WriteLiteralTo(__razor_helper_writer, "\r\n                    ");

#line 78 "..\..\Areas\Extensibility\Views\Locker\EntityOrigin.cshtml"
               WriteTo(__razor_helper_writer, ir.ValueKey.Field);

#line default
#line hidden
WriteLiteralTo(__razor_helper_writer, "\r\n                ");

WriteLiteralTo(__razor_helper_writer, "</a>\r\n            </td>\r\n            <td>");

#line 80 "..\..\Areas\Extensibility\Views\Locker\EntityOrigin.cshtml"
           WriteTo(__razor_helper_writer, ValueSource(ir.RecordType));

#line default
#line hidden
WriteLiteralTo(__razor_helper_writer, "</td>\r\n        </tr>\r\n");

#line 83 "..\..\Areas\Extensibility\Views\Locker\EntityOrigin.cshtml"
            count++;
            if (ir.Initial)
            {

#line default
#line hidden
WriteTo(__razor_helper_writer, BoundaryRow(recordType, parentPartitionIdN, depth + 1, LockerEntityViewResources.ValueEntranceBoundaryMessage));

#line 85 "..\..\Areas\Extensibility\Views\Locker\EntityOrigin.cshtml"
            }
            else if (ir.Terminal)
            {

#line default
#line hidden
WriteTo(__razor_helper_writer, BoundaryRow(recordType, parentPartitionIdN, depth + 1, LockerEntityViewResources.ValueExitBoundaryMessage));

#line 88 "..\..\Areas\Extensibility\Views\Locker\EntityOrigin.cshtml"
            }

#line default
#line hidden
WriteTo(__razor_helper_writer, RecordRows(depth + 1, recordType, getInnerRecords(ir), getInnerRecords, parentPartitionIdN));

#line 91 "..\..\Areas\Extensibility\Views\Locker\EntityOrigin.cshtml"
                }
    }

#line default
#line hidden
});

}

public System.Web.WebPages.HelperResult ValueSource(Elmerio.Product.IdentityBroker.OriginRecordType recordType) {
 return new System.Web.WebPages.HelperResult(__razor_helper_writer => {

        if (recordType == Elmerio.Product.IdentityBroker.OriginRecordType.PlugIn)
        {

#line default
#line hidden
WriteTo(__razor_helper_writer, Html.Raw(LockerEntityViewResources.RecordTypePlugInName));

#line 94 "..\..\Areas\Extensibility\Views\Locker\EntityOrigin.cshtml"
        }
        else if (recordType == Elmerio.Product.IdentityBroker.OriginRecordType.Connector)
        {

#line default
#line hidden
WriteTo(__razor_helper_writer, Html.Raw(LockerEntityViewResources.RecordTypeConnectorName));

#line 96 "..\..\Areas\Extensibility\Views\Locker\EntityOrigin.cshtml"
        }
        else if (recordType == Elmerio.Product.IdentityBroker.OriginRecordType.Adapter)
        {

#line default
#line hidden
WriteTo(__razor_helper_writer, Html.Raw(LockerEntityViewResources.RecordTypeAdapterName));

#line 98 "..\..\Areas\Extensibility\Views\Locker\EntityOrigin.cshtml"
        }
        else
        {

#line default
#line hidden
WriteTo(__razor_helper_writer, Html.Raw(LockerEntityViewResources.RecordTypeUnknownName));

#line 100 "..\..\Areas\Extensibility\Views\Locker\EntityOrigin.cshtml"
        }

#line default
#line hidden
});

}

public System.Web.WebPages.HelperResult ValueScope(Elmerio.Product.IdentityBroker.OriginRecordType recordType) {
 return new System.Web.WebPages.HelperResult(__razor_helper_writer => {

        if (recordType == Elmerio.Product.IdentityBroker.OriginRecordType.PlugIn)
        {

#line default
#line hidden
WriteTo(__razor_helper_writer, Html.Raw("locker"));

#line 104 "..\..\Areas\Extensibility\Views\Locker\EntityOrigin.cshtml"
        }
        else if (recordType == Elmerio.Product.IdentityBroker.OriginRecordType.Connector)
        {

#line default
#line hidden
WriteTo(__razor_helper_writer, Html.Raw("connector"));

#line 106 "..\..\Areas\Extensibility\Views\Locker\EntityOrigin.cshtml"
        }
        else if (recordType == Elmerio.Product.IdentityBroker.OriginRecordType.Adapter)
        {

#line default
#line hidden
WriteTo(__razor_helper_writer, Html.Raw("adapter"));

#line 108 "..\..\Areas\Extensibility\Views\Locker\EntityOrigin.cshtml"
        }

#line default
#line hidden
});

}

public System.Web.WebPages.HelperResult SearchContext(Elmerio.Product.IdentityBroker.OriginRecordType recordType, string currentControllerName) {
 return new System.Web.WebPages.HelperResult(__razor_helper_writer => {

        if (recordType == Elmerio.Product.IdentityBroker.OriginRecordType.PlugIn)
        {

#line default
#line hidden
WriteTo(__razor_helper_writer, Html.Raw("plugin"));

#line 112 "..\..\Areas\Extensibility\Views\Locker\EntityOrigin.cshtml"
        }
        else if ((recordType == Elmerio.Product.IdentityBroker.OriginRecordType.Connector && currentControllerName == "Connector") ||
                 (recordType == Elmerio.Product.IdentityBroker.OriginRecordType.Adapter && currentControllerName == "Adapter"))
        {

#line default
#line hidden
WriteTo(__razor_helper_writer, Html.Raw("all"));

#line 115 "..\..\Areas\Extensibility\Views\Locker\EntityOrigin.cshtml"
        }
        else
        {

#line default
#line hidden
WriteTo(__razor_helper_writer, Html.Raw("foreign"));

#line 117 "..\..\Areas\Extensibility\Views\Locker\EntityOrigin.cshtml"
        }

#line default
#line hidden
});

}

public System.Web.WebPages.HelperResult BoundaryRow(string rowType, string parentPartitionIdN, int depth, string message) {
 return new System.Web.WebPages.HelperResult(__razor_helper_writer => {
WriteLiteralTo(__razor_helper_writer, "    <tr id=\"");

WriteTo(__razor_helper_writer, RecordRowId(rowType, parentPartitionIdN, depth, 0));

WriteLiteralTo(__razor_helper_writer, "\" class=\"originBoundryRow\">\r\n        <td colspan=\"5\">");

#line 125 "..\..\Areas\Extensibility\Views\Locker\EntityOrigin.cshtml"
                  WriteTo(__razor_helper_writer, message);

#line default
#line hidden
WriteLiteralTo(__razor_helper_writer, "</td>\r\n    </tr>\r\n");

});

}

public System.Web.WebPages.HelperResult RecordRowClass(int depth) {
 return new System.Web.WebPages.HelperResult(__razor_helper_writer => {

        WriteTo(__razor_helper_writer, Html.Raw(depth % 2 != 0 ? "odd" : "notOdd"));

});

}

public System.Web.WebPages.HelperResult RecordRowId(string recordType, string parentPartitionIdN, int depth, int count) {
 return new System.Web.WebPages.HelperResult(__razor_helper_writer => {
WriteTo(__razor_helper_writer, Html.Raw(String.Format("recordRow-{0}-{1}-{2}-{3}",
                                           parentPartitionIdN,
                                           recordType,
                                           depth,
                                           count)));

});

}

        public _Areas_Extensibility_Views_Locker_EntityOrigin_cshtml()
        {
        }

        public override void Execute()
        {
WriteLiteral("\r\n");

#line 4 "..\..\Areas\Extensibility\Views\Locker\EntityOrigin.cshtml"
  
    string parentPartitionIdN = this.Model.ParentPartitionId.ToString("N");
    Elmerio.Product.IdentityBroker.OriginRemotingKey key = this.Model.Record.ValueKey;
    string entityId = key != null ? key.EntityId.ToString() : LockerEntityViewResources.NoKeyEntityIdMessage;
    string partitionId = key != null ? key.PartitionId.ToString() : LockerEntityViewResources.NoKeyPartitionIdMessage;
    string field = key != null ? key.Field : LockerEntityViewResources.NoKeyFieldMessage;
    string type = this.Model.Record.RecordType.ToString();
    string scrollTo = String.Format("#{0}",
                                      String.Format("origin-{0}-{1}-{2}-{3}-{4}", parentPartitionIdN, entityId, partitionId, field, this.Model.ExploreDepth)
        );

#line default
#line hidden
WriteLiteral("\r\n<div>\r\n    <table class=\"FeintTableRows EntitySchemaRows LeftAlignTable\">\r\n        <tr" +
">\r\n            <td><b>");

#line 15 "..\..\Areas\Extensibility\Views\Locker\EntityOrigin.cshtml"
              Write(LockerEntityViewResources.EntityIdTitle);

#line default
#line hidden
WriteLiteral("</b></td>\r\n            <td>");

#line 16 "..\..\Areas\Extensibility\Views\Locker\EntityOrigin.cshtml"
           Write(entityId);

#line default
#line hidden
WriteLiteral("</td>\r\n        </tr>\r\n        <tr>\r\n            <td><b>");

#line 18 "..\..\Areas\Extensibility\Views\Locker\EntityOrigin.cshtml"
              Write(LockerEntityViewResources.PartitionIdTitle);

#line default
#line hidden
WriteLiteral("</b></td>\r\n            <td>");

#line 19 "..\..\Areas\Extensibility\Views\Locker\EntityOrigin.cshtml"
           Write(partitionId);

#line default
#line hidden
WriteLiteral("</td>\r\n        </tr>\r\n        <tr>\r\n            <td><b>");

#line 21 "..\..\Areas\Extensibility\Views\Locker\EntityOrigin.cshtml"
              Write(LockerEntityViewResources.FieldTitle);

#line default
#line hidden
WriteLiteral("</b></td>\r\n            <td>");

#line 22 "..\..\Areas\Extensibility\Views\Locker\EntityOrigin.cshtml"
           Write(field);

#line default
#line hidden
WriteLiteral("</td>\r\n        </tr>\r\n        <tr>\r\n            <td><b>");

#line 24 "..\..\Areas\Extensibility\Views\Locker\EntityOrigin.cshtml"
              Write(LockerEntityViewResources.TypeTitle);

#line default
#line hidden
WriteLiteral("</b></td>\r\n            <td>");

#line 25 "..\..\Areas\Extensibility\Views\Locker\EntityOrigin.cshtml"
           Write(type);

#line default
#line hidden
WriteLiteral("</td>\r\n        </tr>\r\n    </table>\r\n</div>\r\n\r\n<br />\r\n");

#line 30 "..\..\Areas\Extensibility\Views\Locker\EntityOrigin.cshtml"
Write(RecordDisplay(this.Model.Record, LockerEntityViewResources.AncestorsTitle, r => r.Ancestors, parentPartitionIdN));

#line default
#line hidden
WriteLiteral("\r\n<br />\r\n");

#line 32 "..\..\Areas\Extensibility\Views\Locker\EntityOrigin.cshtml"
Write(RecordDisplay(this.Model.Record, LockerEntityViewResources.DescendantsTitle, r => r.Descendants, parentPartitionIdN));

#line default
#line hidden
WriteLiteral("\r\n\r\n");

#line 34 "..\..\Areas\Extensibility\Views\Locker\EntityOrigin.cshtml"
    

#line default
#line hidden
WriteLiteral("\r\n\r\n");

#line 39 "..\..\Areas\Extensibility\Views\Locker\EntityOrigin.cshtml"
 

#line default
#line hidden
WriteLiteral("\r\n\r\n");

#line 60 "..\..\Areas\Extensibility\Views\Locker\EntityOrigin.cshtml"
 

#line default
#line hidden
WriteLiteral("\r\n\r\n");

#line 94 "..\..\Areas\Extensibility\Views\Locker\EntityOrigin.cshtml"
 

#line default
#line hidden
WriteLiteral("\r\n\r\n");

#line 104 "..\..\Areas\Extensibility\Views\Locker\EntityOrigin.cshtml"
 

#line default
#line hidden
WriteLiteral("\r\n\r\n");

#line 112 "..\..\Areas\Extensibility\Views\Locker\EntityOrigin.cshtml"
 

#line default
#line hidden
WriteLiteral("\r\n\r\n");

#line 122 "..\..\Areas\Extensibility\Views\Locker\EntityOrigin.cshtml"
 

#line default
#line hidden
WriteLiteral("\r\n\r\n");

WriteLiteral("\r\n\r\n<script>\r\n    $(document).ready(function() {\r\n        var element = $('");

#line 131 "..\..\Areas\Extensibility\Views\Locker\EntityOrigin.cshtml"
                    Write(scrollTo);

#line default
#line hidden
WriteLiteral("').parent();\r\n        element.position({ at: 'center', my: 'center', of: window });\r\n    });\r\n</script>");
        }
    }
}
#pragma warning restore 1591

namespace ASP
{
    using System;
    using System.Linq;
    using System.Web;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.Routing;
    using System.Web.Security;
    using System.Web.UI;
    using Elmerio.Connect.Web.Models;
    using ZenmeDor.Exception;
    using ZenmeDor.Web;
    using ZenmeDor.Web.Authorization;
    using Elmerio.Plus.Link.Shared;
    using Elmerio.Product.Plus;
    
    #line 1 "..\..\Areas\Extensibility\Views\Link\LinkDetails.cshtml"
    using Elmerio.Connect.Web;
    
    #line default
    #line hidden
    using System.Web.WebPages.Html;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Areas/Extensibility/Views/Link/LinkDetails.cshtml")]
    public class _Areas_Extensibility_Views_Link_LinkDetails_cshtml : System.Web.Mvc.WebViewPage<Elmerio.Connect.Web.LinkDetailViewInformation>
    {
public System.Web.WebPages.HelperResult RenderProvisioningTasks(string divId, string titleText, string addUrl, string addId, string addAlt, string addText, string tasksDiv, System.Guid linkId, bool incoming, Elmerio.Product.Plus.ProvisioningStep step) {
            return new System.Web.WebPages.HelperResult(__razor_helper_writer => {





            
            #line 110 "..\..\Areas\Extensibility\Views\Link\LinkDetails.cshtml"
      WriteLiteralTo(__razor_helper_writer, "    <div id=\"");

            
            #line default
            #line hidden
            
            #line 111 "..\..\Areas\Extensibility\Views\Link\LinkDetails.cshtml"
WriteTo(__razor_helper_writer, divId);

            
            #line default
            #line hidden
            
            #line 111 "..\..\Areas\Extensibility\Views\Link\LinkDetails.cshtml"
                           WriteLiteralTo(__razor_helper_writer, @""">
        <div class=""LinkDetailsViewSection2ndHeader"">
            <h3 class=""inlineHeader"">");

            
            #line default
            #line hidden
            
            #line 113 "..\..\Areas\Extensibility\Views\Link\LinkDetails.cshtml"
                               WriteTo(__razor_helper_writer, titleText);

            
            #line default
            #line hidden
            
            #line 113 "..\..\Areas\Extensibility\Views\Link\LinkDetails.cshtml"
                                            WriteLiteralTo(__razor_helper_writer, @"</h3>
            <span class=""LinksOperationsButton"">
");

            
            #line default
            #line hidden
            
            #line 115 "..\..\Areas\Extensibility\Views\Link\LinkDetails.cshtml"
                 if (!Model.LinkViewInformation.Enabled)
                {

            
            #line default
            #line hidden
            
            #line 117 "..\..\Areas\Extensibility\Views\Link\LinkDetails.cshtml"
              WriteLiteralTo(__razor_helper_writer, @"                    <a href=""");

            
            #line default
            #line hidden
            
            #line 117 "..\..\Areas\Extensibility\Views\Link\LinkDetails.cshtml"
                                   WriteTo(__razor_helper_writer, addUrl);

            
            #line default
            #line hidden
            
            #line 117 "..\..\Areas\Extensibility\Views\Link\LinkDetails.cshtml"
                                               WriteLiteralTo(__razor_helper_writer, @""" id=""");

            
            #line default
            #line hidden
            
            #line 117 "..\..\Areas\Extensibility\Views\Link\LinkDetails.cshtml"
                                                              WriteTo(__razor_helper_writer, addId);

            
            #line default
            #line hidden
            
            #line 117 "..\..\Areas\Extensibility\Views\Link\LinkDetails.cshtml"
                                                                  WriteLiteralTo(__razor_helper_writer, @""" class=""m-btn mini mini-form"" title=""");

            
            #line default
            #line hidden
            
            #line 117 "..\..\Areas\Extensibility\Views\Link\LinkDetails.cshtml"
                                                                                                                      WriteTo(__razor_helper_writer, addAlt);

            
            #line default
            #line hidden
            
            #line 117 "..\..\Areas\Extensibility\Views\Link\LinkDetails.cshtml"
                                                                                                                                            WriteLiteralTo(__razor_helper_writer, @""">");

            
            #line default
            #line hidden
            
            #line 117 "..\..\Areas\Extensibility\Views\Link\LinkDetails.cshtml"
                                                                                                                                                          WriteTo(__razor_helper_writer, addText);

            
            #line default
            #line hidden
            
            #line 117 "..\..\Areas\Extensibility\Views\Link\LinkDetails.cshtml"
                                                                                                                                                                            WriteLiteralTo(__razor_helper_writer, @"</a>
");

            
            #line default
            #line hidden
            
            #line 118 "..\..\Areas\Extensibility\Views\Link\LinkDetails.cshtml"
                }

            
            #line default
            #line hidden
            
            #line 119 "..\..\Areas\Extensibility\Views\Link\LinkDetails.cshtml"
              WriteLiteralTo(__razor_helper_writer, @"            </span>
        </div>
        <div id=""");

            
            #line default
            #line hidden
            
            #line 121 "..\..\Areas\Extensibility\Views\Link\LinkDetails.cshtml"
            WriteTo(__razor_helper_writer, tasksDiv);

            
            #line default
            #line hidden
            
            #line 121 "..\..\Areas\Extensibility\Views\Link\LinkDetails.cshtml"
                          WriteLiteralTo(__razor_helper_writer, @""">
");

            
            #line default
            #line hidden
            
            #line 122 "..\..\Areas\Extensibility\Views\Link\LinkDetails.cshtml"
              Html.RenderAction("LinkProvision", "Link", new { linkId = linkId, isIncoming = incoming, provisioningStep = step });

            
            #line default
            #line hidden
            
            #line 122 "..\..\Areas\Extensibility\Views\Link\LinkDetails.cshtml"
                                                                                                                                                 WriteLiteralTo(__razor_helper_writer, @"        </div>
    </div>
");

            
            #line default
            #line hidden
            
            #line 124 "..\..\Areas\Extensibility\Views\Link\LinkDetails.cshtml"
});
}
public _Areas_Extensibility_Views_Link_LinkDetails_cshtml()
        {
        }
        public override void Execute()
        {

            
            #line 3 "..\..\Areas\Extensibility\Views\Link\LinkDetails.cshtml"
Html.RenderAction("PlusCss", "Plus");

            
            #line default
            #line hidden
            
            #line 7 "..\..\Areas\Extensibility\Views\Link\LinkDetails.cshtml"
  
    var key = Model.LinkViewInformation.Key;

    var incomingFiltersAddButtonId = "LinkFiltersAddIncomingFilterButton" + key.ToString();
    var incomingFiltersAddButtonUrl = Url.Action("LinkFiltersAddIncomingFilter", "Link", new { linkId = key });

    var deleteIncomingFiltersButtonId = "LinkIncomingFiltersDeleteRowsButton" + Model.LinkViewInformation.Key.ToString();
    var deleteOutgoingFiltersButtonId = "LinkOutgoingFiltersDeleteRowsButton" + Model.LinkViewInformation.Key.ToString();

    var postDeleteIncomingFiltersUrl = Url.Action("DeleteIncomingFilters", "Link");
    var postDeleteOutgoingFiltersUrl = Url.Action("DeleteOutgoingFilters", "Link");

    var incomingFilterRowCheckBox = "IncomingFilterRowCheckBox" + Model.LinkViewInformation.Key;
    var outgoingFilterRowCheckBox = "OutgoingFilterRowCheckBox" + Model.LinkViewInformation.Key;

    var outgoingFiltersAddButtonId = "LinkFiltersAddOutgoingFilterButton" + key.ToString();
    var outgoingFiltersAddButtonUrl = Url.Action("LinkFiltersAddOutgoingFilter", "Link", new { linkId = key });

    var joinsAddButtonId = "LinkFiltersAddJoinButton" + key.ToString();
    var joinsAddButtonUrl = Url.Action("AddJoin", "Link", new { linkId = key });

    var deleteJoinsButtonId = "LinkJoinsDeleteButtonId" + Model.LinkViewInformation.Key.ToString();
    var postDeleteJoinsCheckBox = "JoinCheckBoxClass" + Model.LinkViewInformation.Key.ToString();
    var postDeleteJoinsUrl = Url.Action("DeleteJoins", "Link");

    var mappingsUpdateButtonId = "UpdateMappingsButtonId" + key.ToString();
    var mappingsUpdateButtonUrl = Url.Action("UpdateMappings", "Link", new { linkId = key });

    var mappingsAddButtonId = "AddMappingButtonId" + key.ToString();
    var mappingsAddButtonUrl = Url.Action("AddMapping", "Link", new { linkId = key });
    var deleteMappingsButtonId = "LinkMappingsDeleteButtonId" + Model.LinkViewInformation.Key.ToString();
    var postDeleteMappingsCheckBox = "MappingCheckBoxClass" + Model.LinkViewInformation.Key.ToString();
    var postDeleteMappingsUrl = Url.Action("DeleteMappings", "Link");

    var provisioningIncomingPreAddUrl = Url.Action("ChooseProvisioning", "Link", new { linkId = Model.LinkViewInformation.Key, siteProvision = Guid.Empty, isFront = false, isIncoming = true, provisioningStep = ProvisioningStep.PreProvisioning });
    var provisioningIncomingPreAddId = "AddIncomingPreProvisioning" + Model.LinkViewInformation.Key.ToString();

    var provisioningIncomingPostAddUrl = Url.Action("ChooseProvisioning", "Link", new { linkId = Model.LinkViewInformation.Key, siteProvision = Guid.Empty, isFront = false, isIncoming = true, provisioningStep = ProvisioningStep.PostProvisioning });
    var provisioningIncomingPostAddId = "AddIncomingPostProvisioning" + Model.LinkViewInformation.Key.ToString();

    var provisioningIncomingDeprovisioningAddUrl = Url.Action("ChooseProvisioning", "Link", new { linkId = Model.LinkViewInformation.Key, siteProvision = Guid.Empty, isFront = false, isIncoming = true, provisioningStep = ProvisioningStep.Deprovisioning });
    var provisioningIncomingDeprovisioningAddId = "AddIncomingDeProvisioning" + Model.LinkViewInformation.Key.ToString();

    var provisioningIncomingPostDeprovisioningAddUrl = Url.Action("ChooseProvisioning", "Link", new { linkId = Model.LinkViewInformation.Key, siteProvision = Guid.Empty, isFront = false, isIncoming = true, provisioningStep = ProvisioningStep.PostDeprovisioning });
    var provisioningIncomingPostDeprovisioningAddId = "AddIncomingPostDeProvisioning" + Model.LinkViewInformation.Key.ToString();

    var provisioningIncomingSyncProvisioningAddUrl = Url.Action("ChooseProvisioning", "Link", new { linkId = Model.LinkViewInformation.Key, siteProvision = Guid.Empty, isFront = false, isIncoming = true, provisioningStep = ProvisioningStep.Sync });
    var provisioningIncomingSyncProvisioningAddId = "AddIncomingSyncProvisioning" + Model.LinkViewInformation.Key.ToString();

    var provisioningOutgoingPreAddUrl = Url.Action("ChooseProvisioning", "Link", new { linkId = Model.LinkViewInformation.Key, siteProvision = Guid.Empty, isFront = false, isIncoming = false, provisioningStep = ProvisioningStep.PreProvisioning });
    var provisioningOutgoingPreAddId = "AddOutgoingPreProvisioning" + Model.LinkViewInformation.Key.ToString();

    var provisioningOutgoingPostAddUrl = Url.Action("ChooseProvisioning", "Link", new { linkId = Model.LinkViewInformation.Key, siteProvision = Guid.Empty, isFront = false, isIncoming = false, provisioningStep = ProvisioningStep.PostProvisioning });
    var provisioningOutgoingPostAddId = "AddOutgoingPostProvisioning" + Model.LinkViewInformation.Key.ToString();

    var provisioningOutgoingDeprovisioningAddUrl = Url.Action("ChooseProvisioning", "Link", new { linkId = Model.LinkViewInformation.Key, siteProvision = Guid.Empty, isFront = false, isIncoming = false, provisioningStep = ProvisioningStep.Deprovisioning });
    var provisioningOutgoingDeprovisioningAddId = "AddOutgoingDeProvisioning" + Model.LinkViewInformation.Key.ToString();

    var provisioningOutgoingPostDeprovisioningAddUrl = Url.Action("ChooseProvisioning", "Link", new { linkId = Model.LinkViewInformation.Key, siteProvision = Guid.Empty, isFront = false, isIncoming = false, provisioningStep = ProvisioningStep.PostDeprovisioning });
    var provisioningOutgoingPostDeprovisioningAddId = "AddOutgoingPostDeProvisioning" + Model.LinkViewInformation.Key.ToString();

    var provisioningOutgoingSyncProvisioningAddUrl = Url.Action("ChooseProvisioning", "Link", new { linkId = Model.LinkViewInformation.Key, siteProvision = Guid.Empty, isFront = false, isIncoming = false, provisioningStep = ProvisioningStep.Sync });
    var provisioningOutgoingSyncProvisioningAddId = "AddOutgoingSyncProvisioning" + Model.LinkViewInformation.Key.ToString();

    string joinExecutorDisplayName;

            
            #line default
            #line hidden
            
            #line 79 "..\..\Areas\Extensibility\Views\Link\LinkDetails.cshtml"
     switch (Model.LinkViewInformation.JoinExecutorName)
    {
        case("Elmerio.JoinExecutor.ConnectionAware"):
            {
                joinExecutorDisplayName = LinkResources.ConnectionAwareJoinDisplayName;
                break;
            }

        case("Elmerio.JoinExecutor.Simple"):
            {
                joinExecutorDisplayName = LinkResources.SimpleJoinDisplayName;
                break;
            }

        default:
            joinExecutorDisplayName = "Unknown";
            break;
    }

            
            #line default
            #line hidden
WriteLiteral("<div class=\"LinkDetailsViewSection\">\r\n    <div class=\"LinkDetailsViewSectionHeader\">\r\n" +
"        <h2 class=\"inlineHeader\">");

            
            #line 92 "..\..\Areas\Extensibility\Views\Link\LinkDetails.cshtml"
                            Write(Model.LinkViewInformation.DisplayName);

            
            #line default
            #line hidden
WriteLiteral("</h2>\r\n        <span class=\"LinksOperationsButton\">\r\n            <span>\r\n            " +
"    ");

            
            #line 94 "..\..\Areas\Extensibility\Views\Link\LinkDetails.cshtml"
           Write(Html.RenderLinkDetailsOperationsMenu(Url, Model.LinkViewInformation.Key));

            
            #line default
            #line hidden
WriteLiteral("\r\n            </span>\r\n        </span>\r\n    </div>\r\n    <div>\r\n");

            
            #line 98 "..\..\Areas\Extensibility\Views\Link\LinkDetails.cshtml"
         if (Model.LinkViewInformation.Enabled)
        {

            
            #line default
            #line hidden
WriteLiteral("            <div>\r\n                ");

            
            #line 100 "..\..\Areas\Extensibility\Views\Link\LinkDetails.cshtml"
           Write(LinkResources.LinkDetailSpannerText);

            
            #line default
            #line hidden
WriteLiteral("\r\n            </div>\r\n");

            
            #line 102 "..\..\Areas\Extensibility\Views\Link\LinkDetails.cshtml"
        }

            
            #line default
            #line hidden
WriteLiteral(@"        <table>
            <tr>
                <td>
                    ");

            
            #line 106 "..\..\Areas\Extensibility\Views\Link\LinkDetails.cshtml"
               Write(LinkResources.LinkEnabledText);

            
            #line default
            #line hidden
WriteLiteral("\r\n                </td>\r\n                <td>\r\n                    ");

            
            #line 109 "..\..\Areas\Extensibility\Views\Link\LinkDetails.cshtml"
               Write(Model.LinkViewInformation.Enabled);

            
            #line default
            #line hidden
WriteLiteral("\r\n                    <span>\r\n");

            
            #line 141 "..\..\Areas\Extensibility\Views\Link\LinkDetails.cshtml"
                 if (Model.LinkViewInformation.Enabled)
                {

            
            #line default
            #line hidden
            
            #line 142 "..\..\Areas\Extensibility\Views\Link\LinkDetails.cshtml"
                   using (Html.BeginForm("Disable", "Link", new { linkId = key }, FormMethod.Post, new { @class = "IconForm" }))
                   {

            
            #line default
            #line hidden
WriteLiteral("                                <input type=\"submit\" value=\"");

            
            #line 143 "..\..\Areas\Extensibility\Views\Link\LinkDetails.cshtml"
                                                               Write(LinkResources.LinkDisableText);

            
            #line default
            #line hidden
WriteLiteral("\" title=\"");

            
            #line 143 "..\..\Areas\Extensibility\Views\Link\LinkDetails.cshtml"
                                                                                             Write(LinkResources.LinkDisableText);

            
            #line default
            #line hidden
WriteLiteral("\" class=\"m-btn red mini mini-form\" />\r\n");

            
            #line 144 "..\..\Areas\Extensibility\Views\Link\LinkDetails.cshtml"
                   }
                }
                else
                {

            
            #line default
            #line hidden
            
            #line 147 "..\..\Areas\Extensibility\Views\Link\LinkDetails.cshtml"
                   using (Html.BeginForm("Enable", "Link", new { linkId = key }, FormMethod.Post, new { @class = "IconForm" }))
                   {

            
            #line default
            #line hidden
WriteLiteral("                                <input type=\"submit\" value=\"");

            
            #line 148 "..\..\Areas\Extensibility\Views\Link\LinkDetails.cshtml"
                                                               Write(LinkResources.LinkEnableText);

            
            #line default
            #line hidden
WriteLiteral("\" title=\"");

            
            #line 148 "..\..\Areas\Extensibility\Views\Link\LinkDetails.cshtml"
                                                                                            Write(LinkResources.LinkEnableText);

            
            #line default
            #line hidden
WriteLiteral("\" class=\"m-btn green mini mini-form\" />\r\n");

            
            #line 149 "..\..\Areas\Extensibility\Views\Link\LinkDetails.cshtml"
                   }
                }

            
            #line default
            #line hidden
WriteLiteral(@"                    </span>
                </td>
            </tr>
            <tr>
                <td style=""padding-right: 10em;"">
                    ");

            
            #line 154 "..\..\Areas\Extensibility\Views\Link\LinkDetails.cshtml"
               Write(LinkResources.AdapterText);

            
            #line default
            #line hidden
WriteLiteral("\r\n                </td>\r\n                <td>\r\n                    ");

WriteLiteral(" ");

WriteLiteral("\r\n");

            
            #line 156 "..\..\Areas\Extensibility\Views\Link\LinkDetails.cshtml"
                     if (Model.AdapterDetails.Value == null)
                    {

            
            #line default
            #line hidden
WriteLiteral("                        <span>");

            
            #line 158 "..\..\Areas\Extensibility\Views\Link\LinkDetails.cshtml"
                         Write(LinkResources.AdapterMissingText);

            
            #line default
            #line hidden
WriteLiteral("</span>\r\n");

            
            #line 159 "..\..\Areas\Extensibility\Views\Link\LinkDetails.cshtml"
                    }
                    else
                    {
                        
            
            #line default
            #line hidden
            
            #line 162 "..\..\Areas\Extensibility\Views\Link\LinkDetails.cshtml"
                   Write(Html.ActionLink(Model.AdapterDetails.Value, "AdapterDetails", "Adapter", new { searchString = string.Empty, adapterID = Model.AdapterDetails.Key }, null));

            
            #line default
            #line hidden
            
            #line 162 "..\..\Areas\Extensibility\Views\Link\LinkDetails.cshtml"
                                                                                                                                                        
                    }

            
            #line default
            #line hidden
WriteLiteral(@"                </td>
            </tr>
            <tr>
                <td>
                    ");

            
            #line 165 "..\..\Areas\Extensibility\Views\Link\LinkDetails.cshtml"
               Write(LinkResources.LockerText);

            
            #line default
            #line hidden
WriteLiteral("\r\n                </td>\r\n                <td>\r\n");

            
            #line 168 "..\..\Areas\Extensibility\Views\Link\LinkDetails.cshtml"
                     if (Model.LockerViewInformation == null)
                    {

            
            #line default
            #line hidden
WriteLiteral("                        <span>");

            
            #line 170 "..\..\Areas\Extensibility\Views\Link\LinkDetails.cshtml"
                         Write(LinkResources.LockerMissingText);

            
            #line default
            #line hidden
WriteLiteral("</span>\r\n");

            
            #line 171 "..\..\Areas\Extensibility\Views\Link\LinkDetails.cshtml"
                    }
                    else
                    {
                        
            
            #line default
            #line hidden
            
            #line 174 "..\..\Areas\Extensibility\Views\Link\LinkDetails.cshtml"
                   Write(Html.ActionLink(Model.LockerViewInformation.DisplayName, "LockerDetails", "Locker", new { id = Model.LockerViewInformation.Key }, null));

            
            #line default
            #line hidden
            
            #line 174 "..\..\Areas\Extensibility\Views\Link\LinkDetails.cshtml"
                                                                                                                                                       
                    }

            
            #line default
            #line hidden
WriteLiteral(@"                </td>
            </tr>
            <tr>
                <td>
                    ");

            
            #line 177 "..\..\Areas\Extensibility\Views\Link\LinkDetails.cshtml"
               Write(LinkResources.BaselineRepeatLimitText);

            
            #line default
            #line hidden
WriteLiteral("\r\n                </td>\r\n                <td>\r\n                    ");

            
            #line 180 "..\..\Areas\Extensibility\Views\Link\LinkDetails.cshtml"
               Write(Model.LinkViewInformation.BaselineRepeatLimit);

            
            #line default
            #line hidden
WriteLiteral("\r\n                </td>\r\n            </tr>\r\n            <tr>\r\n                <td>\r\n  " +
"                  ");

            
            #line 184 "..\..\Areas\Extensibility\Views\Link\LinkDetails.cshtml"
               Write(LinkResources.JoinExecutorNameText);

            
            #line default
            #line hidden
WriteLiteral("\r\n                </td>\r\n                <td>\r\n                    ");

            
            #line 187 "..\..\Areas\Extensibility\Views\Link\LinkDetails.cshtml"
               Write(joinExecutorDisplayName);

            
            #line default
            #line hidden
WriteLiteral("\r\n                </td>\r\n            </tr>\r\n            <tr>\r\n                <td>\r\n  " +
"                  ");

            
            #line 191 "..\..\Areas\Extensibility\Views\Link\LinkDetails.cshtml"
               Write(LinkResources.IncomingProvisionText);

            
            #line default
            #line hidden
WriteLiteral("\r\n                </td>\r\n                <td>\r\n                    ");

            
            #line 194 "..\..\Areas\Extensibility\Views\Link\LinkDetails.cshtml"
               Write(Model.LinkViewInformation.IsIncomingProvisionOnSourceCreate);

            
            #line default
            #line hidden
WriteLiteral("\r\n                </td>\r\n            </tr>\r\n            <tr>\r\n                <td>\r\n  " +
"                  ");

            
            #line 198 "..\..\Areas\Extensibility\Views\Link\LinkDetails.cshtml"
               Write(LinkResources.IncomingDeprovisionText);

            
            #line default
            #line hidden
WriteLiteral("\r\n                </td>\r\n                <td>\r\n                    ");

            
            #line 201 "..\..\Areas\Extensibility\Views\Link\LinkDetails.cshtml"
               Write(Model.LinkViewInformation.IsIncomingProvisionOnSourceDelete);

            
            #line default
            #line hidden
WriteLiteral("\r\n                </td>\r\n            </tr>\r\n            <tr>\r\n                <td>\r\n  " +
"                  ");

            
            #line 205 "..\..\Areas\Extensibility\Views\Link\LinkDetails.cshtml"
               Write(LinkResources.OutgoingProvisionText);

            
            #line default
            #line hidden
WriteLiteral("\r\n                </td>\r\n                <td>\r\n                    ");

            
            #line 208 "..\..\Areas\Extensibility\Views\Link\LinkDetails.cshtml"
               Write(Model.LinkViewInformation.IsOutgoingProvisionOnSourceCreate);

            
            #line default
            #line hidden
WriteLiteral("\r\n                </td>\r\n            </tr>\r\n            <tr>\r\n                <td>" +
"\r\n                    ");

            
            #line 212 "..\..\Areas\Extensibility\Views\Link\LinkDetails.cshtml"
               Write(LinkResources.OutgoingDeprovisionText);

            
            #line default
            #line hidden
WriteLiteral("\r\n                </td>\r\n                <td>\r\n                    ");

            
            #line 215 "..\..\Areas\Extensibility\Views\Link\LinkDetails.cshtml"
               Write(Model.LinkViewInformation.IsOutgoingProvisionOnSourceDelete);

            
            #line default
            #line hidden
WriteLiteral("\r\n                </td>\r\n            </tr>\r\n        </table>\r\n        <div>\r\n  " +
"          ");

            
            #line 219 "..\..\Areas\Extensibility\Views\Link\LinkDetails.cshtml"
       Write(Html.ActionRefresh(Url, string.Format("LinkStatistics{0}", Model.LinkViewInformation.Key), 5000, "LinkStatistics", "Link", new { id = Model.LinkViewInformation.Key, isInline = false }, Url.Action("LinkDetails", "Link", new { linkId = Model.LinkViewInformation.Key }), "function(cache) { }", "function(cache) { $('.scriptonly').show(); $('.noscript').hide(); }"));

            
            #line default
            #line hidden
WriteLiteral("\r\n        </div>\r\n    </div>\r\n    <div>");

            
            #line 227 "..\..\Areas\Extensibility\Views\Link\LinkDetails.cshtml"
     Html.RenderAction("LinkTimings", "Link", new { linkId = key });

            
            #line default
            #line hidden
WriteLiteral("</div>\r\n    <div>\r\n        ");

            
            #line 229 "..\..\Areas\Extensibility\Views\Link\LinkDetails.cshtml"
   Write(Html.ActionRefresh(Url, string.Format("LinkStatisticsLastRun{0}", Model.LinkViewInformation.Key), 5000, "LinkStatisticsLastRun", "Link", new { linkId = key, linkEnabled = Model.LinkViewInformation.Enabled }, Url.Action("LinkDetails", "Link", new { linkId = Model.LinkViewInformation.Key }), "function(cache) { }", "function(cache) { $('.scriptonly').show(); $('.noscript').hide(); }"));

            
            #line default
            #line hidden
WriteLiteral("\r\n    </div>\r\n</div>\r\n\r\n<div class=\"LinkDetailsViewSection\">\r\n    <div class=\"LinkDeta" +
"ilsViewSectionHeader\">\r\n        <h2 class=\"inlineHeader\">");

            
            #line 233 "..\..\Areas\Extensibility\Views\Link\LinkDetails.cshtml"
                            Write(LinkResources.LinkDetailsJoinTitleText);

            
            #line default
            #line hidden
WriteLiteral("</h2>\r\n        <span class=\"LinksOperationsButton\">\r\n");

            
            #line 235 "..\..\Areas\Extensibility\Views\Link\LinkDetails.cshtml"
             if (!Model.LinkViewInformation.Enabled)
            {

            
            #line default
            #line hidden
WriteLiteral("                <a href=\"");

            
            #line 237 "..\..\Areas\Extensibility\Views\Link\LinkDetails.cshtml"
                    Write(joinsAddButtonUrl);

            
            #line default
            #line hidden
WriteLiteral("\"\r\n                   id=\"");

            
            #line 238 "..\..\Areas\Extensibility\Views\Link\LinkDetails.cshtml"
                  Write(joinsAddButtonId);

            
            #line default
            #line hidden
WriteLiteral("\"\r\n                   class=\"m-btn mini mini-form\"\r\n                  " +
" title=\"");

            
            #line 240 "..\..\Areas\Extensibility\Views\Link\LinkDetails.cshtml"
                      Write(LinkResources.LinkFiltersAddJoinButtonAltText);

            
            #line default
            #line hidden
WriteLiteral("\">\r\n                    ");

            
            #line 241 "..\..\Areas\Extensibility\Views\Link\LinkDetails.cshtml"
               Write(LinkResources.LinkFiltersAddJoinButtonText);

            
            #line default
            #line hidden
WriteLiteral("\r\n                </a>\r\n");

            
            #line 243 "..\..\Areas\Extensibility\Views\Link\LinkDetails.cshtml"
                if (Model.LinkViewInformation.Joins != null && Model.LinkViewInformation.Joins.Count() > 0)
                {

            
            #line default
            #line hidden
WriteLiteral("                     <button class=\"m-btn mini mini-form red scriptonly\" id=\"" +
"");

            
            #line 245 "..\..\Areas\Extensibility\Views\Link\LinkDetails.cshtml"
                                                                                Write(deleteJoinsButtonId);

            
            #line default
            #line hidden
WriteLiteral("\" style=\"margin-left: 1em;\" title=\"");

            
            #line 245 "..\..\Areas\Extensibility\Views\Link\LinkDetails.cshtml"
                                                                                                                              Write(LinkResources.LinkJoinsDeleteButtonText);

            
            #line default
            #line hidden
WriteLiteral("\">\r\n                        ");

            
            #line 246 "..\..\Areas\Extensibility\Views\Link\LinkDetails.cshtml"
                   Write(LinkResources.LinkJoinsDeleteButtonText);

            
            #line default
            #line hidden
WriteLiteral("\r\n                    </button>\r\n");

            
            #line 248 "..\..\Areas\Extensibility\Views\Link\LinkDetails.cshtml"
                }
            }

            
            #line default
            #line hidden
WriteLiteral("        </span>\r\n    </div>\r\n    <div id=\"LinkJoinContainer\">\r\n");

            
            #line 252 "..\..\Areas\Extensibility\Views\Link\LinkDetails.cshtml"
      Html.RenderAction("LinkJoin", "Link", new { linkId = key });

            
            #line default
            #line hidden
WriteLiteral("    </div>\r\n</div>\r\n\r\n<div class=\"LinkDetailsViewSection\">\r\n    <div class=\"LinkD" +
"etailsViewSectionHeader\">\r\n        <h2 class=\"inlineHeader\">");

            
            #line 257 "..\..\Areas\Extensibility\Views\Link\LinkDetails.cshtml"
                            Write(LinkResources.LinkDetailsMappingTitleText);

            
            #line default
            #line hidden
WriteLiteral("</h2>\r\n        <span class=\"LinksOperationsButton\">\r\n");

            
            #line 259 "..\..\Areas\Extensibility\Views\Link\LinkDetails.cshtml"
             if (!Model.LinkViewInformation.Enabled)
            {

            
            #line default
            #line hidden
WriteLiteral("                <a href=\"");

            
            #line 261 "..\..\Areas\Extensibility\Views\Link\LinkDetails.cshtml"
                    Write(mappingsUpdateButtonUrl);

            
            #line default
            #line hidden
WriteLiteral("\"\r\n                   id=\"");

            
            #line 262 "..\..\Areas\Extensibility\Views\Link\LinkDetails.cshtml"
                  Write(mappingsUpdateButtonId);

            
            #line default
            #line hidden
WriteLiteral("\"\r\n                   class=\"m-btn mini mini-form\"\r\n                  " +
" title=\"");

            
            #line 264 "..\..\Areas\Extensibility\Views\Link\LinkDetails.cshtml"
                      Write(LinkResources.LinkFiltersUpdateMappingsButtonAltText);

            
            #line default
            #line hidden
WriteLiteral("\">\r\n                    ");

            
            #line 265 "..\..\Areas\Extensibility\Views\Link\LinkDetails.cshtml"
               Write(LinkResources.LinkFiltersUpdateMappingsButtonText);

            
            #line default
            #line hidden
WriteLiteral("\r\n                </a>\r\n");

            
            #line 267 "..\..\Areas\Extensibility\Views\Link\LinkDetails.cshtml"
                if (Model.LinkViewInformation.Mappings != null && Model.LinkViewInformation.Mappings.Any())
                {

            
            #line default
            #line hidden
WriteLiteral("                    <button class=\"m-btn mini mini-form red scriptonly\" id=\"");

            
            #line 269 "..\..\Areas\Extensibility\Views\Link\LinkDetails.cshtml"
                                                                                Write(deleteMappingsButtonId);

            
            #line default
            #line hidden
WriteLiteral("\" style=\"margin-left: 1em;\" title=\"");

            
            #line 269 "..\..\Areas\Extensibility\Views\Link\LinkDetails.cshtml"
                                                                                                                                  Write(LinkResources.LinkMappingsDeleteButtonText);

            
            #line default
            #line hidden
WriteLiteral("\">\r\n                        ");

            
            #line 270 "..\..\Areas\Extensibility\Views\Link\LinkDetails.cshtml"
                   Write(LinkResources.LinkMappingsDeleteButtonText);

            
            #line default
            #line hidden
WriteLiteral("\r\n                    </button>\r\n");

            
            #line 272 "..\..\Areas\Extensibility\Views\Link\LinkDetails.cshtml"
                }
            }

            
            #line default
            #line hidden
WriteLiteral("        </span>\r\n    </div>\r\n    <div id=\"LinkMappingContainer\">\r\n");

            
            #line 276 "..\..\Areas\Extensibility\Views\Link\LinkDetails.cshtml"
      Html.RenderAction("LinkMapping", "Link", new { linkId = key });

            
            #line default
            #line hidden
WriteLiteral("    </div>\r\n</div>\r\n\r\n<div class=\"LinkDetailsViewSection\">\r\n    <div class=\"LinkD" +
"etailsViewSectionHeader\">\r\n        <h2 class=\"inlineHeader\">");

            
            #line 281 "..\..\Areas\Extensibility\Views\Link\LinkDetails.cshtml"
                            Write(LinkResources.LinkDetailsIncomingFiltersTitleText);

            
            #line default
            #line hidden
WriteLiteral("</h2>\r\n        <span class=\"LinksOperationsButton\">\r\n");

            
            #line 283 "..\..\Areas\Extensibility\Views\Link\LinkDetails.cshtml"
             if (!Model.LinkViewInformation.Enabled)
            {

            
            #line default
            #line hidden
WriteLiteral("                <a href=\"");

            
            #line 285 "..\..\Areas\Extensibility\Views\Link\LinkDetails.cshtml"
                    Write(incomingFiltersAddButtonUrl);

            
            #line default
            #line hidden
WriteLiteral("\"\r\n                   id=\"");

            
            #line 286 "..\..\Areas\Extensibility\Views\Link\LinkDetails.cshtml"
                  Write(incomingFiltersAddButtonId);

            
            #line default
            #line hidden
WriteLiteral("\"\r\n                   class=\"m-btn mini mini-form\"\r\n                  " +
" title=\"");

            
            #line 288 "..\..\Areas\Extensibility\Views\Link\LinkDetails.cshtml"
                      Write(LinkResources.LinkFiltersAddIncomingFilterButtonAltText);

            
            #line default
            #line hidden
WriteLiteral("\">\r\n                    ");

            
            #line 289 "..\..\Areas\Extensibility\Views\Link\LinkDetails.cshtml"
               Write(LinkResources.LinkFiltersAddIncomingFilterButtonText);

            
            #line default
            #line hidden
WriteLiteral("\r\n                </a>\r\n");

            
            #line 291 "..\..\Areas\Extensibility\Views\Link\LinkDetails.cshtml"
                if (Model.LinkViewInformation.IncomingFilters.Any())
                {

            
            #line default
            #line hidden
WriteLiteral("                    <button class=\"m-btn mini mini-form red scriptonly\" id=\"");

            
            #line 293 "..\..\Areas\Extensibility\Views\Link\LinkDetails.cshtml"
                                                                                Write(deleteIncomingFiltersButtonId);

            
            #line default
            #line hidden
WriteLiteral("\" style=\"margin-left: 1em;\" title=\"");

            
            #line 293 "..\..\Areas\Extensibility\Views\Link\LinkDetails.cshtml"
                                                                                                                                      Write(LinkResources.LinkIncomingFiltersDeleteButtonText);

            
            #line default
            #line hidden
WriteLiteral("\">\r\n                        ");

            
            #line 294 "..\..\Areas\Extensibility\Views\Link\LinkDetails.cshtml"
                   Write(LinkResources.LinkIncomingFiltersDeleteButtonText);

            
            #line default
            #line hidden
WriteLiteral("\r\n                    </button>\r\n");

            
            #line 296 "..\..\Areas\Extensibility\Views\Link\LinkDetails.cshtml"
                }
            }

            
            #line default
            #line hidden
WriteLiteral("        </span>\r\n    </div>\r\n    <div id=\"LinkIncomingFilterContainer\">\r\n");

            
            #line 300 "..\..\Areas\Extensibility\Views\Link\LinkDetails.cshtml"
      Html.RenderAction("LinkIncomingFilter", "Link", new { linkId = key });

            
            #line default
            #line hidden
WriteLiteral("    </div>\r\n</div>\r\n\r\n<div class=\"LinkDetailsViewSection\">\r\n    <div class=\"LinkD" +
"etailsViewSectionHeader\">\r\n        <h2 class=\"inlineHeader\">");

            
            #line 305 "..\..\Areas\Extensibility\Views\Link\LinkDetails.cshtml"
                            Write(LinkResources.LinkDetailsOutgoingFiltersTitleText);

            
            #line default
            #line hidden
WriteLiteral("</h2>\r\n        <span class=\"LinksOperationsButton\">\r\n");

            
            #line 307 "..\..\Areas\Extensibility\Views\Link\LinkDetails.cshtml"
             if (!Model.LinkViewInformation.Enabled)
            {

            
            #line default
            #line hidden
WriteLiteral("                <a href=\"");

            
            #line 309 "..\..\Areas\Extensibility\Views\Link\LinkDetails.cshtml"
                    Write(outgoingFiltersAddButtonUrl);

            
            #line default
            #line hidden
WriteLiteral("\"\r\n                   id=\"");

            
            #line 310 "..\..\Areas\Extensibility\Views\Link\LinkDetails.cshtml"
                  Write(outgoingFiltersAddButtonId);

            
            #line default
            #line hidden
WriteLiteral("\"\r\n                   class=\"m-btn mini mini-form\"\r\n                  " +
" title=\"");

            
            #line 312 "..\..\Areas\Extensibility\Views\Link\LinkDetails.cshtml"
                      Write(LinkResources.LinkFiltersAddOutgoingFilterButtonAltText);

            
            #line default
            #line hidden
WriteLiteral("\">\r\n                    ");

            
            #line 313 "..\..\Areas\Extensibility\Views\Link\LinkDetails.cshtml"
               Write(LinkResources.LinkFiltersAddOutgoingFilterButtonText);

            
            #line default
            #line hidden
WriteLiteral("\r\n                </a>\r\n");

            
            #line 315 "..\..\Areas\Extensibility\Views\Link\LinkDetails.cshtml"
                if (Model.LinkViewInformation.OutgoingFilters.Any())
                {

            
            #line default
            #line hidden
WriteLiteral("                    <button class=\"m-btn mini mini-form red scriptonly\" id=\"");

            
            #line 317 "..\..\Areas\Extensibility\Views\Link\LinkDetails.cshtml"
                                                                                Write(deleteOutgoingFiltersButtonId);

            
            #line default
            #line hidden
WriteLiteral("\" style=\"margin-left: 1em;\" title=\"");

            
            #line 317 "..\..\Areas\Extensibility\Views\Link\LinkDetails.cshtml"
                                                                                                                                      Write(LinkResources.LinkOutgoingFiltersDeleteButtonText);

            
            #line default
            #line hidden
WriteLiteral("\">\r\n                        ");

            
            #line 318 "..\..\Areas\Extensibility\Views\Link\LinkDetails.cshtml"
                   Write(LinkResources.LinkOutgoingFiltersDeleteButtonText);

            
            #line default
            #line hidden
WriteLiteral("\r\n                    </button>\r\n");

            
            #line 320 "..\..\Areas\Extensibility\Views\Link\LinkDetails.cshtml"
                }
            }

            
            #line default
            #line hidden
WriteLiteral("        </span>\r\n    </div>\r\n    <div id=\"LinkOutgoingFilterContainer\">\r\n");

            
            #line 324 "..\..\Areas\Extensibility\Views\Link\LinkDetails.cshtml"
      Html.RenderAction("LinkOutgoingFilter", "Link", new { linkId = key });

            
            #line default
            #line hidden
WriteLiteral("    </div>\r\n</div>\r\n\r\n<div class=\"LinkDetailsViewSection\">\r\n    <div class=\"LinkD" +
"etailsViewSectionHeader\">\r\n        <h2 class=\"inlineHeader\">");

            
            #line 329 "..\..\Areas\Extensibility\Views\Link\LinkDetails.cshtml"
                            Write(LinkResources.LinkIncomingProvisioningTitleText);

            
            #line default
            #line hidden
WriteLiteral("</h2>\r\n    </div>\r\n    <div id=\"LinkIncomingProvisioningContainer\">\r\n        ");

            
            #line 331 "..\..\Areas\Extensibility\Views\Link\LinkDetails.cshtml"
    Write(RenderProvisioningTasks("LinkIncomingPreProvisioning", LinkResources.LinkIncomingPreProvisioningTitleText, provisioningIncomingPreAddUrl, provisioningIncomingPreAddId, LinkResources.AddIncomingPreProvisioningButtonAltText, LinkResources.AddIncomingPreProvisioningButtonText, "LinkIncomingPreProvisioningContainer", key, true, ProvisioningStep.PreProvisioning));

            
            #line default
            #line hidden
WriteLiteral("\r\n\r\n        ");

            
            #line 333 "..\..\Areas\Extensibility\Views\Link\LinkDetails.cshtml"
    Write(RenderProvisioningTasks("LinkIncomingPostProvisioning", LinkResources.LinkIncomingPostProvisioningTitleText, provisioningIncomingPostAddUrl, provisioningIncomingPostAddId, LinkResources.AddIncomingPostProvisioningButtonAltText, LinkResources.AddIncomingPostProvisioningButtonText, "LinkIncomingPostProvisioningContainer", key, true, ProvisioningStep.PostProvisioning));

            
            #line default
            #line hidden
WriteLiteral("\r\n\r\n        ");

            
            #line 335 "..\..\Areas\Extensibility\Views\Link\LinkDetails.cshtml"
    Write(RenderProvisioningTasks("LinkIncomingDeprovisioning", LinkResources.LinkIncomingDeprovisioningTitleText, provisioningIncomingDeprovisioningAddUrl, provisioningIncomingDeprovisioningAddId, LinkResources.AddIncomingDeprovisioningButtonAltText, LinkResources.AddIncomingDeprovisioningButtonText, "LinkIncomingDeprovisioningContainer", key, true, ProvisioningStep.Deprovisioning));

            
            #line default
            #line hidden
WriteLiteral("\r\n\r\n        ");

            
            #line 337 "..\..\Areas\Extensibility\Views\Link\LinkDetails.cshtml"
    Write(RenderProvisioningTasks("LinkIncomingPostDeprovisioning", LinkResources.LinkIncomingPostDeprovisioningTitleText, provisioningIncomingPostDeprovisioningAddUrl, provisioningIncomingPostDeprovisioningAddId, LinkResources.AddIncomingPostDeprovisioningButtonAltText, LinkResources.AddIncomingPostDeprovisioningButtonText, "LinkIncomingDeprovisioningContainer", key, true, ProvisioningStep.PostDeprovisioning));

            
            #line default
            #line hidden
WriteLiteral("\r\n\r\n        ");

            
            #line 339 "..\..\Areas\Extensibility\Views\Link\LinkDetails.cshtml"
    Write(RenderProvisioningTasks("LinkIncomingSyncProvisioning", LinkResources.LinkIncomingSyncProvisioningTitleText, provisioningIncomingSyncProvisioningAddUrl, provisioningIncomingSyncProvisioningAddId, LinkResources.AddIncomingSyncProvisioningButtonAltText, LinkResources.AddIncomingSyncProvisioningButtonText, "LinkIncomingSyncProvisioningContainer", key, true, ProvisioningStep.Sync));

            
            #line default
            #line hidden
WriteLiteral(@"
    </div>
</div>

<div class=""LinkDetailsViewSection"">
    <div class=""LinkDetailsViewSectionHeader"">
        <h2 class=""inlineHeader"">");

            
            #line 344 "..\..\Areas\Extensibility\Views\Link\LinkDetails.cshtml"
                            Write(LinkResources.LinkOutgoingProvisioningTitleText);

            
            #line default
            #line hidden
WriteLiteral("</h2>\r\n    </div>\r\n    <div id=\"LinkOutgoingProvisioningContainer\">\r\n        ");

            
            #line 346 "..\..\Areas\Extensibility\Views\Link\LinkDetails.cshtml"
    Write(RenderProvisioningTasks("LinkOutgoingPreProvisioning", LinkResources.LinkOutgoingPreProvisioningTitleText, provisioningOutgoingPreAddUrl, provisioningOutgoingPreAddId, LinkResources.AddOutgoingPreProvisioningButtonAltText, LinkResources.AddOutgoingPreProvisioningButtonText, "LinkOutgoingPreProvisioningContainer", key, false, ProvisioningStep.PreProvisioning));

            
            #line default
            #line hidden
WriteLiteral("\r\n\r\n        ");

            
            #line 348 "..\..\Areas\Extensibility\Views\Link\LinkDetails.cshtml"
    Write(RenderProvisioningTasks("LinkOutgoingPostProvisioning", LinkResources.LinkOutgoingPostProvisioningTitleText, provisioningOutgoingPostAddUrl, provisioningOutgoingPostAddId, LinkResources.AddOutgoingPostProvisioningButtonAltText, LinkResources.AddOutgoingPostProvisioningButtonText, "LinkOutgoingPostProvisioningContainer", key, false, ProvisioningStep.PostProvisioning));

            
            #line default
            #line hidden
WriteLiteral("\r\n\r\n        ");

            
            #line 350 "..\..\Areas\Extensibility\Views\Link\LinkDetails.cshtml"
    Write(RenderProvisioningTasks("LinkOutgoingDeprovisioning", LinkResources.LinkOutgoingDeprovisioningTitleText, provisioningOutgoingDeprovisioningAddUrl, provisioningOutgoingDeprovisioningAddId, LinkResources.AddOutgoingDeprovisioningButtonAltText, LinkResources.AddOutgoingDeprovisioningButtonText, "LinkOutgoingDeprovisioningContainer", key, false, ProvisioningStep.Deprovisioning));

            
            #line default
            #line hidden
WriteLiteral("\r\n\r\n        ");

            
            #line 352 "..\..\Areas\Extensibility\Views\Link\LinkDetails.cshtml"
    Write(RenderProvisioningTasks("LinkOutgoingPostDeprovisioning", LinkResources.LinkOutgoingPostDeprovisioningTitleText, provisioningOutgoingPostDeprovisioningAddUrl, provisioningOutgoingPostDeprovisioningAddId, LinkResources.AddOutgoingPostDeprovisioningButtonAltText, LinkResources.AddOutgoingPostDeprovisioningButtonText, "LinkOutgoingDeprovisioningContainer", key, false, ProvisioningStep.PostDeprovisioning));

            
            #line default
            #line hidden
WriteLiteral("\r\n\r\n        ");

            
            #line 354 "..\..\Areas\Extensibility\Views\Link\LinkDetails.cshtml"
    Write(RenderProvisioningTasks("LinkOutgoingSyncProvisioning", LinkResources.LinkOutgoingSyncProvisioningTitleText, provisioningOutgoingSyncProvisioningAddUrl, provisioningOutgoingSyncProvisioningAddId, LinkResources.AddOutgoingSyncProvisioningButtonAltText, LinkResources.AddOutgoingSyncProvisioningButtonText, "LinkOutgoingSyncProvisioningContainer", key, false, ProvisioningStep.Sync));

            
            #line default
            #line hidden
WriteLiteral("\r\n    </div>\r\n</div>\r\n");

WriteLiteral(" ");

WriteLiteral("\r\n");

WriteLiteral(@"<script type=""text/javascript"">
    $(function() {
        $("".scriptonly"").show();
        ");

            
            #line 648 "..\..\Areas\Extensibility\Views\Link\LinkDetails.cshtml"
    Write(ViewData.RetrieveListItems("LinkDetailsFunctions"));

            
            #line default
            #line hidden
WriteLiteral(" // actions menu for the link\r\n        // Delete filters\r\n        function " +
"postDeleteFilters(target) {\r\n            var filterRows = new Array();\r\n      " +
"      var filterMaxIndex = 0;\r\n            var rowCheckBoxClass = (target === " +
"\"#");

            
            #line 653 "..\..\Areas\Extensibility\Views\Link\LinkDetails.cshtml"
                                          Write(deleteIncomingFiltersButtonId);

            
            #line default
            #line hidden
WriteLiteral("\") ? \".");

            
            #line 653 "..\..\Areas\Extensibility\Views\Link\LinkDetails.cshtml"
                                                                                    Write(incomingFilterRowCheckBox);

            
            #line default
            #line hidden
WriteLiteral("\"\r\n                : \".");

            
            #line 654 "..\..\Areas\Extensibility\Views\Link\LinkDetails.cshtml"
              Write(outgoingFilterRowCheckBox);

            
            #line default
            #line hidden
WriteLiteral(@""";
            $(rowCheckBoxClass)
                .each(function() {
                    if (this.checked) {
                        filterRows[filterMaxIndex] = this.value;
                        filterMaxIndex++;
                    }
                });
            var postFilterData = { 'linkId': '");

            
            #line 660 "..\..\Areas\Extensibility\Views\Link\LinkDetails.cshtml"
                                         Write(Model.LinkViewInformation.Key);

            
            #line default
            #line hidden
WriteLiteral(@"', 'filterIds': filterRows };
            $.ajaxSettings.traditional = true;
            $.ajax({
                type: ""POST"",
                url: (target === ""#");

            
            #line 663 "..\..\Areas\Extensibility\Views\Link\LinkDetails.cshtml"
                                            Write(deleteIncomingFiltersButtonId);

            
            #line default
            #line hidden
WriteLiteral("\") ? \"");

            
            #line 663 "..\..\Areas\Extensibility\Views\Link\LinkDetails.cshtml"
                                                                                  Write(postDeleteIncomingFiltersUrl);

            
            #line default
            #line hidden
WriteLiteral("\"\r\n                    : \"");

            
            #line 664 "..\..\Areas\Extensibility\Views\Link\LinkDetails.cshtml"
              Write(postDeleteOutgoingFiltersUrl);

            
            #line default
            #line hidden
WriteLiteral(@""",
                data: postFilterData,
                success: function() {
                    location.reload(true);
                }
            });
        }

        // Delete incoming filters - confirmation dialog.
        var deleteIncomingFiltersBtns = [""#");

            
            #line 673 "..\..\Areas\Extensibility\Views\Link\LinkDetails.cshtml"
                                      Write(deleteIncomingFiltersButtonId);

            
            #line default
            #line hidden
WriteLiteral(@"""];
        for (var j = 0; j < deleteIncomingFiltersBtns.length; j++) {
            $(deleteIncomingFiltersBtns[j])
                .jQueryUiDialogGenerator({
                    messageHtmlCodeStr:
                        '<div>");

            
            #line 677 "..\..\Areas\Extensibility\Views\Link\LinkDetails.cshtml"
          Write(LinkResources.DeleteLinkIncomingFiltersWarningText);

            
            #line default
            #line hidden
WriteLiteral("</div><br /><div>");

            
            #line 677 "..\..\Areas\Extensibility\Views\Link\LinkDetails.cshtml"
                                                                                             Write(PlusResources.ThisCannotBeUndoneText);

            
            #line default
            #line hidden
WriteLiteral(@"</div><br />',
                    boundElementName: ""Function"", // name attribute of the bound element
                    btnSourceType: sourceTypeEnumFunc().submitBtnSelfDefine,
                    submitBtnClick: function() {
                        postDeleteFilters(deleteIncomingFiltersBtns[0]);
                    }
                });
        }
        // Delete outgoing filters - confirmation dialog.
        var deleteOutgoingFiltersBtns = [""#");

            
            #line 687 "..\..\Areas\Extensibility\Views\Link\LinkDetails.cshtml"
                                      Write(deleteOutgoingFiltersButtonId);

            
            #line default
            #line hidden
WriteLiteral(@"""];
        for (var j = 0; j < deleteOutgoingFiltersBtns.length; j++) {
            $(deleteOutgoingFiltersBtns[j])
                .jQueryUiDialogGenerator({
                    messageHtmlCodeStr:
                        '<div>");

            
            #line 691 "..\..\Areas\Extensibility\Views\Link\LinkDetails.cshtml"
          Write(LinkResources.DeleteLinkOutgoingFiltersWarningText);

            
            #line default
            #line hidden
WriteLiteral("</div><br /><div>");

            
            #line 691 "..\..\Areas\Extensibility\Views\Link\LinkDetails.cshtml"
                                                                                             Write(PlusResources.ThisCannotBeUndoneText);

            
            #line default
            #line hidden
WriteLiteral(@"</div><br />',
                    boundElementName: ""Function"", // name attribute of the bound element
                    btnSourceType: sourceTypeEnumFunc().submitBtnSelfDefine,
                    submitBtnClick: function() {
                        postDeleteFilters(deleteOutgoingFiltersBtns[0]);
                    }
                });
        }

        // Delete joins
        function postDeleteJoins(target) {
            var joinRows = new Array();
            var joinMaxIndex = 0;
            $("".");

            
            #line 701 "..\..\Areas\Extensibility\Views\Link\LinkDetails.cshtml"
              Write(postDeleteJoinsCheckBox);

            
            #line default
            #line hidden
WriteLiteral(@""")
                .each(function() {
                    if (this.checked) {
                        joinRows[joinMaxIndex] = this.value;
                        joinMaxIndex++;
                    }
                });
            var postJoinData = { 'linkId': '");

            
            #line 707 "..\..\Areas\Extensibility\Views\Link\LinkDetails.cshtml"
                                         Write(Model.LinkViewInformation.Key.ToString());

            
            #line default
            #line hidden
WriteLiteral(@"', 'joinIds': joinRows };
            $.ajaxSettings.traditional = true;
            $.ajax({
                type: ""POST"",
                url: """);

            
            #line 710 "..\..\Areas\Extensibility\Views\Link\LinkDetails.cshtml"
                  Write(postDeleteJoinsUrl);

            
            #line default
            #line hidden
WriteLiteral(@""",
                data: postJoinData,
                success: function() {
                    location.reload(true);
                }
            });
        }

        // Delete joins - confirmation dialog.
        var deleteJoinsBtns = [""#");

            
            #line 719 "..\..\Areas\Extensibility\Views\Link\LinkDetails.cshtml"
                           Write(deleteJoinsButtonId);

            
            #line default
            #line hidden
WriteLiteral(@"""];
        for (var j = 0; j < deleteJoinsBtns.length; j++) {
            $(deleteJoinsBtns[j])
                .jQueryUiDialogGenerator({
                    messageHtmlCodeStr:
                        '<div>");

            
            #line 723 "..\..\Areas\Extensibility\Views\Link\LinkDetails.cshtml"
          Write(LinkResources.DeleteLinkJoinsWarningText);

            
            #line default
            #line hidden
WriteLiteral("</div><br /><div>");

            
            #line 723 "..\..\Areas\Extensibility\Views\Link\LinkDetails.cshtml"
                                                                                   Write(PlusResources.ThisCannotBeUndoneText);

            
            #line default
            #line hidden
WriteLiteral(@"</div><br />',
                    boundElementName: ""Function"", // name attribute of the bound element
                    btnSourceType: sourceTypeEnumFunc().submitBtnSelfDefine,
                    submitBtnClick: function() {
                        postDeleteJoins(deleteJoinsBtns[0]);
                    }
                });
        }

        // Delete mappings
        function postDeleteMappings(target) {
            var mappingRows = new Array();
            var mappingMaxIndex = 0;
            $("".");

            
            #line 733 "..\..\Areas\Extensibility\Views\Link\LinkDetails.cshtml"
              Write(postDeleteMappingsCheckBox);

            
            #line default
            #line hidden
WriteLiteral(@""")
                .each(function() {
                    if (this.checked) {
                        mappingRows[mappingMaxIndex] = this.value;
                        mappingMaxIndex++;
                    }
                });
            var postMappingData = { 'linkId': '");

            
            #line 739 "..\..\Areas\Extensibility\Views\Link\LinkDetails.cshtml"
                                         Write(Model.LinkViewInformation.Key.ToString());

            
            #line default
            #line hidden
WriteLiteral(@"', 'mappingIds': mappingRows };
            $.ajaxSettings.traditional = true;
            $.ajax({
                type: ""POST"",
                url: """);

            
            #line 742 "..\..\Areas\Extensibility\Views\Link\LinkDetails.cshtml"
                  Write(postDeleteMappingsUrl);

            
            #line default
            #line hidden
WriteLiteral(@""",
                data: postMappingData,
                success: function() {
                    location.reload(true);
                }
            });
        }

        // Delete mappings - confirmation dialog.
        var deleteMappingsBtns = [""#");

            
            #line 751 "..\..\Areas\Extensibility\Views\Link\LinkDetails.cshtml"
                              Write(deleteMappingsButtonId);

            
            #line default
            #line hidden
WriteLiteral(@"""];
        for (var j = 0; j < deleteMappingsBtns.length; j++) {
            $(deleteMappingsBtns[j])
                .jQueryUiDialogGenerator({
                    messageHtmlCodeStr:
                        '<div>");

            
            #line 755 "..\..\Areas\Extensibility\Views\Link\LinkDetails.cshtml"
          Write(LinkResources.DeleteLinkMappingsWarningText);

            
            #line default
            #line hidden
WriteLiteral("</div><br /><div>");

            
            #line 755 "..\..\Areas\Extensibility\Views\Link\LinkDetails.cshtml"
                                                                                  Write(PlusResources.ThisCannotBeUndoneText);

            
            #line default
            #line hidden
WriteLiteral(@"</div><br />',
                    boundElementName: ""Function"", // name attribute of the bound element
                    btnSourceType: sourceTypeEnumFunc().submitBtnSelfDefine,
                    submitBtnClick: function() {
                        postDeleteMappings(deleteMappingsBtns[0]);
                    }
                });
        }
    });
</script>

");

        }
    }
}
#pragma warning restore 1591

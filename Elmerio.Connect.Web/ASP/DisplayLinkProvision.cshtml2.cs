namespace ASP 
{
    using System.Linq;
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
    [System.Web.WebPages.PageVirtualPathAttribute("~/Areas/Extensibility/Views/Link/DisplayLinkProvision.cshtml")]
    public class _Areas_Extensibility_Views_Link_DisplayLinkProvision_cshtml : System.Web.Mvc.WebViewPage<Elmerio.Connect.Web.DisplayLinkProvisionViewInformation>
    {
        public _Areas_Extensibility_Views_Link_DisplayLinkProvision_cshtml()
        {
        }
        public override void Execute()
        {
            WriteLiteral("\r\n");
            
            #line 1 "..\..\Areas\Extensibility\Views\Link\DisplayLinkProvision.cshtml"
  
    Html.RenderAction("PlusCss", "Plus");

    var provisioningTasks = Model.ProvisioningTasks;
    
            
            #line default
            #line hidden
            WriteLiteral(@"<div>
");
            
            #line 8 "..\..\Areas\Extensibility\Views\Link\DisplayLinkProvision.cshtml"
    if (provisioningTasks != null)
    {
        if (!provisioningTasks.Any())
        {
            
            #line default
            #line hidden
            WriteLiteral("            <div>\r\n                ");
            
            #line 13 "..\..\Areas\Extensibility\Views\Link\DisplayLinkProvision.cshtml"
           Write(Elmerio.Connect.Web.LinkResources.NoProvisionText);
            
            #line default
            #line hidden
            WriteLiteral("\r\n            </div>\r\n");
            
            #line 15 "..\..\Areas\Extensibility\Views\Link\DisplayLinkProvision.cshtml"
            WriteLiteral("            <br/>\r\n");
            
            #line 16 "..\..\Areas\Extensibility\Views\Link\DisplayLinkProvision.cshtml"
            WriteLiteral("            <br/>\r\n");
            
            #line 17 "..\..\Areas\Extensibility\Views\Link\DisplayLinkProvision.cshtml"
            

            
            #line default
            #line hidden
            
            #line 18 "..\..\Areas\Extensibility\Views\Link\DisplayLinkProvision.cshtml"
            
        }
        else
        {
            foreach (var provisioningTask in provisioningTasks)
            {
                var previousProvisionId = provisioningTask.Key.PreviousProvisionId(provisioningTasks);
            
            
            #line default
            #line hidden
            WriteLiteral("                <fieldset class=\"SingleProvisionTaskDiv\">\r\n                    <" +
"legend>\r\n                        <span style=\"font-size: 0.65em\">\r\n              " +
"              <strong>\r\n                                ");
            
            #line 26 "..\..\Areas\Extensibility\Views\Link\DisplayLinkProvision.cshtml"
                           Write(string.Format(Elmerio.Connect.Web.LinkResources.TaskTitleTemplate, provisioningTask.RunAsync ? Elmerio.Connect.Web.LinkResources.TaskAsyncTrueLabel : Elmerio.Connect.Web.LinkResources.TaskAsyncFalseLabel, Model.ProvisioningTaskDisplayNames[provisioningTask.TaskName], !provisioningTask.Enabled ? Elmerio.Connect.Web.LinkResources.TaskDisabledText : string.Empty));
            
            #line default
            #line hidden
            WriteLiteral("\r\n                            </strong>\r\n                        </span>\r\n");
            
            #line 29 "..\..\Areas\Extensibility\Views\Link\DisplayLinkProvision.cshtml"
                        if (!Model.IsLinkEnabled)
                        {
            
            #line default
            #line hidden
            WriteLiteral("                            <span style=\"margin-left: 15px;\">\r\n                " +
"                ");
            
            #line 32 "..\..\Areas\Extensibility\Views\Link\DisplayLinkProvision.cshtml"
                           Write(Html.RenderProvisionOperationsMenu(Url, Model.LinkId, Model.IsIncoming, Model.ProvisioningStep, provisioningTask.Key, provisioningTask.TaskName, previousProvisionId));
            
            #line default
            #line hidden
            WriteLiteral("\r\n                                <script type=\"text/javascript\">\r\n         " +
"                           ");
            
            #line 34 "..\..\Areas\Extensibility\Views\Link\DisplayLinkProvision.cshtml"
                               Write(ViewData.RetrieveListItems("ProvisionFunctions"));
            
            #line default
            #line hidden
            WriteLiteral("\r\n                                </script>\r\n                            </span>" +
"\r\n");
            
            #line 36 "..\..\Areas\Extensibility\Views\Link\DisplayLinkProvision.cshtml"
                        }

            
            #line default
            #line hidden
            WriteLiteral("                    </legend>\r\n                    <div>\r\n");
            
            #line 39 "..\..\Areas\Extensibility\Views\Link\DisplayLinkProvision.cshtml"
                   Html.RenderAction("Display", provisioningTask.TaskName.GetProvisioningController(), new
                  {
                      area = "Extensibility"
                      , linkId = Model.LinkId
                      , provisionId = provisioningTask.Key
                      , previousProvisionId
                      , provisionName = provisioningTask.TaskName
                      , enabled = provisioningTask.Enabled
                      , runType = provisioningTask.RunType
                      , isInComing = Model.IsIncoming
                      , provisioningStep = Model.ProvisioningStep
                      , retries = provisioningTask.Retries
                      , abortProvisionOnFail = provisioningTask.AbortProvisionOnFail
                      , runAsync = provisioningTask.RunAsync
                  });

            
            #line default
            #line hidden
            WriteLiteral("                    </div>\r\n                </fieldset>\r\n");
            
            #line 55 "..\..\Areas\Extensibility\Views\Link\DisplayLinkProvision.cshtml"
            }
        }
    }

            
            #line default
            #line hidden
            WriteLiteral("</div>");
        }
    }
}
#pragma warning restore 1591

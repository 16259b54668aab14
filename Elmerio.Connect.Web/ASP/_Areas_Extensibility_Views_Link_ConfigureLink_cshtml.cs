#pragma warning disable 1591
namespace ASP
{
    using System;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.Routing;
    using System.Web.Security;
    using ZenmeDor.Web;
    using ZenmeDor.Web.SiteMap;
    using ZenmeDor.Web.Logging;
    using ZenmeDor.Web.Authorization;
    
    /// <summary>
    /// Configure Link
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Areas/Extensibility/Views/Link/ConfigureLink.cshtml")]
    public class _Areas_Extensibility_Views_Link_ConfigureLink_cshtml : System.Web.Mvc.WebViewPage<Elmerio.Connect.Web.LinkViewInformation>
    {
        public _Areas_Extensibility_Views_Link_ConfigureLink_cshtml()
        {
        }
        public override void Execute()
        {
            
            #line 8 "..\..\Areas\Extensibility\Views\Link\ConfigureLink.cshtml"
Html.RenderAction("PlusCss", "Plus");

            
            #line default
            #line hidden
            
            #line 10 "..\..\Areas\Extensibility\Views\Link\ConfigureLink.cshtml"
  

    string postActionName = Model.EditMode ? "ConfigureLinkEditLink" : "ConfigureLinkAddLink";
    
   
    string adpLocator = "AdapterId" + Model.AdapterId;
    string lockerLocator = "Locker" + Model.LockerId;
    

            
            #line default
            #line hidden
            
            #line 17 "..\..\Areas\Extensibility\Views\Link\ConfigureLink.cshtml"
using (Html.DecorateForm(() => Html.BeginForm(postActionName, "Link", FormMethod.Post, new { id = "ConfigureLinkForm" }), Elmerio.Connect.Web.LinkResources.SaveBtnText, "ConfigureLinkForm", Elmerio.Connect.Web.LinkResources.SaveLinkAltText, String.Empty))
{

            
            #line default
            #line hidden
            
            #line 18 "..\..\Areas\Extensibility\Views\Link\ConfigureLink.cshtml"
   Write(Html.HiddenFor(model => model.Key));

            
            #line default
            #line hidden
            
            #line 19 "..\..\Areas\Extensibility\Views\Link\ConfigureLink.cshtml"
   Write(Html.HiddenFor(model => model.EditMode));

            
            #line default
            #line hidden
WriteLiteral("    <fieldset>\r\n");

            
            #line 20 "..\..\Areas\Extensibility\Views\Link\ConfigureLink.cshtml"
     using (Html.MetaDataFor(model => model.DisplayName, new { hint = Elmerio.Connect.Web.LinkResources.LinkNameDescription }))
    {   
        

            
            #line default
            #line hidden
            
            #line 22 "..\..\Areas\Extensibility\Views\Link\ConfigureLink.cshtml"
   Write(Html.LabelFor(model => model.DisplayName, Elmerio.Connect.Web.LinkResources.NameText));

            
            #line default
            #line hidden
            
            #line 22 "..\..\Areas\Extensibility\Views\Link\ConfigureLink.cshtml"
                                            

            
            #line default
            #line hidden
            
            #line 23 "..\..\Areas\Extensibility\Views\Link\ConfigureLink.cshtml"
   Write(Html.TextBoxFor(model => model.DisplayName));

            
            #line default
            #line hidden
            
            #line 23 "..\..\Areas\Extensibility\Views\Link\ConfigureLink.cshtml"
                                                   
    }
    
            
            #line default
            #line hidden
            
            #line 25 "..\..\Areas\Extensibility\Views\Link\ConfigureLink.cshtml"
     using (Html.MetaDataFor(model => model.AdapterId, new { hint = Elmerio.Connect.Web.LinkResources.LinkAdapterHint }, new { @class = "chzn-form-fieldset-container" }))
    {
        

            
            #line default
            #line hidden
            
            #line 27 "..\..\Areas\Extensibility\Views\Link\ConfigureLink.cshtml"
   Write(Html.LabelFor(model => model.AdapterId, Elmerio.Connect.Web.LinkResources.AdapterText));

            
            #line default
            #line hidden
            
            #line 27 "..\..\Areas\Extensibility\Views\Link\ConfigureLink.cshtml"
                                         

            
            #line default
            #line hidden
            
            #line 28 "..\..\Areas\Extensibility\Views\Link\ConfigureLink.cshtml"
      Write(Html.DropDownListFor(model => model.AdapterId, new SelectList(Model.AvailableAdapters.Select(theSelectedAdapter => new SelectListItem()
                                                                                  {
                                                                                      Value = theSelectedAdapter.AdapterId.ToString(),
                                                                                      Text = theSelectedAdapter.AdapterName
                                                                                  }), "Value", "Text"), new { id = adpLocator, @class = "chzn-select" }));

            
            #line default
            #line hidden
            
            #line 31 "..\..\Areas\Extensibility\Views\Link\ConfigureLink.cshtml"
                                                                                                   
    }
    
            
            #line default
            #line hidden
            
            #line 33 "..\..\Areas\Extensibility\Views\Link\ConfigureLink.cshtml"
     using (Html.MetaDataFor(model => model.LockerId, new { hint = Elmerio.Connect.Web.LinkResources.LinkLockerHint }, new { @class = "chzn-form-fieldset-container" }))
    {
        

            
            #line default
            #line hidden
            
            #line 35 "..\..\Areas\Extensibility\Views\Link\ConfigureLink.cshtml"
   Write(Html.LabelFor(model => model.LockerId, Elmerio.Connect.Web.LinkResources.LockerText));

            
            #line default
            #line hidden
            
            #line 35 "..\..\Areas\Extensibility\Views\Link\ConfigureLink.cshtml"
                                        

            
            #line default
            #line hidden
            
            #line 36 "..\..\Areas\Extensibility\Views\Link\ConfigureLink.cshtml"
      Write(Html.DropDownListFor(model => model.LockerId, new SelectList(Model.AvailableLockers.Select(theSelectedLocker => new SelectListItem()
                                                                                  {
                                                                                      Value = theSelectedLocker.Key.ToString(),
                                                                                      Text = theSelectedLocker.DisplayName
                                                                                  }), "Value", "Text"), new { id = lockerLocator, @class = "chzn-select" }));

            
            #line default
            #line hidden
            
            #line 39 "..\..\Areas\Extensibility\Views\Link\ConfigureLink.cshtml"
                                                                                                       
    }
    
    
            
            #line default
            #line hidden
            
            #line 42 "..\..\Areas\Extensibility\Views\Link\ConfigureLink.cshtml"
     using (Html.MetaDataFor(model => model.BaselineRepeatLimit, new { hint = Elmerio.Connect.Web.LinkResources.BaselineRepeatLimitHint }))
    {
        

            
            #line default
            #line hidden
            
            #line 44 "..\..\Areas\Extensibility\Views\Link\ConfigureLink.cshtml"
   Write(Html.LabelFor(model => model.BaselineRepeatLimit, Elmerio.Connect.Web.LinkResources.BaselineRepeatLimitText));

            
            #line default
            #line hidden
            
            #line 44 "..\..\Areas\Extensibility\Views\Link\ConfigureLink.cshtml"
                                                   

            
            #line default
            #line hidden
            
            #line 45 "..\..\Areas\Extensibility\Views\Link\ConfigureLink.cshtml"
   Write(Html.TextBoxFor(model => model.BaselineRepeatLimit));

            
            #line default
            #line hidden
            
            #line 45 "..\..\Areas\Extensibility\Views\Link\ConfigureLink.cshtml"
                                                           
    }
            
            #line default
            #line hidden
WriteLiteral("        \r\n");

            
            #line 47 "..\..\Areas\Extensibility\Views\Link\ConfigureLink.cshtml"
     using (Html.MetaDataFor(model => model.JoinExecutorName, new { hint = Elmerio.Connect.Web.LinkResources.JoinExecutorNameDescription }))
    {
        

            
            #line default
            #line hidden
            
            #line 49 "..\..\Areas\Extensibility\Views\Link\ConfigureLink.cshtml"
   Write(Html.LabelFor(model => model.JoinExecutorName, Elmerio.Connect.Web.LinkResources.JoinExecutorNameText));

            
            #line default
            #line hidden
            
            #line 49 "..\..\Areas\Extensibility\Views\Link\ConfigureLink.cshtml"
                                                       

            
            #line default
            #line hidden
            
            #line 50 "..\..\Areas\Extensibility\Views\Link\ConfigureLink.cshtml"
      Write(Html.DropDownListFor(mode => mode.JoinExecutorName, new[]
                                                       {
                                         
                                                           new SelectListItem()
                                                           {
                                                                Text = Elmerio.Connect.Web.LinkResources.SimpleJoinDisplayName, 
                                                                Value = "Elmerio.JoinExecutor.Simple", 
                                                                Selected = String.Equals(Model.JoinExecutorName, "Elmerio.JoinExecutor.Simple")
                                                           }, 
                                                           new SelectListItem()
                                                           {
                                                                Text = Elmerio.Connect.Web.LinkResources.ConnectionAwareJoinDisplayName, 
                                                                Value = "Elmerio.JoinExecutor.ConnectionAware", 
                                                                Selected = String.Equals(Model.JoinExecutorName, "Elmerio.JoinExecutor.ConnectionAware")
                                                           }
                                           
                                                       }));

            
            #line default
            #line hidden
            
            #line 67 "..\..\Areas\Extensibility\Views\Link\ConfigureLink.cshtml"
    }

            
            #line default
            #line hidden
WriteLiteral("\r\n        <div>\r\n            <h3 class=\"formHeaderPosition\">Incoming</h3>\r\n");

            
            #line 70 "..\..\Areas\Extensibility\Views\Link\ConfigureLink.cshtml"
     using (Html.MetaDataFor(model => model.IsIncomingProvisionOnSourceCreate, new { hint = Elmerio.Connect.Web.ProvisionResources.IsIncomingProvisionOnSourceCreateDescription }))
    {
    

            
            #line default
            #line hidden
            
            #line 72 "..\..\Areas\Extensibility\Views\Link\ConfigureLink.cshtml"
Write(Html.LabelFor(model => model.IsIncomingProvisionOnSourceCreate, Elmerio.Connect.Web.ProvisionResources.IsIncomingProvisionOnSourceCreateLabel));

            
            #line default
            #line hidden
            
            #line 72 "..\..\Areas\Extensibility\Views\Link\ConfigureLink.cshtml"
                                                                                                                                           

            
            #line default
            #line hidden
            
            #line 73 "..\..\Areas\Extensibility\Views\Link\ConfigureLink.cshtml"
Write(Html.CheckBoxFor(model => model.IsIncomingProvisionOnSourceCreate));

            
            #line default
            #line hidden
            
            #line 73 "..\..\Areas\Extensibility\Views\Link\ConfigureLink.cshtml"
                                                                      

            
            #line default
            #line hidden
            
            #line 74 "..\..\Areas\Extensibility\Views\Link\ConfigureLink.cshtml"
    }
    
            
            #line default
            #line hidden
            
            #line 75 "..\..\Areas\Extensibility\Views\Link\ConfigureLink.cshtml"
     using (Html.MetaDataFor(model => model.IsIncomingProvisionOnSourceDelete, new { hint = Elmerio.Connect.Web.ProvisionResources.IsIncomingProvisionOnSourceDeleteDescription }))
    {
    

            
            #line default
            #line hidden
            
            #line 77 "..\..\Areas\Extensibility\Views\Link\ConfigureLink.cshtml"
Write(Html.LabelFor(model => model.IsIncomingProvisionOnSourceDelete, Elmerio.Connect.Web.ProvisionResources.IsIncomingProvisionOnSourceDeleteLabel));

            
            #line default
            #line hidden
            
            #line 77 "..\..\Areas\Extensibility\Views\Link\ConfigureLink.cshtml"
                                                                                                                                           

            
            #line default
            #line hidden
            
            #line 78 "..\..\Areas\Extensibility\Views\Link\ConfigureLink.cshtml"
Write(Html.CheckBoxFor(model => model.IsIncomingProvisionOnSourceDelete));

            
            #line default
            #line hidden
            
            #line 78 "..\..\Areas\Extensibility\Views\Link\ConfigureLink.cshtml"
                                                                      

            
            #line default
            #line hidden
            
            #line 79 "..\..\Areas\Extensibility\Views\Link\ConfigureLink.cshtml"
    }

            
            #line default
            #line hidden
WriteLiteral("        </div>\r\n        <div>\r\n            <h3 class=\"formHeaderPosition\">Outgoing" +
"</h3>\r\n");

            
            #line 82 "..\..\Areas\Extensibility\Views\Link\ConfigureLink.cshtml"
     using (Html.MetaDataFor(model => model.IsOutgoingProvisionOnSourceCreate, new { hint = Elmerio.Connect.Web.ProvisionResources.IsOutgoingProvisionOnSourceCreateDescription }))
    {
        

            
            #line default
            #line hidden
            
            #line 84 "..\..\Areas\Extensibility\Views\Link\ConfigureLink.cshtml"
   Write(Html.LabelFor(model => model.IsOutgoingProvisionOnSourceCreate, Elmerio.Connect.Web.ProvisionResources.IsOutgoingProvisionOnSourceCreateLabel));

            
            #line default
            #line hidden
            
            #line 84 "..\..\Areas\Extensibility\Views\Link\ConfigureLink.cshtml"
                                                                                                                                             

            
            #line default
            #line hidden
            
            #line 85 "..\..\Areas\Extensibility\Views\Link\ConfigureLink.cshtml"
   Write(Html.CheckBoxFor(model => model.IsOutgoingProvisionOnSourceCreate));

            
            #line default
            #line hidden
            
            #line 85 "..\..\Areas\Extensibility\Views\Link\ConfigureLink.cshtml"
                                                                        

            
            #line default
            #line hidden
            
            #line 86 "..\..\Areas\Extensibility\Views\Link\ConfigureLink.cshtml"
    }

            
            #line default
            #line hidden
            
            #line 87 "..\..\Areas\Extensibility\Views\Link\ConfigureLink.cshtml"
     using (Html.MetaDataFor(model => model.IsOutgoingProvisionOnSourceDelete, new { hint = Elmerio.Connect.Web.ProvisionResources.IsOutgoingProvisionOnSourceDeleteDescription }))
    {
        

            
            #line default
            #line hidden
            
            #line 89 "..\..\Areas\Extensibility\Views\Link\ConfigureLink.cshtml"
   Write(Html.LabelFor(model => model.IsOutgoingProvisionOnSourceDelete, Elmerio.Connect.Web.ProvisionResources.IsOutgoingProvisionOnSourceDeleteLabel));

            
            #line default
            #line hidden
            
            #line 89 "..\..\Areas\Extensibility\Views\Link\ConfigureLink.cshtml"
                                                                                                                                             

            
            #line default
            #line hidden
            
            #line 90 "..\..\Areas\Extensibility\Views\Link\ConfigureLink.cshtml"
   Write(Html.CheckBoxFor(model => model.IsOutgoingProvisionOnSourceDelete));

            
            #line default
            #line hidden
            
            #line 90 "..\..\Areas\Extensibility\Views\Link\ConfigureLink.cshtml"
                                                                        

            
            #line default
            #line hidden
            
            #line 91 "..\..\Areas\Extensibility\Views\Link\ConfigureLink.cshtml"
    }

            
            #line default
            #line hidden
WriteLiteral("        </div>\r\n    </fieldset>\r\n");

            
            #line 93 "..\..\Areas\Extensibility\Views\Link\ConfigureLink.cshtml"
}    

            
            #line default
            #line hidden
        }
    }
}
#pragma warning restore 1591

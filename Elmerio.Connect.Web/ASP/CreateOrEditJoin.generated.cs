#pragma warning disable 1591

namespace ASP
{
    using System.Web.UI;
    using System.Web;
    using System.Web.Helpers;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.Routing;
    using System.Web.Security;
    using System.Web.UI.WebControls;
    using ZenmeDor.Value.Interfaces.Extensions;
    using System.Linq;
    using Elmerio.Connect.Web;
    using ZenmeDor.Web;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Areas/Extensibility/Views/Link/CreateOrEditJoin.cshtml")]
    public class _Areas_Extensibility_Views_Link_CreateOrEditJoin_cshtml : System.Web.Mvc.WebViewPage<Elmerio.Connect.Web.CreateOrEditJoinViewInformation>
    {
        public _Areas_Extensibility_Views_Link_CreateOrEditJoin_cshtml()
        {
        }
        public override void Execute()
        {
            
            #line 3 "C:\D_Data\Elmerio\Product\Presentation\Main\Dev\Src\Elmerio.Plus.Web\Areas\Extensibility\Views\Link\CreateOrEditJoin.cshtml"
  
    var createOrEditText = Model.IsEdit ? "EditJoin" : "AddJoin";

    var linkJoinCreateOrEditFormId = createOrEditText + Model.LinkId;
    var SubmitText = LinkResources.ContinueWithJoinSubmitText;
    var linkJoinCreateOrEditAltText = LinkResources.ContinueWithJoinAltText;

    var adapterFieldsDropDownlistId = createOrEditText + "Adapter" + Model.LinkId;
    var lockerFieldsDropDownlistId = createOrEditText + "Locker" + Model.LinkId;

            
            #line default
            #line hidden
            
            #line 13 "C:\D_Data\Elmerio\Product\Presentation\Main\Dev\Src\Elmerio.Plus.Web\Areas\Extensibility\Views\Link\CreateOrEditJoin.cshtml"
     using (Html.DecorateForm(() => Html.BeginForm("UpdateJoinResult", "Link", FormMethod.Post, new { id = linkJoinCreateOrEditFormId }), SubmitText, linkJoinCreateOrEditFormId, linkJoinCreateOrEditAltText, ""))
    {

        
            
            #line default
            #line hidden
            
            #line 15 "C:\D_Data\Elmerio\Product\Presentation\Main\Dev\Src\Elmerio.Plus.Web\Areas\Extensibility\Views\Link\CreateOrEditJoin.cshtml"
   Write(Html.HiddenFor(model => model.IsEdit));

            
            #line default
            #line hidden
            
            #line 15 "C:\D_Data\Elmerio\Product\Presentation\Main\Dev\Src\Elmerio.Plus.Web\Areas\Extensibility\Views\Link\CreateOrEditJoin.cshtml"
                                            
        
            
            #line default
            #line hidden
            
            #line 16 "C:\D_Data\Elmerio\Product\Presentation\Main\Dev\Src\Elmerio.Plus.Web\Areas\Extensibility\Views\Link\CreateOrEditJoin.cshtml"
   Write(Html.HiddenFor(model => model.LinkId));

            
            #line default
            #line hidden
            
            #line 16 "C:\D_Data\Elmerio\Product\Presentation\Main\Dev\Src\Elmerio.Plus.Web\Areas\Extensibility\Views\Link\CreateOrEditJoin.cshtml"
                                               
        
            
            #line default
            #line hidden
            
            #line 17 "C:\D_Data\Elmerio\Product\Presentation\Main\Dev\Src\Elmerio.Plus.Web\Areas\Extensibility\Views\Link\CreateOrEditJoin.cshtml"
   Write(Html.HiddenFor(model => model.JoinId));

            
            #line default
            #line hidden
            
            #line 17 "C:\D_Data\Elmerio\Product\Presentation\Main\Dev\Src\Elmerio.Plus.Web\Areas\Extensibility\Views\Link\CreateOrEditJoin.cshtml"
                                                
        
            
            #line default
            #line hidden
            
            #line 18 "C:\D_Data\Elmerio\Product\Presentation\Main\Dev\Src\Elmerio.Plus.Web\Areas\Extensibility\Views\Link\CreateOrEditJoin.cshtml"
   Write(Html.HiddenFor(model => model.AdapterId));

            
            #line default
            #line hidden
            
            #line 18 "C:\D_Data\Elmerio\Product\Presentation\Main\Dev\Src\Elmerio.Plus.Web\Areas\Extensibility\Views\Link\CreateOrEditJoin.cshtml"
                                                 
        
            
            #line default
            #line hidden
            
            #line 19 "C:\D_Data\Elmerio\Product\Presentation\Main\Dev\Src\Elmerio.Plus.Web\Areas\Extensibility\Views\Link\CreateOrEditJoin.cshtml"
   Write(Html.HiddenFor(model => model.AdapterName));

            
            #line default
            #line hidden
            
            #line 19 "C:\D_Data\Elmerio\Product\Presentation\Main\Dev\Src\Elmerio.Plus.Web\Areas\Extensibility\Views\Link\CreateOrEditJoin.cshtml"
                                                   
        
            
            #line default
            #line hidden
            
            #line 20 "C:\D_Data\Elmerio\Product\Presentation\Main\Dev\Src\Elmerio.Plus.Web\Areas\Extensibility\Views\Link\CreateOrEditJoin.cshtml"
   Write(Html.HiddenFor(model => model.LockerId));

            
            #line default
            #line hidden
            
            #line 20 "C:\D_Data\Elmerio\Product\Presentation\Main\Dev\Src\Elmerio.Plus.Web\Areas\Extensibility\Views\Link\CreateOrEditJoin.cshtml"
                                                
        
            
            #line default
            #line hidden
            
            #line 21 "C:\D_Data\Elmerio\Product\Presentation\Main\Dev\Src\Elmerio.Plus.Web\Areas\Extensibility\Views\Link\CreateOrEditJoin.cshtml"
   Write(Html.HiddenFor(model => model.LockerName));

            
            #line default
            #line hidden
            WriteLiteral("    <fieldset>\r\n        ");
            
            #line 23 "C:\D_Data\Elmerio\Product\Presentation\Main\Dev\Src\Elmerio.Plus.Web\Areas\Extensibility\Views\Link\CreateOrEditJoin.cshtml"
   Write(Html.LabelFor(model => model.AdapterName, LinkResources.JoinAdapterLabel));

            
            #line default
            #line hidden
WriteLiteral("\r\n        <span>");
            
            #line 24 "C:\D_Data\Elmerio\Product\Presentation\Main\Dev\Src\Elmerio.Plus.Web\Areas\Extensibility\Views\Link\CreateOrEditJoin.cshtml"
         Write(Model.AdapterName);

            
            #line default
            #line hidden
WriteLiteral("</span>\r\n    </fieldset>\r\n");

            
            #line 26 "C:\D_Data\Elmerio\Product\Presentation\Main\Dev\Src\Elmerio.Plus.Web\Areas\Extensibility\Views\Link\CreateOrEditJoin.cshtml"
            

            
            #line default
            #line hidden
WriteLiteral("    <div style=\"margin-left: 10px;\">\r\n");

            
            #line 28 "C:\D_Data\Elmerio\Product\Presentation\Main\Dev\Src\Elmerio.Plus.Web\Areas\Extensibility\Views\Link\CreateOrEditJoin.cshtml"
        using (Html.MetaDataFor(model => model.AdapterField, new { DescriptionText = LinkResources.JoinAdapterFieldHintText }, new { Class = "chzn-form-fieldset-container" }))
        {
            
            #line default
            #line hidden
            
            #line 30 "C:\D_Data\Elmerio\Product\Presentation\Main\Dev\Src\Elmerio.Plus.Web\Areas\Extensibility\Views\Link\CreateOrEditJoin.cshtml"
       Write(Html.LabelFor(model => model.AdapterField, LinkResources.JoinAdapterFieldNameLabelText));

            
            #line default
            #line hidden
            
            #line 31 "C:\D_Data\Elmerio\Product\Presentation\Main\Dev\Src\Elmerio.Plus.Web\Areas\Extensibility\Views\Link\CreateOrEditJoin.cshtml"
       Write(Html.DropDownListFor(model => model.AdapterField, new SelectList(Model.AvailableAdapterFieldsDictionary.Select(theSelectedFiled => new SelectListItem { Value = theSelectedFiled.Value.FieldName.ToString(), Text = theSelectedFiled.Value.FieldName.ToString() }), "Value", "Text"), new { id = adapterFieldsDropDownlistId, @class = "chzn-select" }));

            
            #line default
            #line hidden
            
            #line 32 "C:\D_Data\Elmerio\Product\Presentation\Main\Dev\Src\Elmerio.Plus.Web\Areas\Extensibility\Views\Link\CreateOrEditJoin.cshtml"
        }

            
            #line default
            #line hidden
WriteLiteral("    </div>\r\n");

            
            #line 34 "C:\D_Data\Elmerio\Product\Presentation\Main\Dev\Src\Elmerio.Plus.Web\Areas\Extensibility\Views\Link\CreateOrEditJoin.cshtml"
    
            
            #line default
            #line hidden
WriteLiteral("    <fieldset>\r\n        ");
            
            #line 36 "C:\D_Data\Elmerio\Product\Presentation\Main\Dev\Src\Elmerio.Plus.Web\Areas\Extensibility\Views\Link\CreateOrEditJoin.cshtml"
   Write(Html.LabelFor(model => model.LockerName, LinkResources.JoinLockerLabel));

            
            #line default
            #line hidden
WriteLiteral("\r\n        <span>");
            
            #line 37 "C:\D_Data\Elmerio\Product\Presentation\Main\Dev\Src\Elmerio.Plus.Web\Areas\Extensibility\Views\Link\CreateOrEditJoin.cshtml"
         Write(Model.LockerName);

            
            #line default
            #line hidden
WriteLiteral("</span>\r\n    </fieldset>\r\n");

            
            #line 39 "C:\D_Data\Elmerio\Product\Presentation\Main\Dev\Src\Elmerio.Plus.Web\Areas\Extensibility\Views\Link\CreateOrEditJoin.cshtml"
            

            
            #line default
            #line hidden
WriteLiteral("    <div style=\"margin-left: 10px;\">\r\n");

            
            #line 41 "C:\D_Data\Elmerio\Product\Presentation\Main\Dev\Src\Elmerio.Plus.Web\Areas\Extensibility\Views\Link\CreateOrEditJoin.cshtml"
        using (Html.MetaDataFor(model => model.LockerField, new { DescriptionText = LinkResources.JoinLockerFieldHintText }, new { Class = "chzn-form-fieldset-container" }))
        {
            
            #line default
            #line hidden
            
            #line 43 "C:\D_Data\Elmerio\Product\Presentation\Main\Dev\Src\Elmerio.Plus.Web\Areas\Extensibility\Views\Link\CreateOrEditJoin.cshtml"
       Write(Html.LabelFor(model => model.AdapterField, LinkResources.JoinLockerFieldNameLabelText));

            
            #line default
            #line hidden
            
            #line 44 "C:\D_Data\Elmerio\Product\Presentation\Main\Dev\Src\Elmerio.Plus.Web\Areas\Extensibility\Views\Link\CreateOrEditJoin.cshtml"
       Write(Html.DropDownListFor(model => model.LockerField, new SelectList(Model.AvailableLockerFieldsDictionary.Select(theSelectedFiled => new SelectListItem { Value = theSelectedFiled.Value.FieldName.ToString(), Text = theSelectedFiled.Value.FieldName.ToString() }), "Value", "Text"), new { id = lockerFieldsDropDownlistId, @class = "chzn-select" }));

            
            #line default
            #line hidden
            
            #line 45 "C:\D_Data\Elmerio\Product\Presentation\Main\Dev\Src\Elmerio.Plus.Web\Areas\Extensibility\Views\Link\CreateOrEditJoin.cshtml"
        }

            
            #line default
            #line hidden
WriteLiteral("    </div>\r\n");

            
            #line 47 "C:\D_Data\Elmerio\Product\Presentation\Main\Dev\Src\Elmerio.Plus.Web\Areas\Extensibility\Views\Link\CreateOrEditJoin.cshtml"
    
    
            
            #line default
            #line hidden
            
            #line 48 "C:\D_Data\Elmerio\Product\Presentation\Main\Dev\Src\Elmerio.Plus.Web\Areas\Extensibility\Views\Link\CreateOrEditJoin.cshtml"
    }

            
            #line default
            #line hidden
        }
    }
}
#pragma warning restore 1591

namespace ASP
{
    using Elmerio.Connect.Web;
    using ZenmeDor.Web;
    using System.Linq;
    using System.Web.Mvc;
    using System.Web.Mvc.Html;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Areas/Extensibility/Views/Link/CreateOrEditMapping.cshtml")]
    public class _Areas_Extensibility_Views_Link_CreateOrEditMapping_cshtml : System.Web.Mvc.WebViewPage<CreateOrEditMappingViewInformation>
    {
        public _Areas_Extensibility_Views_Link_CreateOrEditMapping_cshtml()
        {
        }
        
        public override void Execute()
        {
            string addEditPrefix = Model.IsEdit ? "EditMapping" : "AddMapping";
            string linkMappingCreateOrEditFormId = addEditPrefix + Model.LinkId;
			string continueButtonText = LinkResources.ContinueWithMappingSubmitText;
			string continueButtonAltText = LinkResources.ContinueWithMappingAltText;
			string adapterFieldSelectListId = addEditPrefix + "Adapter" + Model.LinkId;
			string lockerFieldSelectListId = addEditPrefix + "Locker" + Model.LinkId;

			using (Html.DecorateForm(() => Html.BeginForm("UpdateMappingResult", "Link", FormMethod.Post, new { id = linkMappingCreateOrEditFormId }), continueButtonText, linkMappingCreateOrEditFormId, continueButtonAltText, ""))
			{
				Write(Html.HiddenFor(model => model.IsEdit));
				Write(Html.HiddenFor(model => model.LinkId));
				Write(Html.HiddenFor(model => model.MappingId));
				Write(Html.HiddenFor(model => model.AdapterId));
				Write(Html.HiddenFor(model => model.AdapterName));
				Write(Html.HiddenFor(model => model.LockerId));
				Write(Html.HiddenFor(model => model.LockerName));
				
				WriteLiteral("    <fieldset>\r\n        ");
				Write(Html.LabelFor(model => model.AdapterName, LinkResources.MappingAdapterLabelText));
				WriteLiteral("\r\n        <span>");
				Write(Model.AdapterName);
				WriteLiteral("</span>\r\n    </fieldset>\r\n");

				WriteLiteral("    <div style=\"margin-left: 10px;\">\r\n");
				using (Html.MetaDataFor(model => model.AdapterField, new { hint = LinkResources.MappingAdapterFieldHintText }, new { @class = "chzn-form-fieldset-container" })) 
				{
					Write(Html.LabelFor(model => model.AdapterField, LinkResources.MappingAdapterFieldNameLabelText));
					Write(Html.DropDownListFor(model => model.AdapterField, new SelectList(Model.AvailableAdapterFieldsDictionary.Select(theSelectedFiled => new SelectListItem 
						{
							Value = theSelectedFiled.Value.FieldName.ToString(),
							Text = theSelectedFiled.Value.FieldName.ToString()
						}), "Value", "Text"), new { id = adapterFieldSelectListId, @class = "chzn-select" }));
				}
				WriteLiteral("    </div>\r\n");

				WriteLiteral("    <div style=\"margin-top: 1em;\">\r\n");
				using (Html.MetaDataFor(model => model.MappingOperatorType, new { hint = LinkResources.MappingOperatorTypeHintText }))
				{
					Write(Html.LabelFor(label => label.MappingOperatorType, LinkResources.MappingOperatorTypeLabelText));
					Write(Html.EnumDropDownList(option => option.MappingOperatorType));
				}
				WriteLiteral("    </div>\r\n");

				WriteLiteral("    <fieldset>\r\n        ");
				Write(Html.LabelFor(model => model.LockerName, LinkResources.MappingLockerLabelText));
				WriteLiteral("\r\n        <span>");
				Write(Model.LockerName);
				WriteLiteral("</span>\r\n    </fieldset>\r\n");

				WriteLiteral("    <div style=\"margin-left: 10px;\">\r\n");
				using (Html.MetaDataFor(model => model.LockerField, new { hint = LinkResources.MappingLockerFieldHintText }, new { @class = "chzn-form-fieldset-container" })) 
				{
					Write(Html.LabelFor(model => model.AdapterField, LinkResources.MappingLockerFieldNameLabelText));
					Write(Html.DropDownListFor(model => model.LockerField, new SelectList(Model.AvailableLockerFieldsDictionary.Select(theSelectedFiled => new SelectListItem 
						{
							Value = theSelectedFiled.Value.FieldName.ToString(),
							Text = theSelectedFiled.Value.FieldName.ToString()
						}), "Value", "Text"), new { id = lockerFieldSelectListId, @class = "chzn-select" }));
				}
				WriteLiteral("    </div>\r\n");
			}
        }
    }
}

#pragma warning disable 1591

namespace ASP
{
    using System;
    using System.Net.Http;
    using System.Web;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.Routing;
    using System.Web.Security;
    using System.Web.UI;
    using Elmerio.Connect.Web;
    using ZenmeDor.Web;
    using Elmerio.Plus.Provisioning.Api.Shared;
    using Elmerio.Plus.Provisioning.Configuration.Interfaces;
    using ZenmeDor.Branding.ConfigurationManagers;
    using ZenmeDor.Web.SiteMap;
    using ZenmeDor.Web.SiteMap.Extensibility;
    using Elmerio.Product.Plus;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Areas/Extensibility/Views/Link/ProvisionFunctions.cshtml")]
    public class _Areas_Extensibility_Views_Link_ProvisionFunctions_cshtml : System.Web.Mvc.WebViewPage<Elmerio.Connect.Web.ProvisionFunctionsViewInformation>
    {
        public _Areas_Extensibility_Views_Link_ProvisionFunctions_cshtml()
        {
        }
        public override void Execute()
        {
            string DownIcon = Url.WebIcon("arrow_up.png");
            string UpIcon = Url.WebIcon("arrow_down.png");
            string EditIcon = Url.WebIcon("wrench.png");
            string AddIcon = Url.WebIcon("table_add.png");
            string AddUrl = Url.Action("ChooseProvisioning", new { area = "Extensibility", linkId = Model.LinkId, siteProvision = Model.ProvisionId, isFront = false, IsIncoming = Model.IsInComing, provisioningStep = Model.ProvisioningStep });
            Guid DeleteFormRawGuid = Guid.NewGuid();
            string DelteIcon = Url.WebIcon("table_delete.png");
            string DeleteFormId = $"DeleteProvisionForm{Model.ProvisionId}{DeleteFormRawGuid}";
            string DeleteBtnId = $"DeleteProvisionButton{Model.ProvisionId}{DeleteFormRawGuid}";
            string DeleteBtnTextId = $"DeleteProvisionButtonText{Model.ProvisionId}{DeleteFormRawGuid}";
            this.Write( Html.HiddenFor(model => model.LinkId));
            WriteLiteral("\r\n");
            this.Write( Html.HiddenFor(model => model.IsInComing));
            WriteLiteral("\r\n");
            this.Write( Html.HiddenFor(model => model.IsScripted));
            WriteLiteral("\r\n");
            this.Write( Html.HiddenFor(model => model.ProvisionId));
            WriteLiteral("\r\n");
            this.Write( Html.HiddenFor(model => model.ProvisioningStep));
            WriteLiteral("\r\n<div class=\"FunctionsMenuContainer\">\r\n");
            if (!Model.IsLinkEnabled)
            {
            WriteLiteral("        <div>\r\n            <div>\r\n                <a href=\"");
            this.Write( Url.Action("Edit", ProvisioningControllers.GetProvisioningController(Model.ProvisioningType), new { area = "Extensibility", linkId = Model.LinkId, provisionId = Model.ProvisionId, previousProvisionId = Model.PreviousProvisionId, IsIncoming = Model.IsInComing, provisioningStep = Model.ProvisioningStep, provisioningType = Model.ProvisioningType }));
            WriteLiteral("\">\r\n                    <input type=\"image\" src=\"");
            this.Write( EditIcon);
            WriteLiteral("\" alt=\"");
            this.Write( ProvisionResources.EditProvisionAltText);
            WriteLiteral("\" title=\"");
            this.Write( ProvisionResources.EditProvisionAltText);
            WriteLiteral("\"/>\r\n                    ");
            this.Write( ProvisionResources.EditProvisionAltText);
            WriteLiteral("\r\n                </a>\r\n            </div>\r\n            <div>\r\n                <a href=\"");
            this.Write( AddUrl);
            WriteLiteral("\">\r\n                    <img src=\"");
            this.Write( AddIcon);
            WriteLiteral("\" alt=\"");
            this.Write( ProvisionResources.AddProvisionHereAltText);
            WriteLiteral("\" title=\"");
            this.Write( ProvisionResources.AddProvisionHereAltText);
            WriteLiteral("\"/>\r\n                    ");
            this.Write( ProvisionResources.AddProvisionHereAltText);
            WriteLiteral("\r\n                </a>\r\n            </div>\r\n            <div>\r\n");
            using (Html.BeginForm("MoveProvisionUp", "Link", new { LinkId = Model.LinkId, IsIncoming = Model.IsInComing, ProvisioningStep = Model.ProvisioningStep, ProvisionId = Model.ProvisionId }, FormMethod.Post, new { @class = "IconForm" }))
            {
            WriteLiteral("                    <input type=\"image\" src=\"");
            this.Write( UpIcon);
            WriteLiteral("\" alt=\"");
            this.Write( ProvisionResources.MoveProvisionUpAltText);
            WriteLiteral("\" title=\"");
            this.Write( ProvisionResources.MoveProvisionUpAltText);
            WriteLiteral("\" />\r\n");
WriteLiteral("                    <input type=\"submit\" value=\"");
            this.Write( ProvisionResources.MoveProvisionUpAltText);
            WriteLiteral("\" class=\"SubmitImageText\" />\r\n");
            }
            WriteLiteral("            </div>\r\n            <div>\r\n");
            using (Html.BeginForm("MoveProvisionDown", "Link", new { LinkId = Model.LinkId, IsIncoming = Model.IsInComing, ProvisioningStep = Model.ProvisioningStep, ProvisionId = Model.ProvisionId }, FormMethod.Post, new { @class = "IconForm" }))
            {
            WriteLiteral("                    <input type=\"image\" src=\"");
            this.Write( DownIcon);
            WriteLiteral("\" alt=\"");
            this.Write( ProvisionResources.MoveProvisionDownAltText);
            WriteLiteral("\" title=\"");
            this.Write( ProvisionResources.MoveProvisionDownAltText);
            WriteLiteral("\" />\r\n");
WriteLiteral("                    <input type=\"submit\" value=\"");
            this.Write( ProvisionResources.MoveProvisionDownAltText);
            WriteLiteral("\" class=\"SubmitImageText\" />\r\n");
            }
            WriteLiteral("            </div>\r\n            <div>\r\n");
            using (Html.BeginForm("DeleteProvision", "Link", new { LinkId = Model.LinkId, IsIncoming = Model.IsInComing, ProvisioningStep = Model.ProvisioningStep, ProvisionId = Model.ProvisionId }, FormMethod.Post, new { @id=DeleteFormId, @class="IconForm" }))
            {
            WriteLiteral("                    <input type=\"image\" src=\"");
            this.Write( DelteIcon);
            WriteLiteral("\" alt=\"");
            this.Write( ProvisionResources.DeleteProvisionAltText);
            WriteLiteral("\" title=\"");
            this.Write( ProvisionResources.DeleteProvisionAltText);
            WriteLiteral("\" id=\"");
            this.Write( DeleteBtnId);
            WriteLiteral("\" />\r\n");
WriteLiteral("                    <input type=\"submit\" value=\"");
            this.Write( ProvisionResources.DeleteProvisionAltText);
            WriteLiteral("\" class=\"SubmitImageText\" id=\"");
            this.Write( DeleteBtnTextId);
            WriteLiteral("\" />\r\n");
            }
            WriteLiteral("            </div>\r\n        </div>\r\n");
            }
        WriteLiteral("    <script type=\"text/javascript\">\r\n        $(function () {\r\n            $(\".scriptonly\").show();\r\n            $(\"#");
            this.Write( DeleteFormId);
            WriteLiteral("\").on('submit', function (e) {\r\n                e.preventDefault();\r\n            });\r\n            // delete provision btn confirmation dialog\r\n            var deleteBtns = [\"#");
            this.Write( DeleteBtnId);
            WriteLiteral("\", \"#");
            this.Write( DeleteBtnTextId);
            WriteLiteral("\"];\r\n            for (var j = 0; j < deleteBtns.length; j++) {\r\n                $(deleteBtns[j]).jQueryUiDialogGenerator({\r\n                    messageHtmlCodeStr: '<div>");
            this.Write( ProvisionResources.DeleteProvisionConfirmationWarningText);
            WriteLiteral("</div><br /><div>");
            this.Write( PlusResources.ThisCannotBeUndoneText);
            WriteLiteral("</div><br />',\r\n                    boundElementName: \"Function\", // name attribute of the bound element\r\n                    btnSourceType: sourceTypeEnumFunc().submitBtnSelfDefine, // btnSourceType == sourceTypeEnumFunc().actionLink   means btn is action link <a>, btnSourceType == sourceTypeEnumFunc().formInput    means the btn is <form><input>\r\n                    submitBtnClick: function () {\r\n                        $(\"#");
            this.Write( DeleteFormId);
            WriteLiteral("\").off('submit');\r\n                        $(\"#");
            this.Write( DeleteFormId);
            WriteLiteral("\").submit();\r\n                    }\r\n                });\r\n            }\r\n        });\r\n    </script>\r\n</div>");
        }
    }
}
#pragma warning restore 1591

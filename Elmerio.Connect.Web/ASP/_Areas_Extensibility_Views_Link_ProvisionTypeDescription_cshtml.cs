#pragma warning disable 1591

namespace ASP
{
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Areas/Extensibility/Views/Link/ProvisionTypeDescription.cshtml")]
    public class _Areas_Extensibility_Views_Link_ProvisionTypeDescription_cshtml : System.Web.Mvc.WebViewPage<Elmerio.Connect.Web.ProvisionTypeDescriptionViewInformation>
    {
        public _Areas_Extensibility_Views_Link_ProvisionTypeDescription_cshtml()
        {
        }
        public override void Execute()
        {
WriteLiteral("<div>\r\n    ");
            this.Write(Model.ProvisionDescription);
            WriteLiteral("\r\n</div>");
        }
    }
}
#pragma warning restore 1591

#pragma warning disable 1591

namespace ASP
{
    using ZenmeDor.Value.Interfaces.Extensions;
    using System.Web;
    using System.Web.Helpers;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.Routing;
    using System.Web.Security;
    using System.Web.UI;
    
    #line 1 "C:\D_Data\Elmerio\Product\Presentation\Main\Dev\Src\Elmerio.Plus.Web\Areas\Extensibility\Views\_ViewImports.cshtml"
    using System.Net.Mail;
    
    #line default
    #line hidden
    
    #line 2 "C:\D_Data\Elmerio\Product\Presentation\Main\Dev\Src\Elmerio.Plus.Web\Areas\Extensibility\Views\_ViewImports.cshtml"
    using System.Web.UI.WebControls;
    
    #line default
    #line hidden
    
    #line 3 "C:\D_Data\Elmerio\Product\Presentation\Main\Dev\Src\Elmerio.Plus.Web\Areas\Extensibility\Views\_ViewImports.cshtml"
    using Elmerio.Connect.Web;
    
    #line default
    #line hidden
    
    #line 4 "C:\D_Data\Elmerio\Product\Presentation\Main\Dev\Src\Elmerio.Plus.Web\Areas\Extensibility\Views\_ViewImports.cshtml"
    using BoC.Web.Mvc.PagedList;
    
    #line default
    #line hidden
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Areas/Extensibility/Views/Locker/UnsupportedEntityColumnSearch.cshtml")]
    public class _Areas_Extensibility_Views_Locker_UnsupportedEntityColumnSearch_cshtml : System.Web.Mvc.WebViewPage<dynamic>
    {
        public _Areas_Extensibility_Views_Locker_UnsupportedEntityColumnSearch_cshtml()
        {
        }
        public override void Execute()
        {
WriteLiteral("<p>");

            
            #line 8 "C:\D_Data\Elmerio\Product\Presentation\Main\Dev\Src\Elmerio.Plus.Web\Areas\Extensibility\Views\Locker\UnsupportedEntityColumnSearch.cshtml"
           Write(LockerResources.UnsupportedEntitySearchTermsLabel);

            
            #line default
            #line hidden
WriteLiteral("</p>");

        }
    }
}
#pragma warning restore 1591

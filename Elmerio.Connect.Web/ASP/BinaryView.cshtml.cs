/*
 * Renders a string model, expected to hold base64 PNG data, as an inline image capped at 200 by
 * 200 pixels. Below the image it places a link that reveals the same text in a hidden textarea.
 * The trailing script makes one click show the textarea and hide the link itself.
 */
namespace ASP
{
    using System.Web;
    using System.Web.Mvc;
    using System.Web.Mvc.Html;
    /// <summary>
    /// An mvc view page for <see cref="T:System.Web.Mvc.WebViewPage`1" /> on path "~/Areas/Extensibility/Views/Locker/BinaryView.cshtml".
    /// </summary>
    /// <seealso cref="T:System.Web.Mvc.WebViewPage`1" />
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    [global::System.Web.WebPages.PageVirtualPathAttribute("~/Areas/Extensibility/Views/Locker/BinaryView.cshtml")]
    public class _Areas_Extensibility_Views_Locker_BinaryView_cshtml : System.Web.Mvc.WebViewPage<string>
    {
        /// <summary>
        /// Specialized ctor.
        /// </summary>
        /// <inheritdoc />
        public _Areas_Extensibility_Views_Locker_BinaryView_cshtml()
        {
        }

        /// <inheritdoc />
        public override void Execute()
        {
            WriteLiteral("\r\n<img style=\"max-width: 200px; max-height: 200px;\" src=\"data:image/png;base64," +
"");
            
            
            // Write HTML-encodes the model. Base64 characters pass through that encoding
            // unchanged, so the data URI stays intact.
            Write(Model);
            
            
            WriteLiteral("\" />\r\n<br /><br />\r\n<a href=\"javascript:;\" id=\"ShowOriginalButton\">");
            
            
            Write(Elmerio.Connect.Web.Extensions.SchemaResources.BinaryViewShowOriginalText);
            
            
            WriteLiteral("</a>\r\n<textarea style=\"display: none\" rows=\"5\" cols=\"10\" id=\"ShowOriginalText\">");
            
            
            // The same model string is written a second time so the raw encoded text can be viewed
            // or copied once the link is clicked.
            Write(Model);
            
            
            WriteLiteral(@"</textarea>

<script type=""text/javascript"">
    $(function() {
        $(""#ShowOriginalButton"")
            .on('click',
                function() {
                    $(""#ShowOriginalText"").show();
                    $(this).hide();
                });
    });
</script>");
        }
    }
}
#pragma warning restore 1591

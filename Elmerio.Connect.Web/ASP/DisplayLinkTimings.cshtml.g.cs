namespace ASP
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel.DataAnnotations;
    using System.IO.Compression;
    using System.Linq;
    using System.Net.Mail;
    using System.Runtime.Caching;
    using System.Web;
    using System.Web.Helpers;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.WebPages;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.Routing;
    using System.Web.Script.Serialization;
    using System.Web.WebPages;
    using BoC.Web.Mvc.PrecompiledViews;
    using Elmerio.Connect.Web;
    using Elmerio.Connect.Web.Models;
    using ZenmeDor;
    using ZenmeDor.Web;
    using ZenmeDor.Web.Logging;
    
    #line 1 "..\..\Areas\Extensibility\Views\Link\DisplayLinkTimings.cshtml"
    using Elmerio.Plus.Branding;
    
    #line default
    #line hidden
    
    #line 2 "..\..\Areas\Extensibility\Views\Link\DisplayLinkTimings.cshtml"
    using Elmerio.Product.Plus;
    
    #line default
    #line hidden
    using ZenmeDor.Web;
    using ZenmeDor.Web.Logging;
    
    #line 4 "..\..\Areas\Extensibility\Views\Link\DisplayLinkTimings.cshtml"
    using Elmerio.Plus.Web;
    
    #line default
    #line hidden
    
    #line 5 "..\..\Areas\Extensibility\Views\Link\DisplayLinkTimings.cshtml"
    using Elmerio.Product.Locker;
    
    #line default
    #line hidden
    
    #line 6 "..\..\Areas\Extensibility\Views\Link\DisplayLinkTimings.cshtml"
    using Elmerio.Connect.Web;
    
    #line default
    #line hidden
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Areas/Extensibility/Views/Link/DisplayLinkTimings.cshtml")]
    public class _Areas_Extensibility_Views_Link_DisplayLinkTimings_cshtml : System.Web.Mvc.WebViewPage<Elmerio.Connect.Web.LinkTimingViewInformation>
    {
        public System.Web.WebPages.HelperResult BuildErrorMessage(string icon, string iconAlt, string wrapperMessage, string[] messages) {
            return new System.Web.WebPages.HelperResult(__razor_helper_writer => {
                
                #line 82 "..\..\Areas\Extensibility\Views\Link\DisplayLinkTimings.cshtml"
                          
                    
                
                #line default
                #line hidden
                WriteLiteralTo(__razor_helper_writer, "    <div class=\"message syncMessage\">\r\n        <img src=\"");
                
                #line 84 "..\..\Areas\Extensibility\Views\Link\DisplayLinkTimings.cshtml"
                                    WriteTo(__razor_helper_writer, Url.WebIcon(icon));
                
                #line default
                #line hidden
                WriteLiteralTo(__razor_helper_writer, "\" alt=\"");
                
                #line 84 "..\..\Areas\Extensibility\Views\Link\DisplayLinkTimings.cshtml"
                                                        WriteTo(__razor_helper_writer, iconAlt);
                
                #line default
                #line hidden
                WriteLiteralTo(__razor_helper_writer, "\" />\r\n        ");
                
                #line 85 "..\..\Areas\Extensibility\Views\Link\DisplayLinkTimings.cshtml"
   WriteTo(__razor_helper_writer, wrapperMessage);
                
                #line default
                #line hidden
                WriteLiteralTo(__razor_helper_writer, "\r\n");
                
                #line 86 "..\..\Areas\Extensibility\Views\Link\DisplayLinkTimings.cshtml"
         if (messages.Any()) {
                
                #line default
                #line hidden
                WriteLiteralTo(__razor_helper_writer, "            <ul style=\"list-style-type: none; margin-bottom: 0\">\r\n");
                
                #line 88 "..\..\Areas\Extensibility\Views\Link\DisplayLinkTimings.cshtml"
                 foreach(var message in messages) {
                
                #line default
                #line hidden
                WriteLiteralTo(__razor_helper_writer, "                    <li style=\"list-style-type: none\">");
                
                #line 89 "..\..\Areas\Extensibility\Views\Link\DisplayLinkTimings.cshtml"
                                                 WriteTo(__razor_helper_writer, message);
                
                #line default
                #line hidden
                WriteLiteralTo(__razor_helper_writer, "</li>\r\n");
                
                #line 90 "..\..\Areas\Extensibility\Views\Link\DisplayLinkTimings.cshtml"
                }
                
                #line default
                #line hidden
                WriteLiteralTo(__razor_helper_writer, "            </ul>\r\n");
                
                #line 92 "..\..\Areas\Extensibility\Views\Link\DisplayLinkTimings.cshtml"
        }
                
                #line default
                #line hidden
                WriteLiteralTo(__razor_helper_writer, "    </div>\r\n");
            }
            );
        }
        public _Areas_Extensibility_Views_Link_DisplayLinkTimings_cshtml()
        {
        }
        public override void Execute()
        {
WriteLiteral("\r\n");


            
            #line 10 "..\..\Areas\Extensibility\Views\Link\DisplayLinkTimings.cshtml"
  
    var eventEnabled = !Model.Enabled;
    var message = string.Empty;
    var divMarkup = string.Empty;

    var editIcon = Url.WebIcon("clock_edit.png");
    var deleteIcon = Url.WebIcon("clock_delete.png");
    var disableIcon = Url.WebIcon("control_pause.png");
    var enableIcon = Url.WebIcon("control_play.png");

    var editMethodName = Model.Baseline ? "CreateOrEditBaselineSynchronizeTiming" : "CreateOrEditChangesSynchronizeTiming";
    var deleteMethodName = Model.Baseline ? "DeleteBaselineSynchronizeTiming" : "DeleteChangesSynchronizeTiming";
    var toggleMethodName = Model.Baseline ? "ToggleBaselineTimingEnabled" : "TogglePollingTimingEnabled";
    
            
            #line default
            #line hidden
WriteLiteral("\r\n");


            
            #line 26 "..\..\Areas\Extensibility\Views\Link\DisplayLinkTimings.cshtml"
  

            
            #line default
            #line hidden
            
            #line 27 "..\..\Areas\Extensibility\Views\Link\DisplayLinkTimings.cshtml"
 if (Model.FailingType == SyncOpFailureResultType.Error) {

            
            #line default
            #line hidden
            
            #line 29 "..\..\Areas\Extensibility\Views\Link\DisplayLinkTimings.cshtml"
Write(BuildErrorMessage("error.png", LinkResources.ErrorAltText, Model.FailingMessageWrapper, Model.FailingMessages.ToArray()));

            
            #line default
            #line hidden
            
            #line 29 "..\..\Areas\Extensibility\Views\Link\DisplayLinkTimings.cshtml"
                                                                                                                                                      
        }
        else if (Model.FailingType == SyncOpFailureResultType.Info)
        {

            
            #line default
            #line hidden
            
            #line 33 "..\..\Areas\Extensibility\Views\Link\DisplayLinkTimings.cshtml"
Write(BuildErrorMessage("information.png", LinkResources.InformationAltText, Model.FailingMessageWrapper, Model.FailingMessages.ToArray()));

            
            #line default
            #line hidden
            
            #line 33 "..\..\Areas\Extensibility\Views\Link\DisplayLinkTimings.cshtml"
                                                                                                                                                               
        }

            
            #line default
            #line hidden
WriteLiteral("\r\n");


            
            #line 36 "..\..\Areas\Extensibility\Views\Link\DisplayLinkTimings.cshtml"
  
    if (!Model.Timings.Any())
    {
        
            
            #line default
            #line hidden
WriteLiteral("    <p>");

            
            #line 39 "..\..\Areas\Extensibility\Views\Link\DisplayLinkTimings.cshtml"
   Write(LinkResources.NoSchedulesMessage);

            
            #line default
            #line hidden
WriteLiteral("</p>\r\n");


            
            #line 40 "..\..\Areas\Extensibility\Views\Link\DisplayLinkTimings.cshtml"
    }
    else
    {

        
            
            #line default
            #line hidden
WriteLiteral("    <div>\r\n");


            
            #line 44 "..\..\Areas\Extensibility\Views\Link\DisplayLinkTimings.cshtml"
         foreach (var timing in Model.Timings)
        {

            
            #line default
            #line hidden
WriteLiteral("            <div>\r\n                <span>");

            
            #line 46 "..\..\Areas\Extensibility\Views\Link\DisplayLinkTimings.cshtml"
                 Write(timing.TimingDescription);

            
            #line default
            #line hidden
WriteLiteral("</span>\r\n");


            
            #line 47 "..\..\Areas\Extensibility\Views\Link\DisplayLinkTimings.cshtml"
                  
                    
                    if (eventEnabled)
                    {
                        var deleteFormId = "deleteForm" + timing.TimingInformation.TimingId;
                        var deleteButtonId = "deleteButton" + timing.TimingInformation.TimingId;
                        var messageDivId = deleteButtonId + "Message";

                        message += Environment.NewLine + RenderExtensions.SubmitOkCancelDialog(deleteFormId, deleteButtonId, deleteButtonId);
                        divMarkup += "<div id=\"" + messageDivId + "\" title=\"" + 
                            LinkResources.DisplaySchedulesDeleteTimingConfirmationHeading + "\" style=\"display:none\">" + 
                            LinkResources.DisplaySchedulesDeleteTimingConfirmationMessage + "</div>";

                        var toggleTitle = timing.TimingInformation.TimingState ? LinkResources.DisableTimingAlt : LinkResources.EnableTimingAlt;
                        var toggleIcon = timing.TimingInformation.TimingState ? disableIcon : enableIcon;
                        

            
            #line default
            #line hidden
WriteLiteral("                    <span>\r\n                        <a href=\"");

            
            #line 64 "..\..\Areas\Extensibility\Views\Link\DisplayLinkTimings.cshtml"
             Write(Url.Action(editMethodName, "Link", new { linkId = Model.LinkId, timingId = timing.TimingInformation.TimingId, edit = true }));

            
            #line default
            #line hidden
WriteLiteral("\">\r\n                            <img title=\"");

            
            #line 65 "..\..\Areas\Extensibility\Views\Link\DisplayLinkTimings.cshtml"
                                   Write(LinkResources.EditScheduleAlt);

            
            #line default
            #line hidden
WriteLiteral("\" alt=\"");

            
            #line 65 "..\..\Areas\Extensibility\Views\Link\DisplayLinkTimings.cshtml"
                                                                       Write(LinkResources.EditScheduleAlt);

            
            #line default
            #line hidden
WriteLiteral("\" src=\"");

            
            #line 65 "..\..\Areas\Extensibility\Views\Link\DisplayLinkTimings.cshtml"
                                                                                             Write(editIcon);

            
            #line default
            #line hidden
WriteLiteral("\" />\r\n                        </a>\r\n                    </span>\r\n");

WriteLiteral("                    <span>\r\n");


            
            #line 70 "..\..\Areas\Extensibility\Views\Link\DisplayLinkTimings.cshtml"
                               using (Html.BeginForm(deleteMethodName, "Link", new { linkId = Model.LinkId, timingId = timing.TimingInformation.TimingId }, FormMethod.Post, new { id = deleteFormId, @class = "Reset IconForm" }))
                         {

            
            #line default
            #line hidden
WriteLiteral("<input type=\"image\" id=\"");

            
            #line 72 "..\..\Areas\Extensibility\Views\Link\DisplayLinkTimings.cshtml"
                                           Write(deleteButtonId);

            
            #line default
            #line hidden
WriteLiteral("\" name=\"");

            
            #line 72 "..\..\Areas\Extensibility\Views\Link\DisplayLinkTimings.cshtml"
                                                                Write(deleteButtonId);

            
            #line default
            #line hidden
WriteLiteral("\" value=\"");

            
            #line 72 "..\..\Areas\Extensibility\Views\Link\DisplayLinkTimings.cshtml"
                                                                                    Write(deleteButtonId);

            
            #line default
            #line hidden
WriteLiteral("\" title=\"");

            
            #line 72 "..\..\Areas\Extensibility\Views\Link\DisplayLinkTimings.cshtml"
                                                                                                                                       Write(LinkResources.DeleteScheduleAlt);

            
            #line default
            #line hidden
WriteLiteral("\" alt=\"");

            
            #line 72 "..\..\Areas\Extensibility\Views\Link\DisplayLinkTimings.cshtml"
                                                                                                                                                                                 Write(LinkResources.DeleteScheduleAlt);

            
            #line default
            #line hidden
WriteLiteral("\" src=\"");

            
            #line 72 "..\..\Areas\Extensibility\Views\Link\DisplayLinkTimings.cshtml"
                                                                                                                                                                                                               Write(deleteIcon);

            
            #line default
            #line hidden
WriteLiteral("\" class=\"FormIconAlign\" />");

            
            #line 72 "..\..\Areas\Extensibility\Views\Link\DisplayLinkTimings.cshtml"
                                                                                                                                                                                                                                                           
                        }

            
            #line default
            #line hidden
WriteLiteral("                    </span>\r\n");

WriteLiteral("                    <a href=\"");

            
            #line 78 "..\..\Areas\Extensibility\Views\Link\DisplayLinkTimings.cshtml"
                     Write(Url.Action(toggleMethodName, "Link", new { linkId = Model.LinkId, timingId = timing.TimingInformation.TimingId, enabled = !timing.TimingInformation.TimingState }));

            
            #line default
            #line hidden
WriteLiteral("\">\r\n                        <img title=\"");

            
            #line 79 "..\..\Areas\Extensibility\Views\Link\DisplayLinkTimings.cshtml"
                               Write(toggleTitle);

            
            #line default
            #line hidden
WriteLiteral("\" alt=\"");

            
            #line 79 "..\..\Areas\Extensibility\Views\Link\DisplayLinkTimings.cshtml"
                                                   Write(toggleTitle);

            
            #line default
            #line hidden
WriteLiteral("\" src=\"");

            
            #line 79 "..\..\Areas\Extensibility\Views\Link\DisplayLinkTimings.cshtml"
                                                                        Write(toggleIcon);

            
            #line default
            #line hidden
WriteLiteral("\" />\r\n                    </a>\r\n");


            
            #line 81 "..\..\Areas\Extensibility\Views\Link\DisplayLinkTimings.cshtml"
                    }

                    if (!timing.TimingInformation.TimingState) {

            
            #line default
            #line hidden
WriteLiteral("                    <span>\r\n                        - (<i>");

            
            #line 85 "..\..\Areas\Extensibility\Views\Link\DisplayLinkTimings.cshtml"
                         Write(LinkResources.LinkTimingDisabledText);

            
            #line default
            #line hidden
WriteLiteral("</i>)\r\n                    </span>\r\n");


            
            #line 87 "..\..\Areas\Extensibility\Views\Link\DisplayLinkTimings.cshtml"
                    } else if (timing.NextRun > TimeSpan.Zero) {

            
            #line default
            #line hidden
WriteLiteral("                    <span>\r\n                        - (<i>");

            
            #line 89 "..\..\Areas\Extensibility\Views\Link\DisplayLinkTimings.cshtml"
                         Write(timing.NextRun.ToFriendlyString());

            
            #line default
            #line hidden
WriteLiteral("</i>)\r\n                    </span>\r\n");


            
            #line 91 "..\..\Areas\Extensibility\Views\Link\DisplayLinkTimings.cshtml"
                    }

                

            
            #line default
            #line hidden
WriteLiteral("            </div>\r\n");


            
            #line 95 "..\..\Areas\Extensibility\Views\Link\DisplayLinkTimings.cshtml"
        }

            
            #line default
            #line hidden
WriteLiteral("    </div>\r\n");


            
            #line 97 "..\..\Areas\Extensibility\Views\Link\DisplayLinkTimings.cshtml"
          

        if (eventEnabled && !string.IsNullOrWhiteSpace(message))
        {

            
            #line default
            #line hidden
            
            #line 100 "..\..\Areas\Extensibility\Views\Link\DisplayLinkTimings.cshtml"
   Write(Html.Raw(divMarkup));

            
            #line default
            #line hidden
WriteLiteral("        <script type=\"text/javascript\">\r\n            ");

            
            #line 102 "..\..\Areas\Extensibility\Views\Link\DisplayLinkTimings.cshtml"
       Write(Html.Raw(message));

            
            #line default
            #line hidden
WriteLiteral("\r\n        </script>\r\n");


            
            #line 104 "..\..\Areas\Extensibility\Views\Link\DisplayLinkTimings.cshtml"
        }
    }
    

            
            #line default
            #line hidden
WriteLiteral("\r\n");


        }
    }
}
#pragma warning restore 1591

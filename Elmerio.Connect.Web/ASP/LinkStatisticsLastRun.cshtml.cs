/*
 * Renders an HTML panel listing a link's recent job runs, with optional buttons that post baseline
 * and change-polling requests for the link. Execute pairs four job records with their direction
 * and kind texts, keeps only those that are running, completed or errored, and orders them running
 * first, then by finish time. It writes a heading, the buttons when the link is enabled, and then
 * either a no-jobs message or, for each kept job, a sub-heading followed by RenderJob's output.
 * RenderJob chooses one block per job by checking running, completed and errored in that order,
 * and it formats times the same way in every branch.
 */
#pragma warning disable 1591

namespace ASP
{
    #line 1 "..\..\Areas\Extensibility\Views\_ViewImports.cshtml"
    using Elmerio.Connect.Web.Extensibility;
    
    #line default
    #line hidden
    using System;
    using System.Linq;
    using System.Web;
    using System.Web.Helpers;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.Routing;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.WebPages;
    using ZenmeDor.Web;
    
    #line 32 "..\..\Areas\Extensibility\Views\Link\LinkStatisticsLastRun.cshtml"
    using System.Globalization;
    
    #line default
    #line hidden

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Areas/Extensibility/Views/Link/LinkStatisticsLastRun.cshtml")]
    public class _Areas_Extensibility_Views_Link_LinkStatisticsLastRun_cshtml : System.Web.Mvc.WebViewPage<Elmerio.Connect.Web.LinkStatisticsLastRunViewInformation>
    {
        public System.Web.WebPages.HelperResult RenderJob(Elmerio.Product.Plus.ILinkJobInformation jobInformation)
        {
            // The lambda does not run here; it runs when the returned HelperResult is written, at
            // the per-job Write in Execute, and it writes into the writer passed at that point.
            return new System.Web.WebPages.HelperResult(__razor_helper_writer => {

                // Both URLs are resolved on every call, although each one is used by only a single
                // branch below.
                string loadingGifUrl = Url.Content("~/Content/Loader.gif");
                string errorUrl = Url.WebIcon("exclamation.png");

            // Branch order decides what is shown: a running job that also has Completed or Errored
            // set renders only the running block. This branch reads Started.Value, so Started must
            // hold a value whenever Running is true, or Value throws.
            if(jobInformation.Running)
            {
                WriteLiteralTo(__razor_helper_writer, "        <div>\r\n            ");

                WriteTo(__razor_helper_writer, Html.LabelFor(model => jobInformation.Started, Elmerio.Connect.Web.LinkResources.StartedText));

                WriteLiteralTo(__razor_helper_writer, "\r\n            ");


                
            #line 44 "..\..\Areas\Extensibility\Views\Link\LinkStatisticsLastRun.cshtml"
            // The time is converted to the server's local time and formatted with the invariant
            // culture. The month abbreviation is therefore always in English, whatever the request
            // culture.
            WriteTo(__razor_helper_writer, jobInformation.Started.Value.ToLocalTime().ToString("dd/MMM/yyyy HH:mm:ss", CultureInfo.InvariantCulture));

            
            #line default
            #line hidden
            WriteLiteralTo(__razor_helper_writer, "\r\n        </div>\r\n");


                WriteLiteralTo(__razor_helper_writer, "        <div>\r\n            ");

                // WriteTo HTML-encodes plain strings, so resource texts and values are escaped,
                // while the WriteLiteralTo markup around them is emitted as written.
                WriteTo(__razor_helper_writer, Elmerio.Connect.Web.LinkResources.CurrentlyRunningLabel);

                WriteLiteralTo(__razor_helper_writer, "\r\n            <img src=\"");

                WriteTo(__razor_helper_writer, loadingGifUrl);

                WriteLiteralTo(__razor_helper_writer, "\" alt=\"");

                WriteTo(__razor_helper_writer, Elmerio.Connect.Web.LinkResources.CurrentlyRunningAltText);

                // The alt and title attributes carry the same text, so the tooltip matches what
                // screen readers announce.
                WriteLiteralTo(__razor_helper_writer, "\" title=\"");

                WriteTo(__razor_helper_writer, Elmerio.Connect.Web.LinkResources.CurrentlyRunningAltText);

                WriteLiteralTo(__razor_helper_writer, "\"/>\r\n        </div>\r\n");

            }
            else if(jobInformation.Completed.HasValue)
            {
                WriteLiteralTo(__razor_helper_writer, "        <div>\r\n            ");

                WriteTo(__razor_helper_writer, Html.LabelFor(model => jobInformation.Completed, Elmerio.Connect.Web.LinkResources.LastRunLabelText));

                WriteLiteralTo(__razor_helper_writer, "\r\n            ");


                
            #line 65 "..\..\Areas\Extensibility\Views\Link\LinkStatisticsLastRun.cshtml"
            WriteTo(__razor_helper_writer, jobInformation.Completed.Value.ToLocalTime().ToString("dd/MMM/yyyy HH:mm:ss", CultureInfo.InvariantCulture));

            
            #line default
            #line hidden
            WriteLiteralTo(__razor_helper_writer, "\r\n        </div>\r\n");


                WriteLiteralTo(__razor_helper_writer, "        <div>\r\n            ");

                WriteTo(__razor_helper_writer, Html.LabelFor(model => jobInformation.Duration, Elmerio.Connect.Web.LinkResources.LastRunDurationLabelText));

                WriteLiteralTo(__razor_helper_writer, "\r\n            ");

                // Default ToString with no format or culture argument, unlike the timestamps
                // above.
                WriteTo(__razor_helper_writer, jobInformation.Duration.Value.ToString());

                WriteLiteralTo(__razor_helper_writer, "\r\n        </div>\r\n");


                // The four counts that follow are printed with plain ToString, and each is
                // preceded by its own label.
                WriteLiteralTo(__razor_helper_writer, "        <div>\r\n            ");

                WriteTo(__razor_helper_writer, Html.LabelFor(model => jobInformation.TotalCount, Elmerio.Connect.Web.LinkResources.LastRunTotalCountLabelText));

                WriteLiteralTo(__razor_helper_writer, "\r\n            ");

                WriteTo(__razor_helper_writer, jobInformation.TotalCount.ToString());

                WriteLiteralTo(__razor_helper_writer, "\r\n        </div>\r\n");


                WriteLiteralTo(__razor_helper_writer, "        <div>\r\n            ");

                WriteTo(__razor_helper_writer, Html.LabelFor(model => jobInformation.DelayedCount, Elmerio.Connect.Web.LinkResources.LastRunDelayedCountLabelText));

                WriteLiteralTo(__razor_helper_writer, "\r\n            ");

                WriteTo(__razor_helper_writer, jobInformation.DelayedCount.ToString());

                WriteLiteralTo(__razor_helper_writer, "\r\n        </div>\r\n");


                WriteLiteralTo(__razor_helper_writer, "        <div>\r\n            ");

                WriteTo(__razor_helper_writer, Html.LabelFor(model => jobInformation.DeniedCount, Elmerio.Connect.Web.LinkResources.LastRunDeniedCountLabelText));

                WriteLiteralTo(__razor_helper_writer, "\r\n            ");

                WriteTo(__razor_helper_writer, jobInformation.DeniedCount.ToString());

                WriteLiteralTo(__razor_helper_writer, "\r\n        </div>\r\n");


                WriteLiteralTo(__razor_helper_writer, "        <div>\r\n            ");

                WriteTo(__razor_helper_writer, Html.LabelFor(model => jobInformation.IncompleteCount, Elmerio.Connect.Web.LinkResources.LastRunIncompleteCountLabelText));

                WriteLiteralTo(__razor_helper_writer, "\r\n            ");

                WriteTo(__razor_helper_writer, jobInformation.IncompleteCount.ToString());

                WriteLiteralTo(__razor_helper_writer, "\r\n        </div>\r\n");

            }
            else if(jobInformation.Errored.HasValue)
            {
                WriteLiteralTo(__razor_helper_writer, "        <div>\r\n            ");

                WriteTo(__razor_helper_writer, Html.LabelFor(model => jobInformation.Completed, Elmerio.Connect.Web.LinkResources.LastRunLabelText));

                WriteLiteralTo(__razor_helper_writer, "\r\n            ");


                
            #line 103 "..\..\Areas\Extensibility\Views\Link\LinkStatisticsLastRun.cshtml"
            // Shows the error time in the same local, invariant-culture format that the other
            // branches use.
            WriteTo(__razor_helper_writer, jobInformation.Errored.Value.ToLocalTime().ToString("dd/MMM/yyyy HH:mm:ss", CultureInfo.InvariantCulture));

            
            #line default
            #line hidden
            WriteLiteralTo(__razor_helper_writer, "\r\n        </div>\r\n");


                WriteLiteralTo(__razor_helper_writer, "        <div>\r\n            ");

                WriteTo(__razor_helper_writer, Html.LabelFor(model => jobInformation.Duration, Elmerio.Connect.Web.LinkResources.LastRunDurationLabelText));

                WriteLiteralTo(__razor_helper_writer, "\r\n            ");

                WriteTo(__razor_helper_writer, jobInformation.Duration.Value.ToString());

                WriteLiteralTo(__razor_helper_writer, "\r\n        </div>\r\n");


                WriteLiteralTo(__razor_helper_writer, "        <div>\r\n            <img src=\"");

                WriteTo(__razor_helper_writer, errorUrl);

                WriteLiteralTo(__razor_helper_writer, "\" alt=\"");

                WriteTo(__razor_helper_writer, Elmerio.Connect.Web.LinkResources.LastRunErroredText);

                WriteLiteralTo(__razor_helper_writer, "\" title=\"");

                WriteTo(__razor_helper_writer, Elmerio.Connect.Web.LinkResources.LastRunErroredText);

                WriteLiteralTo(__razor_helper_writer, "\" />\r\n            ");

                // The error message passes through WriteTo, so any markup it contains is
                // HTML-encoded rather than rendered.
                WriteTo(__razor_helper_writer, jobInformation.ErrorMessage);

                WriteLiteralTo(__razor_helper_writer, "\r\n        </div>\r\n");

            }
            });
        }

        public _Areas_Extensibility_Views_Link_LinkStatisticsLastRun_cshtml()
        {
        }

        public override void Execute()
        {
            // Builds fixed entries: Item1 is the direction text, Item2 the kind text and Item3 the
            // job record. AdapterToLocker runs are labelled incoming and LockerToAdapter runs
            // outgoing. Each Item3 is dereferenced by the filter below, so a null record would
            // throw.
            Tuple<string,string, Elmerio.Product.Plus.ILinkJobInformation>[] allIncomingJobInformation = new[]
            {
                 new Tuple<string,string, Elmerio.Product.Plus.ILinkJobInformation>(Elmerio.Connect.Web.LinkResources.IncomingJobText, Elmerio.Connect.Web.LinkResources.BaselineJobText, Model.LinkStatistics.AdapterToLockerBaselineRun),
                 new Tuple<string,string, Elmerio.Product.Plus.ILinkJobInformation>(Elmerio.Connect.Web.LinkResources.OutgoingJobText, Elmerio.Connect.Web.LinkResources.BaselineJobText, Model.LinkStatistics.LockerToAdapterBaselineRun),
                 new Tuple<string,string, Elmerio.Product.Plus.ILinkJobInformation>(Elmerio.Connect.Web.LinkResources.IncomingJobText, Elmerio.Connect.Web.LinkResources.ChangesJobText, Model.LinkStatistics.AdapterToLockerChangesRun),
                 new Tuple<string,string, Elmerio.Product.Plus.ILinkJobInformation>(Elmerio.Connect.Web.LinkResources.OutgoingJobText, Elmerio.Connect.Web.LinkResources.ChangesJobText, Model.LinkStatistics.LockerToAdapterChangesRun),
            };

            // The filter uses the same three conditions as RenderJob's branches. Every kept job
            // therefore renders a block, and no sub-heading appears with nothing under it.
            Tuple<string, string, Elmerio.Product.Plus.ILinkJobInformation>[] jobInformation =
                allIncomingJobInformation.Where(
                    job => job.Item3.Running || job.Item3.Completed.HasValue || job.Item3.Errored.HasValue).ToArray();

            // OrderBy on a bool puts false before true, so running jobs (Running == false is
            // false) sort first. ThenBy sorts ascending by Completed, falling back to Errored and
            // then MinValue. Example: a running job, one completed at 10:00 and one errored at
            // 09:00 come out as running, 09:00, 10:00. Ties keep the array order because OrderBy
            // is stable.
            Tuple<string, string, Elmerio.Product.Plus.ILinkJobInformation>[] orderedJobInformation = jobInformation
                .OrderBy(job => job.Item3.Running == false)
                .ThenBy(job => (job.Item3.Completed ?? job.Item3.Errored) ?? DateTime.MinValue).ToArray();

            // The heading element is left open here so that the buttons below are written inside
            // it before it is closed.
            WriteLiteral("<div>\r\n    <h2>\r\n        ");

            Write(Elmerio.Connect.Web.LinkResources.RecentJobsHeadingText);

            WriteLiteral("\r\n");

            // The action buttons are written only for an enabled link. Each form posts to an
            // action on the Link controller and passes the link id as a route value.
            if (Model.LinkEnabled)
            {
                // Disposing the form object at the end of the using block writes the closing form
                // tag, so the input must be written inside the block.
                using (Html.BeginForm("Baseline", "Link", new { linkId = Model.LinkId }, FormMethod.Post, new { id = "IconForm" }))
                {
                    WriteLiteral(" <input type=\"submit\" value=\"");

                    Write(Elmerio.Connect.Web.LinkResources.LinkBaselineText);

                    WriteLiteral("\" title=\"");

                    Write(Elmerio.Connect.Web.LinkResources.LinkBaselineAltText);

                    WriteLiteral("\" class=\"m-btn sm\" /> ");
                }

                using (Html.BeginForm("ChangePolling", "Link", new { linkId = Model.LinkId }, FormMethod.Post, new { id = "IconForm" }))
                {
                    WriteLiteral(" <input type=\"submit\" value=\"");

                    Write(Elmerio.Connect.Web.LinkResources.LinkChangePollingText);

                    WriteLiteral("\" title=\"");

                    Write(Elmerio.Connect.Web.LinkResources.LinkChangePollingAltText);

                    WriteLiteral("\" class=\"m-btn sm\" /> ");
                }
            }

            // Closes the heading in both cases, whether or not the buttons were written.
            WriteLiteral("    </h2>\r\n\r\n");

            // An empty filtered list shows a single paragraph instead of job sections.
            if (!orderedJobInformation.Any())
            {
                WriteLiteral("        <p>");

                Write(Elmerio.Connect.Web.LinkResources.NoRecentJobsText);

                WriteLiteral("</p>\r\n");
            }
            else
            {
                foreach (Tuple<string, string, Elmerio.Product.Plus.ILinkJobInformation> job in orderedJobInformation)
                {
                    // Each sub-heading is the direction text and the kind text joined by one
                    // space.
                    WriteLiteral("            <h3>");

                    Write(job.Item1);

                    WriteLiteral(" ");

                    Write(job.Item2);

                    WriteLiteral("</h3>\r\n");

                    // The helper result is written as markup without further encoding, which
                    // triggers the deferred RenderJob writer for this job.
                    Write(RenderJob(job.Item3));
                }
            }

            // Closes the outer container opened before the heading.
            WriteLiteral("</div>\r\n\r\n");
        }
    }
}
#pragma warning restore 1591

namespace ASP
{
    using System;
    using System.Linq;
    using System.Web;
    using System.Web.Helpers;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.UI;
    using System.Web.WebPages;

    #line 2 "..\..\Areas/Extensibility/Views/Link/CreateOrEditSynchronizationTiming.cshtml"
    using System.Web.Mvc.Html;

    #line default
    #line hidden
    using System.Web.Routing;

    #line 3 "..\..\Areas/Extensibility/Views/Link/CreateOrEditSynchronizationTiming.cshtml"
    using Elmerio.Connect.Web;

    #line default
    #line hidden
    using ZenmeDor;

    #line 1 "..\..\Areas/Extensibility/Views/Link/CreateOrEditSynchronizationTiming.cshtml"
    using ZenmeDor.Web;

    #line default
    #line hidden

    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Areas/Extensibility/Views/Link/CreateOrEditSynchronizationTiming.cshtml")]
    public class _Areas_Extensibility_Views_Link_CreateOrEditSynchronizationTiming_cshtml : System.Web.Mvc.WebViewPage<CreateSynchronizationScheduleViewInformation>
    {
        public _Areas_Extensibility_Views_Link_CreateOrEditSynchronizationTiming_cshtml()
        {
        }
        public override void Execute()
        {

WriteLiteral("\r\n");

 var actionName = Model.Baseline ? "CreateOrEditBaselineSynchronizeTiming" : "CreateOrEditChangesSynchronizeTiming";

            var createOrEdit = Model.EditMode ? "Update" : "Create";

 
 
            
            #line 13 "..\..\Areas/Extensibility/Views/Link/CreateOrEditSynchronizationTiming.cshtml"
  
        ViewBag.Title = Html.Title(string.Format(LinkResources.CreateSchedulePageTitleTemplate, createOrEdit));

            
            #line default
            #line hidden
            
            #line 17 "..\..\Areas/Extensibility/Views/Link/CreateOrEditSynchronizationTiming.cshtml"
 
            var addImageUrl = Url.WebIcon("add.png");
            var deleteImageUrl = Url.WebIcon("delete.png");

            
            #line default
            #line hidden
            
            #line 21 "..\..\Areas/Extensibility/Views/Link/CreateOrEditSynchronizationTiming.cshtml"
       Html.RenderAction("SchedulesHeader", "Schedules", new { area = "Framework" });

            
            #line default
            #line hidden
            
            #line 23 "..\..\Areas/Extensibility/Views/Link/CreateOrEditSynchronizationTiming.cshtml"
 
            
            #line default
            #line hidden
            
            #line 24 "..\..\Areas/Extensibility/Views/Link/CreateOrEditSynchronizationTiming.cshtml"
             Func<int, int, int?, int?, RouteValueDictionary> getRoute = (dates, daily, additionalHiddenDate, additionalHiddenDaily) =>
                {
                    var finalRouteValues = new RouteValueDictionary
                    {
                        {"edit", Model.EditMode},
                        {"linkId", Model.LinkId},
                        {"timingId", Model.TimingId},
                        {"currentDatesCount", Model.CurrentDatesCount + dates},
                        {"currentDailyCount", Model.CurrentDailyCount + daily}
                    };

                    var hiddenDates = additionalHiddenDate.HasValue
                                          ? Model.HiddenDatesTimings.Concat(new[] {additionalHiddenDate.Value}).ToArray()
                                          : Model.HiddenDatesTimings;

                    hiddenDates.Visit((date, index) => finalRouteValues[string.Format("hiddenDates[{0}]", index)] = date);

                    var hiddenDaily = additionalHiddenDaily.HasValue
                                          ? Model.HiddenDailyTimings.Concat(new[] {additionalHiddenDaily.Value}).ToArray()
                                          : Model.HiddenDailyTimings;

                    hiddenDaily.Visit((dailyValue, index) => finalRouteValues[string.Format("hiddenDaily[{0}]", index)] = dailyValue);

                    return finalRouteValues;
                };

            
            #line default
            #line hidden
            
            #line 56 "..\..\Areas/Extensibility/Views/Link/CreateOrEditSynchronizationTiming.cshtml"
             using (Html.DecorateForm(() => Html.BeginForm(actionName, "Link", FormMethod.Post, new {id = "CreateScheduleForm"}), createOrEdit, "CreateScheduleForm", LinkResources.SaveScheduleAltText, "submitButton"))
            {

            
            #line default
            #line hidden

WriteLiteral("    <div>\r\n        ");

            
            #line 59 "..\..\Areas/Extensibility/Views/Link/CreateOrEditSynchronizationTiming.cshtml"
   Write(Html.HiddenFor(model => model.LinkId));

            
            #line default
            #line hidden

WriteLiteral("\r\n        ");

            
            #line 60 "..\..\Areas/Extensibility/Views/Link/CreateOrEditSynchronizationTiming.cshtml"
   Write(Html.HiddenFor(model => model.Baseline));

            
            #line default
            #line hidden

WriteLiteral("\r\n        ");

            
            #line 61 "..\..\Areas/Extensibility/Views/Link/CreateOrEditSynchronizationTiming.cshtml"
   Write(Html.HiddenFor(model => model.TimingId));

            
            #line default
            #line hidden

WriteLiteral("\r\n        ");

            
            #line 62 "..\..\Areas/Extensibility/Views/Link/CreateOrEditSynchronizationTiming.cshtml"
   Write(Html.HiddenFor(model => model.EditMode));

            
            #line default
            #line hidden

WriteLiteral("\r\n\r\n        <h2>");

            
            #line 64 "..\..\Areas/Extensibility/Views/Link/CreateOrEditSynchronizationTiming.cshtml"
       Write(LinkResources.ScheduleBaseOccurenceHeading);

            
            #line default
            #line hidden

WriteLiteral("</h2>\r\n\r\n        <fieldset>\r\n            <legend>");

            
            #line 67 "..\..\Areas/Extensibility/Views/Link/CreateOrEditSynchronizationTiming.cshtml"
               Write(Html.RadioButtonFor(model => model.BaseOccurrenceType, BaseOccurrenceOptions.TimeSpanSchedule));

            
            #line default
            #line hidden

WriteLiteral("&nbsp;");

            
            #line 67 "..\..\Areas/Extensibility/Views/Link/CreateOrEditSynchronizationTiming.cshtml"
                                                                                                                                                                           Write(LinkResources.RecurringTimespanCaption);

            
            #line default
            #line hidden

WriteLiteral("</legend>\r\n            <div id=\"RecurringTimeSpanSection\" class=\"RadioSection\">\r\n                ");

WriteLiteral("\r\n                ");

            
            #line 70 "..\..\Areas/Extensibility/Views/Link/CreateOrEditSynchronizationTiming.cshtml"
           Write(Html.EditorFor(model => model.RecurringTimeSpanViewInformation, "RecurringTimeSpan", new {area = "Framework"}));

            
            #line default
            #line hidden

WriteLiteral("\r\n                ");

WriteLiteral("\r\n            </div>\r\n        </fieldset>\r\n\r\n        <fieldset>\r\n            <legend>");

            
            #line 77 "..\..\Areas/Extensibility/Views/Link/CreateOrEditSynchronizationTiming.cshtml"
               Write(Html.RadioButtonFor(model => model.BaseOccurrenceType, BaseOccurrenceOptions.OnceOff));

            
            #line default
            #line hidden

WriteLiteral("&nbsp;");

            
            #line 77 "..\..\Areas/Extensibility/Views/Link/CreateOrEditSynchronizationTiming.cshtml"
                                                                                                                                          Write(LinkResources.OnceOffCaption);

            
            #line default
            #line hidden

WriteLiteral("</legend>\r\n            <div id=\"OnceOffSection\" class=\"RadioSection\">\r\n                ");

WriteLiteral("\r\n                ");

            
            #line 80 "..\..\Areas/Extensibility/Views/Link/CreateOrEditSynchronizationTiming.cshtml"
           Write(Html.EditorFor(model => model.OnceOffViewInformation, "OnceOff", new {area = "Framework"}));

            
            #line default
            #line hidden

WriteLiteral(" ");

            
            #line 80 "..\..\Areas/Extensibility/Views/Link/CreateOrEditSynchronizationTiming.cshtml"
                                                                                                                                               Write(Html.ValidationMessageFor(model => model.OnceOffViewInformation));

            
            #line default
            #line hidden

WriteLiteral("\r\n                ");

WriteLiteral("\r\n            </div>\r\n        </fieldset>\r\n\r\n        <fieldset>\r\n            <legend>");

            
            #line 87 "..\..\Areas/Extensibility/Views/Link/CreateOrEditSynchronizationTiming.cshtml"
               Write(Html.RadioButtonFor(model => model.BaseOccurrenceType, BaseOccurrenceOptions.DailyAtTimeFromDate));

            
            #line default
            #line hidden

WriteLiteral("&nbsp;");

            
            #line 87 "..\..\Areas/Extensibility/Views/Link/CreateOrEditSynchronizationTiming.cshtml"
                                                                                                                                                                     Write(LinkResources.DailyAtTimeCaption);

            
            #line default
            #line hidden

WriteLiteral("</legend>\r\n            <div id=\"DailyAtTimeFromDateSection\" class=\"RadioSection\">\r\n                ");

WriteLiteral("\r\n                ");

            
            #line 90 "..\..\Areas/Extensibility/Views/Link/CreateOrEditSynchronizationTiming.cshtml"
           Write(Html.EditorFor(model => model.DailyAtTimeFromDateViewInformation, "DailyAtTimeFromDate", new {area = "Framework"}));

            
            #line default
            #line hidden

WriteLiteral("\r\n                ");

WriteLiteral("\r\n            </div>\r\n        </fieldset>\r\n\r\n        <fieldset>\r\n            <legend>");

            
            #line 97 "..\..\Areas/Extensibility/Views/Link/CreateOrEditSynchronizationTiming.cshtml"
               Write(Html.RadioButtonFor(model => model.BaseOccurrenceType, BaseOccurrenceOptions.WeeklyOnDayAtTimeFromDate));

            
            #line default
            #line hidden

WriteLiteral("&nbsp;");

            
            #line 97 "..\..\Areas/Extensibility/Views/Link/CreateOrEditSynchronizationTiming.cshtml"
                                                                                                                                                                                  Write(LinkResources.WeeklyAtTimeCaption);

            
            #line default
            #line hidden

WriteLiteral("</legend>\r\n            <div id=\"WeeklyOnDayAtTimeFromDateSection\" class=\"RadioSection\">\r\n                ");

WriteLiteral("\r\n                ");

            
            #line 100 "..\..\Areas/Extensibility/Views/Link/CreateOrEditSynchronizationTiming.cshtml"
           Write(Html.EditorFor(model => model.WeeklyOnDayAtTimeFromDateViewInformation, "WeeklyOnDayAtTimeFromDate", new {area = "Framework"}));

            
            #line default
            #line hidden

WriteLiteral("\r\n                ");

WriteLiteral("\r\n            </div>\r\n        </fieldset>\r\n\r\n        <h3>");

            
            #line 107 "..\..\Areas/Extensibility/Views/Link/CreateOrEditSynchronizationTiming.cshtml"
       Write(LinkResources.ScheduleTimingPropertiesHeading);

            
            #line default
            #line hidden

WriteLiteral("</h3>\r\n\r\n        <fieldset>\r\n            <legend>");

            
            #line 110 "..\..\Areas/Extensibility/Views/Link/CreateOrEditSynchronizationTiming.cshtml"
               Write(Html.CheckBoxFor(model => model.DayExclusionViewInformation.Selected, new { @class = "CheckCollapse" }));

            
            #line default
            #line hidden

WriteLiteral("&nbsp;");

            
            #line 110 "..\..\Areas/Extensibility/Views/Link/CreateOrEditSynchronizationTiming.cshtml"
                                                                                                                                                             Write(LinkResources.DayExclusionCaption);

            
            #line default
            #line hidden

WriteLiteral("</legend>\r\n            <div class=\"CheckSection\">\r\n                ");

WriteLiteral("\r\n                ");

            
            #line 113 "..\..\Areas/Extensibility/Views/Link/CreateOrEditSynchronizationTiming.cshtml"
           Write(Html.EditorFor(model => model.DayExclusionViewInformation, "DayExclusion", new {area = "Framework"}));

            
            #line default
            #line hidden

WriteLiteral("\r\n                ");

WriteLiteral("\r\n            </div>\r\n        </fieldset>\r\n\r\n        <fieldset>\r\n            <legend>");

            
            #line 119 "..\..\Areas/Extensibility/Views/Link/CreateOrEditSynchronizationTiming.cshtml"
               Write(Html.CheckBoxFor(model => model.ExpiryTimingViewInformation.Selected, new { @class = "CheckCollapse" }));

            
            #line default
            #line hidden

WriteLiteral("&nbsp;");

            
            #line 119 "..\..\Areas/Extensibility/Views/Link/CreateOrEditSynchronizationTiming.cshtml"
                                                                                                                                                           Write(LinkResources.ExpiryTimingCaption);

            
            #line default
            #line hidden

WriteLiteral("</legend>\r\n            <div class=\"CheckSection\">\r\n                ");

WriteLiteral("\r\n                ");

            
            #line 122 "..\..\Areas/Extensibility/Views/Link/CreateOrEditSynchronizationTiming.cshtml"
           Write(Html.EditorFor(model => model.ExpiryTimingViewInformation, "Expiry", new {area = "Framework"}));

            
            #line default
            #line hidden

WriteLiteral("\r\n                ");

WriteLiteral("\r\n            </div>\r\n        </fieldset>\r\n\r\n        <fieldset>\r\n\r\n            <legend>\r\n                ");

            
            #line 129 "..\..\Areas/Extensibility/Views/Link/CreateOrEditSynchronizationTiming.cshtml"
           Write(LinkResources.DailyExclusionCaption);

            
            #line default
            #line hidden

WriteLiteral("\r\n\r\n                <a href=\"");

            
            #line 131 "..\..\Areas/Extensibility/Views/Link/CreateOrEditSynchronizationTiming.cshtml"
              Write(Html.Raw(Url.Action(actionName, "Link", getRoute(0, 1, null, null))));

            
            #line default
            #line hidden

WriteLiteral("\"\r\n                   onclick=\"return false;\"\r\n                   id=\"DailyExclusionsAdd\">\r\n                    <img src=\"");

            
            #line 134 "..\..\Areas/Extensibility/Views/Link/CreateOrEditSynchronizationTiming.cshtml"
                         Write(addImageUrl);

            
            #line default
            #line hidden

WriteLiteral("\"\r\n                         alt=\"");

            
            #line 135 "..\..\Areas/Extensibility/Views/Link/CreateOrEditSynchronizationTiming.cshtml"
                         Write(LinkResources.AddDailyExclusionTimingAltText);

            
            #line default
            #line hidden

WriteLiteral("\"\r\n                         title=\"");

            
            #line 136 "..\..\Areas/Extensibility/Views/Link/CreateOrEditSynchronizationTiming.cshtml"
                         Write(LinkResources.AddDailyExclusionTimingAltText);

            
            #line default
            #line hidden

WriteLiteral("\"/>\r\n                </a>\r\n            </legend>\r\n\r\n            <div id=\"DailyExclusions\">\r\n");

            
            #line 142 "..\..\Areas/Extensibility/Views/Link/CreateOrEditSynchronizationTiming.cshtml"
                    
            
            #line default
            #line hidden
            
            #line 143 "..\..\Areas/Extensibility/Views/Link/CreateOrEditSynchronizationTiming.cshtml"
                     for (var i = 0; i < Model.EachDailyExclusionViewInformation.Count; i++)
                    {
            
            #line default
            #line hidden
            
            #line 145 "..\..\Areas/Extensibility/Views/Link/CreateOrEditSynchronizationTiming.cshtml"
                         if (!Model.HiddenDailyTimings.Contains(i))
                        {

            
            #line default
            #line hidden

WriteLiteral("                        <div class=\"FaintBorder\" id=\"");

            
            #line 147 "..\..\Areas/Extensibility/Views/Link/CreateOrEditSynchronizationTiming.cshtml"
                                                 Write(string.Format("DailyExclusions{0}", i));

            
            #line default
            #line hidden

WriteLiteral("\" style=\"margin: 3px\">\r\n\r\n                            <input type=\"hidden\" name=\"EachDailyExclusionViewInformation.Index\" value=\"");

            
            #line 149 "..\..\Areas/Extensibility/Views/Link/CreateOrEditSynchronizationTiming.cshtml"
                                                                                   Write(i);

            
            #line default
            #line hidden

WriteLiteral("\"/>\r\n\r\n                            <div>\r\n                                ");

WriteLiteral("\r\n                                ");

            
            #line 152 "..\..\Areas/Extensibility/Views/Link/CreateOrEditSynchronizationTiming.cshtml"
                           Write(Html.EditorFor(model => model.EachDailyExclusionViewInformation[i], "DailyExclusion", new {area = "Framework"}));

            
            #line default
            #line hidden

WriteLiteral("\r\n                                ");

WriteLiteral("\r\n                            </div>\r\n\r\n                            <div style=\"margin-left: 70px;\">\r\n                                &nbsp;\r\n                                <a href=\"");

            
            #line 158 "..\..\Areas/Extensibility/Views/Link/CreateOrEditSynchronizationTiming.cshtml"
                                  Write(Html.Raw(Url.Action(actionName, "Link", getRoute(0, -1, null, i))));

            
            #line default
            #line hidden

WriteLiteral("\"\r\n                                   id=\"");

            
            #line 159 "..\..\Areas/Extensibility/Views/Link/CreateOrEditSynchronizationTiming.cshtml"
                                  Write(string.Format("DailyExclusionsRemove{0}", i));

            
            #line default
            #line hidden

WriteLiteral("\"\r\n                                   onclick=\" $(\'#");

            
            #line 160 "..\..\Areas/Extensibility/Views/Link/CreateOrEditSynchronizationTiming.cshtml"
                                                  Write(string.Format("DailyExclusions{0}", i));

            
            #line default
            #line hidden

WriteLiteral("\').remove(); return false;\">\r\n                                    <span style=\"font-weight: bold;" +
"\">Delete</span>\r\n                                    <img src=\"");

            
            #line 162 "..\..\Areas/Extensibility/Views/Link/CreateOrEditSynchronizationTiming.cshtml"
                                         Write(deleteImageUrl);

            
            #line default
            #line hidden

WriteLiteral("\"\r\n                                         alt=\"Delete\"\r\n                    " +
"                     title=\"Delete\"/>\r\n                                </a>\r\n    " +
"                        </div>\r\n\r\n                            <br/><br/>\r\n\r\n      " +
"                  </div>\r\n");

            
            #line 170 "..\..\Areas/Extensibility/Views/Link/CreateOrEditSynchronizationTiming.cshtml"
                        }

                    }

            
            #line default
            #line hidden

WriteLiteral("            </div>\r\n\r\n        </fieldset>\r\n\r\n        <fieldset>\r\n\r\n            <legend>\r\n                ");

            
            #line 178 "..\..\Areas/Extensibility/Views/Link/CreateOrEditSynchronizationTiming.cshtml"
           Write(LinkResources.DatesExclusionCaption);

            
            #line default
            #line hidden

WriteLiteral("\r\n\r\n                <a href=\"");

            
            #line 180 "..\..\Areas/Extensibility/Views/Link/CreateOrEditSynchronizationTiming.cshtml"
              Write(Html.Raw(Url.Action(actionName, "Link", getRoute(1, 0, null, null))));

            
            #line default
            #line hidden

WriteLiteral("\"\r\n                   onclick=\"return false;\"\r\n                   id=\"DatesExclusionsAdd\">\r\n                    <img src=\"");

            
            #line 183 "..\..\Areas/Extensibility/Views/Link/CreateOrEditSynchronizationTiming.cshtml"
                         Write(addImageUrl);

            
            #line default
            #line hidden

WriteLiteral("\"\r\n                         alt=\"");

            
            #line 184 "..\..\Areas/Extensibility/Views/Link/CreateOrEditSynchronizationTiming.cshtml"
                         Write(LinkResources.AddDatesExclusionTimingAltText);

            
            #line default
            #line hidden

WriteLiteral("\"\r\n                         title=\"");

            
            #line 185 "..\..\Areas/Extensibility/Views/Link/CreateOrEditSynchronizationTiming.cshtml"
                         Write(LinkResources.AddDatesExclusionTimingAltText);

            
            #line default
            #line hidden

WriteLiteral("\"/>\r\n                </a>\r\n            </legend>\r\n\r\n            <div id=\"DateExclusions\">\r\n");

            
            #line 191 "..\..\Areas/Extensibility/Views/Link/CreateOrEditSynchronizationTiming.cshtml"
                    for (var i = 0; i < Model.EachDatesExclusionViewInformation.Count; i++)
                    {
            
            #line default
            #line hidden
            
            #line 193 "..\..\Areas/Extensibility/Views/Link/CreateOrEditSynchronizationTiming.cshtml"
                         if (!Model.HiddenDatesTimings.Contains(i))
                        {

            
            #line default
            #line hidden

WriteLiteral("                        <div class=\"FaintBorder\" id=\"");

            
            #line 195 "..\..\Areas/Extensibility/Views/Link/CreateOrEditSynchronizationTiming.cshtml"
                                                 Write(string.Format("DateExclusions{0}", i));

            
            #line default
            #line hidden

WriteLiteral("\" style=\"margin: 3px\">\r\n\r\n                            <input type=\"hidden\" name=\"EachDatesExclusionViewInformation.Index\" value=\"");

            
            #line 197 "..\..\Areas/Extensibility/Views/Link/CreateOrEditSynchronizationTiming.cshtml"
                                                                                     Write(i);

            
            #line default
            #line hidden

WriteLiteral("\"/>\r\n\r\n                            <div>\r\n                                ");

WriteLiteral("\r\n                                ");

            
            #line 200 "..\..\Areas/Extensibility/Views/Link/CreateOrEditSynchronizationTiming.cshtml"
                           Write(Html.EditorFor(model => model.EachDatesExclusionViewInformation[i], "DatesExclusion", new {area = "Framework"}));

            
            #line default
            #line hidden

WriteLiteral("\r\n                                ");

WriteLiteral("\r\n                            </div>\r\n                            <div style=\"margin-left: 75px;\">\r\n                                <a href=\"");

            
            #line 204 "..\..\Areas/Extensibility/Views/Link/CreateOrEditSynchronizationTiming.cshtml"
                                  Write(Html.Raw(Url.Action(actionName, "Link", getRoute(-1, 0, i, null))));

            
            #line default
            #line hidden

WriteLiteral("\"\r\n                                   onclick=\" $(\'#");

            
            #line 205 "..\..\Areas/Extensibility/Views/Link/CreateOrEditSynchronizationTiming.cshtml"
                                                  Write(string.Format("DateExclusions{0}", i));

            
            #line default
            #line hidden

WriteLiteral("\').remove(); return false;\">\r\n                                    <span style=\"font-weight: bold;" +
"\">Delete</span>\r\n                                    <img id=\"");

            
            #line 207 "..\..\Areas/Extensibility/Views/Link/CreateOrEditSynchronizationTiming.cshtml"
                                         Write(string.Format("DateExclusionsRemove{0}", i));

            
            #line default
            #line hidden

WriteLiteral("\"\r\n                                         src=\"");

            
            #line 208 "..\..\Areas/Extensibility/Views/Link/CreateOrEditSynchronizationTiming.cshtml"
                                         Write(deleteImageUrl);

            
            #line default
            #line hidden

WriteLiteral("\"\r\n                                         alt=\"DeleteRESOURCE\"\r\n             " +
"                            title=\"Delete\"/>\r\n                                </a" +
">\r\n                            </div>\r\n\r\n                            <br/><br/>\r\n\r\n      " +
"                  </div>\r\n");

            
            #line 214 "..\..\Areas/Extensibility/Views/Link/CreateOrEditSynchronizationTiming.cshtml"
                        }

                    }

            
            #line default
            #line hidden

WriteLiteral("            </div>\r\n\r\n        </fieldset>\r\n\r\n    </div>\r\n");

            
            #line 220 "..\..\Areas/Extensibility/Views/Link/CreateOrEditSynchronizationTiming.cshtml"

                Model.EachDatesExclusionViewInformation.Add(new DatesExclusionViewInformation());
                var nextDates = Model.EachDatesExclusionViewInformation.Count - 1;

                var safeRegexReplaceCandidateUnderscore =
                    string.Format(@"/\_{0}\_/g", nextDates); // need this to replace the underscores in the partial

                var safeRegexReplaceCandidateBrackets =
                    string.Format(@"/\[{0}\]/g", nextDates);

                var datesExclusionHtmlForTemplate =
                    Html.Raw(
                        HttpUtility.JavaScriptStringEncode(Html.EditorFor(model => Model.EachDatesExclusionViewInformation[nextDates],
                            "DatesExclusion", new { area = "Framework" }).ToHtmlString()));

                Model.EachDatesExclusionViewInformation.RemoveAt(nextDates);

                Model.EachDailyExclusionViewInformation.Add(new DailyExclusionViewInformation());
                var nextDaily = Model.EachDailyExclusionViewInformation.Count - 1;
                
                var safeRegexReplaceCandidateUnderscoreDaily =
                    string.Format(@"/\_{0}\_/g", nextDaily); // need this to replace the underscores in the partial

                var safeRegexReplaceCandidateBracketsDaily =
                    string.Format(@"/\[{0}\]/g", nextDaily);

                var dailyExclusionHtmlForTemplate =
                    Html.Raw(
                        HttpUtility.JavaScriptStringEncode(Html.EditorFor(model => Model.EachDailyExclusionViewInformation[nextDaily],
                            "DailyExclusion", new { area = "Framework" }).ToHtmlString()));

                Model.EachDailyExclusionViewInformation.RemoveAt(nextDaily);

            
            #line default
            #line hidden

WriteLiteral("    <script type=\"text/javascript\">\r\n\r\n        // Disable the date linke, such that" +
" if javascript is enabled it will not redirect.\r\n\r\n        $(\'.disabledDateLink" +
"\').bind(\'click\', function() { return false; });\r\n\r\n        new DynamicFormCollect" +
"ion(\r\n            \'#DatesExclusionsAdd\',\r\n            \'#DateExclusions\',\r\n    " +
"        \'DateExclusions\',\r\n            \'");

            
            #line 262 "..\..\Areas/Extensibility/Views/Link/CreateOrEditSynchronizationTiming.cshtml"
      Write(deleteImageUrl);

            
            #line default
            #line hidden

WriteLiteral("\',\r\n            ");

            
            #line 263 "..\..\Areas/Extensibility/Views/Link/CreateOrEditSynchronizationTiming.cshtml"
       Write(nextDates);

            
            #line default
            #line hidden

WriteLiteral("\r\n        ).prepareCollection(function(currentCount) {\r\n            return \'<input" +
" type=\"hidden\" name=\"EachDatesExclusionViewInformation.Index\" value=\"\' + currentCou" +
"nt + \'\"/>\' +\r\n                \'");

            
            #line 266 "..\..\Areas/Extensibility/Views/Link/CreateOrEditSynchronizationTiming.cshtml"
            Write(datesExclusionHtmlForTemplate);

            
            #line default
            #line hidden

WriteLiteral("\'.replace(");

            
            #line 266 "..\..\Areas/Extensibility/Views/Link/CreateOrEditSynchronizationTiming.cshtml"
                                                                                                              Write(safeRegexReplaceCandidateUnderscore);

            
            #line default
            #line hidden

WriteLiteral(", \'_\' + currentCount + \'_\')\r\n                .replace( ");

            
            #line 267 "..\..\Areas/Extensibility/Views/Link/CreateOrEditSynchronizationTiming.cshtml"
                     Write(safeRegexReplaceCandidateBrackets);

            
            #line default
            #line hidden

WriteLiteral(" , \'[\' + currentCount + \']\' );\r\n        }, redraw);\r\n\r\n        new DynamicFormCollec" +
"tion(\r\n            \'#DailyExclusionsAdd\',\r\n            \'#DailyExclusions\',\r\n     " +
"       \'DailyExclusions\',\r\n            \'");

            
            #line 273 "..\..\Areas/Extensibility/Views/Link/CreateOrEditSynchronizationTiming.cshtml"
      Write(deleteImageUrl);

            
            #line default
            #line hidden

WriteLiteral("\',\r\n            ");

            
            #line 274 "..\..\Areas/Extensibility/Views/Link/CreateOrEditSynchronizationTiming.cshtml"
       Write(nextDaily);

            
            #line default
            #line hidden

WriteLiteral("\r\n        ).prepareCollection(function(currentCount) {\r\n            return \'<input" +
" type=\"hidden\" name=\"EachDailyExclusionViewInformation.Index\" value=\"\' + currentCo" +
"unt + \'\"/>\' +\r\n                \'");

            
            #line 277 "..\..\Areas/Extensibility/Views/Link/CreateOrEditSynchronizationTiming.cshtml"
            Write(dailyExclusionHtmlForTemplate);

            
            #line default
            #line hidden

WriteLiteral("\'.replace(");

            
            #line 277 "..\..\Areas/Extensibility/Views/Link/CreateOrEditSynchronizationTiming.cshtml"
                                                                                                              Write(safeRegexReplaceCandidateUnderscoreDaily);

            
            #line default
            #line hidden

WriteLiteral(" , \'_\' + currentCount + \'_\')\r\n                .replace( ");

            
            #line 278 "..\..\Areas/Extensibility/Views/Link/CreateOrEditSynchronizationTiming.cshtml"
                     Write(safeRegexReplaceCandidateBracketsDaily);

            
            #line default
            #line hidden

WriteLiteral(" , \'[\' + currentCount + \']\');\r\n        }, redraw);\r\n\r\n    </script>\r\n");

            
            #line 281 "..\..\Areas/Extensibility/Views/Link/CreateOrEditSynchronizationTiming.cshtml"
            }

            
            #line default
            #line hidden

WriteLiteral("<script type=\"text/javascript\">\r\n    $(function () {\r\n        prepareInputsForH" +
"ints();\r\n    });\r\n</script>");






        }
    }
}
#pragma warning restore 1591

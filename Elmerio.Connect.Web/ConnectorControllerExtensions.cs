/*
 * Provides extension helpers for connector views: they map a multi-valued validator name back to
 * its single-valued name, render the operations menu button for one connector or for the whole
 * list, and turn schedule timings into display records. Each menu renderer first adds an AJAX
 * dialog to view data under a fixed key. It then returns button markup whose element id matches
 * the id given to that dialog, so the two ids must stay in step.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Web;
using System.Web.Mvc;
using ZenmeDor;
using ZenmeDor.Web;
using Elmerio.Product.IdentityBroker;

namespace Elmerio.Connect.Web
{
    public static class ConnectorControllerExtensions
    {
        /// <summary>
        /// Maps each single-valued validator name to its multi-valued counterpart; every value is
        /// distinct, so a lookup by value finds at most one key.
        /// </summary>
        private static readonly IDictionary<string, string> KnownMultiKeys =
            new Dictionary<string, string>
            {
                {"boolean", "boolean.multi"},
                {"byte", "byte.multi"},
                {"time", "time.multi"},
                {"timestamp", "timestamp.multi"},
                {"date", "date.multi"},
                {"dn", "dn.multi"},
                {"guid", "guid.multi"},
                {"int", "int.multi"},
                {"long", "long.multi"},
                {"single", "single.multi"},
                {"string", "string.multi"},
                {"short", "short.multi"},
                {"decimal", "decimal.multi"},
                {"double", "double.multi"}
            };

        public static string MultivalueStandardEquivalent(this string validatorName)
        {
            var retVal = validatorName;
            // Looks up by value with a case-sensitive ordinal comparison: "int.multi" yields
            // "int", while "INT.multi" or "int" match nothing, so the input, even null, is
            // returned unchanged.
            var keys =
                KnownMultiKeys.Where(name => string.Equals(name.Value, validatorName))
                    .ToArray();

            if (keys.Any())
            {
                retVal = keys.First()
                    .Key;
            }

            return retVal;
        }

        public static MvcHtmlString RenderConnectorOperationsMenu(this HtmlHelper html, UrlHelper urlHelper,
            Guid connectorId)
        {
            // The id, "functions_" plus the Guid in its default format, differs per connector and
            // links the scripted button to the dialog added below.
            var functionId = string.Concat("functions_", connectorId);
            var actionUrl = urlHelper.Action("StandardConnectorFunctions", "Connector", new
            {
                connectorId = connectorId,
                addListening = false
            });

            var dialog = RenderExtensions.AjaxFunctionDialog(html, "StandardConnectorFunctions", functionId, actionUrl);
            // The dialog goes into a view data list under this key; the returned markup holds only
            // the button, so both steps are needed for the menu to work.
            RenderExtensions.AddListItem(html.ViewData, "StandardConnectorFunctions", dialog);

            var buttonFormat = "<span title=\"" + ConnectorResources.FunctionMenuBtnTitle
                               + "\" alt=\"" + ConnectorResources.FunctionMenuBtnTitle
                               + "\" class=\"OperationButton m-btn mini mini-form\" {0} >"
                               + ConnectorResources.FunctionMenuBtnText + "</span>";
            var scriptButton = string.Format(buttonFormat, "id=\"" + functionId + "\"");
            var noScriptButton = string.Format(buttonFormat, string.Empty);

            // With script, the button carries the dialog's id; without script, the noscript link
            // points straight at the action URL.
            var markup = "<span>&nbsp;<span class=\"scriptonly\"><a href=\"javascript:;\">" + scriptButton
                         + "</a></span><noscript><a href=\"" + actionUrl + "\"/>" + noScriptButton
                         + "</a></noscript></span>";

            return new MvcHtmlString(markup);
        }

        public static MvcHtmlString RenderConnectorsOperationsMenu(this HtmlHelper html, UrlHelper url, Guid? groupId)
        {
            // Unlike the per-connector menu, this id is fixed and does not vary between calls.
            var functionId = string.Concat("functions_", "connectors");
            var actionUrl = url.Action("StandardConnectorsFunctions", "Connector", new
            {
                addListening = false,
                groupId = groupId
            });

            var dialog = RenderExtensions.AjaxFunctionDialog(html, "StandardConnectorsFunctions", functionId, actionUrl);
            RenderExtensions.AddListItem(html.ViewData, "StandardConnectorsFunctions", dialog);

            var buttonFormat = "<span title=\"" + ConnectorResources.FunctionMenuBtnTitle
                               + "\" alt=\"" + ConnectorResources.FunctionMenuBtnTitle
                               + "\" class=\"OperationButton m-btn mini mini-form\" {0} >"
                               + ConnectorResources.FunctionMenuBtnText + "</span>";
            var scriptButton = string.Format(buttonFormat, "id=\"" + functionId + "\"");
            var noScriptButton = string.Format(buttonFormat, string.Empty);

            var markup = "<span>&nbsp;<span class=\"scriptonly\"><a href=\"javascript:;\">" + scriptButton
                         + "</a></span><noscript><a href=\"" + actionUrl + "\"/>" + noScriptButton
                         + "</a></noscript></span>";

            return new MvcHtmlString(markup);
        }

        /// <summary>
        /// Returns a lazy sequence of tasks, one per timing, created only when the caller
        /// enumerates it.
        /// </summary>
        public static IEnumerable<Task<TimingDisplayInformation>> GetDisplayInformation(this IEnumerable<ScheduleTimingInformation> timingInformation, ScheduleTimingInformationToDisplayAdapter adapter, System.Func<Guid, Task<System.DateTime>> getNextRun)
        {
            // Each enumeration calls the adapter and getNextRun again and yields new tasks, so
            // enumerate once and await them, for example with Task.WhenAll. NextRun is the span
            // from UtcNow to the awaited time: a run at 10:05 read at 10:00 gives five minutes,
            // and a past time gives a negative span. The subtraction ignores DateTime.Kind, so
            // getNextRun should return UTC.
            return timingInformation.Select(async timing => new TimingDisplayInformation
            {
                TimingInformation = timing,
                TimingDescription = adapter.Transform(timing),
                NextRun = await getNextRun(timing.TimingId) - System.DateTime.UtcNow
            });
        }
    }
}

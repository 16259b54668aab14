using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Web;
using System.Web.Script.Serialization;
using ZenmeDor;

namespace Elmerio.EventBroker.Web
{
    /// <summary>
    /// Serializes one page of log entries as the JSON a DataTables grid asks for in its legacy
    /// server-side mode (sEcho, iTotalRecords, iTotalDisplayRecords, aaData).
    /// </summary>
    public class LogSerializer
    {
        private readonly JavaScriptSerializer _JavaScriptSerializer = new JavaScriptSerializer { MaxJsonLength = int.MaxValue };

        /// <summary>
        /// Serializes the entries, one row each, in the column order of <see cref="LogFields"/>.
        /// </summary>
        /// <param name="logEntries">The entries of the page.</param>
        /// <param name="htmlEncode">Whether the cells are HTML-encoded for display.</param>
        /// <param name="sEcho">The request counter the grid sent, returned as given.</param>
        /// <param name="iTotalRecords">The number of entries in the log.</param>
        /// <param name="iTotalDisplayRecords">The number of entries that match the search.</param>
        /// <returns>The JSON text.</returns>
        public string Serialize(ILogEntry[] logEntries, bool htmlEncode, int sEcho, int iTotalRecords, int iTotalDisplayRecords)
        {
            var rows = (logEntries ?? new ILogEntry[0]).Select(entry => new[]
                {
                    entry.Timestamp.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture),
                    entry.LogEntrySeverity.ToString(),
                    entry.LogEntrySource,
                    entry.LogEntryModule,
                    entry.LogEntryMessage
                }.Select(cell => htmlEncode ? HttpUtility.HtmlEncode(cell) : cell).ToArray()).ToArray();

            var response = new Dictionary<string, object>
                {
                    { "sEcho", sEcho },
                    { "iTotalRecords", iTotalRecords },
                    { "iTotalDisplayRecords", iTotalDisplayRecords },
                    { "sColumns", string.Join(",", LogFields.Timestamp, LogFields.Severity, LogFields.Source, LogFields.Module, LogFields.Message) },
                    { "aaData", rows }
                };

            return _JavaScriptSerializer.Serialize(response);
        }
    }
}

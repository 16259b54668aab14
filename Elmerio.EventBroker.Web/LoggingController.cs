/*
 * Serves the log pages: it lists the days that have log files, edits the logging engine settings,
 * shows or downloads one day's log, and feeds the log grid one page at a time as JSON. The actions
 * that take year, month and day build a DateTime from them and query EventServiceClient for that
 * day. LogData reads the DataTables paging and search parameters from the request, picks a plain
 * or a search read, and passes the page and its counts to LogSerializer. Settings takes the engine
 * configuration through one adapter to a view model on GET and back through the other on POST.
 */
using System;
using System.Linq;
using System.Web.Mvc;

using ZenmeDor;
using Elmerio.Product.EventBroker;

namespace Elmerio.EventBroker.Web
{
    [EventBrokerAuthorize(Roles = "Elmerio.Event.Logging.Read")]
    public class LoggingController : EventBrokerController
    {
        /// <summary>
        /// Used when iDisplayStart or iDisplayLength is missing or not an integer, so the grid
        /// starts at the first entry with 20 rows.
        /// </summary>
        const int DefaultSkip = 0;
        const int DefaultTake = 20;

        const string IndexActionName = "Index";
        const string SettingsActionName = "Settings";

        readonly LogSerializer _LogSerializer;
        readonly LoggingEngineConfigurationFromViewInformationAdapter _LoggingEngineConfigurationFromViewInformationAdapter;
        readonly LoggingEngineConfigurationToViewInformationAdapter _LoggingEngineConfigurationToViewInformationAdapter;

        public LoggingController()
        {
            _LogSerializer = new LogSerializer();
            _LoggingEngineConfigurationFromViewInformationAdapter = new LoggingEngineConfigurationFromViewInformationAdapter();
            _LoggingEngineConfigurationToViewInformationAdapter = new LoggingEngineConfigurationToViewInformationAdapter();
        }

        [EventBrokerAuthorize(Roles = "Elmerio.Event.Logging.Read")]
        public ActionResult Index()
        {
            // Newest days come first in the list.
            var loggingAvailableDates = EventServiceClient.GetAvailableLogFileDates()
                                                          .OrderByDescending(date => date);

            return View(loggingAvailableDates);
        }

        [EventBrokerAuthorize(Roles = "Elmerio.Event.Logging.Read")]
        [HttpGet]
        public ActionResult Settings()
        {
            var configurationInformation  = EventServiceClient.GetLoggingEngineConfiguration();
            LoggingEngineConfigurationViewInformation configurationViewInformation = _LoggingEngineConfigurationToViewInformationAdapter.Transform(configurationInformation);

            return View(configurationViewInformation);
        }

        [EventBrokerAuthorize(Roles = "Elmerio.Event.Service.Read")]
        [HttpPost]
        public ActionResult Settings(LoggingEngineConfigurationViewInformation configurationInformation)
        {
            // On invalid input nothing is saved and the posted model is shown again with its
            // validation errors.
            if(ModelState.IsValid)
            {
                var configurationForSave = _LoggingEngineConfigurationFromViewInformationAdapter.Transform(configurationInformation);
                EventServiceClient.SaveLoggingEngineConfiguration(configurationForSave);
                return RedirectToAction(IndexActionName);
            }
            else
            {
                return View(SettingsActionName, configurationInformation);
            }
        }

        [EventBrokerAuthorize(Roles = "Elmerio.Event.Logging.Read")]
        public ActionResult Logs(int year, int month, int day)
        {
            // new DateTime throws ArgumentOutOfRangeException for an impossible date, such as
            // month 13, before the service is called.
            var logDate = new DateTime(year, month, day);

            // Only days the service reports as having a log file are shown; the message in
            // TempData survives the redirect to Index.
            if(!EventServiceClient.GetAvailableLogFileDates().Contains(logDate))
            {
                TempData[TempDataMessageName] = string.Format(LoggingControllerResources.LogFileNotFoundErrorMessageTemplate, logDate);
                return RedirectToAction(IndexActionName);
            }

            return View(logDate);
        }

        [EventBrokerAuthorize(Roles = "Elmerio.Event.Logging.Read")]
        public FileStreamResult Download(int year, int month, int day)
        {
            var logDate = new DateTime(year, month, day);
            var csvStream = EventServiceClient.DownloadLogFile(logDate);

            // The attachment header makes the browser save the stream, named with the day in
            // yyyyMMdd form.
            Response.AddHeader("Content-Disposition", string.Format("attachment;filename=ElmerioLog{0}.csv", logDate.ToString("yyyyMMdd")));

            return File(csvStream, "application/CSV");
        }

        [EventBrokerAuthorize(Roles = "Elmerio.Event.Logging.Read")]
        public string LogData(int year, int month, int day)
        {
            var logDate = new DateTime(year, month, day);

            string dataTablesRequestId = HttpContext.Request["sEcho"];
            string logEntriesSkipParamString = HttpContext.Request["iDisplayStart"];
            string logEntriesTakeParamString = HttpContext.Request["iDisplayLength"];
            bool searchUnreadable = false;
            string searchString = null;

            // Reading sSearch can throw when ASP.NET request validation rejects the text; the flag
            // then suppresses every read below.
            try { searchString = HttpContext.Request["sSearch"]; }
            catch { searchUnreadable = true; }

            // A missing or non-numeric sEcho leaves requestId at 0.
            int.TryParse(dataTablesRequestId, out int requestId);

            if (!int.TryParse(logEntriesSkipParamString, out int logEntriesSkip))
                logEntriesSkip = DefaultSkip;

            if (!int.TryParse(logEntriesTakeParamString, out int logEntriesTake))
                logEntriesTake = DefaultTake;

            // If the search was unreadable, result stays empty while both counts keep the full log
            // count, so the grid shows no rows.
            var result = Enumerable.Empty<ILogEntry>();
            var totalCount = EventServiceClient.GetLogCount(logDate);
            var entryCount = totalCount;
            if (searchUnreadable == false)
            {
                if (string.IsNullOrEmpty(searchString))
                {
                    result = EventServiceClient.ReadLogSkipTake(logDate, logEntriesSkip, logEntriesTake);
                }
                else
                {
                    // With search text, iTotalDisplayRecords is the match count while
                    // iTotalRecords stays the full count, for example 500 entries and 12 matches
                    // give 500 and 12.
                    entryCount = EventServiceClient.GetLogSearchCount(logDate, searchString);
                    result = EventServiceClient.ReadLogSearchSkipTake(logDate, searchString, logEntriesSkip, logEntriesTake);
                }
            }
           
            var entries = result.ToArray();

            // true HTML-encodes each cell before it reaches the grid.
            var json = _LogSerializer.Serialize(entries, true, requestId, totalCount, entryCount);

            return json;
        }
    }
}

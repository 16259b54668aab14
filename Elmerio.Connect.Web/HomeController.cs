/*
 * Serves the configuration home page of a web console and the partial views it loads separately:
 * scheduler state, current alerts, connector and adapter state lists, and per-item progress bars.
 * Each action fetches data through remote clients inherited from the base controller, then shapes
 * it into a model or partial view. Index and the scheduler-toggle actions wrap their remote calls
 * in HandleRemoteException with a fallback value, while the partial actions let failures
 * propagate. Alerts are rendered through a shared dictionary that maps an alert key to one of
 * three private render methods. Each render method reads attributes from the alert and returns a
 * formatted HTML fragment with a link.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Web;
using System.Web.Mvc;
using System.Web.Mvc.Html;
using Elmerio.Connect.Web.Extensions.SiteMap;
using Elmerio.Connect.Web.Models;
using ZenmeDor;
using ZenmeDor.Web;

namespace Elmerio.Connect.Web
{
    /// <summary>
    /// This controller displays the home page.
    /// </summary>
    [ElmerioAuthorize(Role = ElmerioRoles.Configuration)]
    public class HomeController
        : IdentityBrokerController
    {
        #region Private Attributes

        /// <summary>
        /// Created on first use of Value and then reused for the lifetime of this controller
        /// instance; it turns connector statistics into progress-bar details for ConnectorProgress.
        /// </summary>
        private readonly Lazy<ConnectorStatisticsToRunningOperationDetailsAdapter> _ConnectorStatisticsToRunningOperationDetailsAdapter;
        /// <summary>
        /// Same lazy pattern as the connector transformer, used only by AdapterProgress.
        /// </summary>
        private readonly Lazy<AdapterStatisticsToRunningOperationDetailsAdapter> _AdapterStatisticsToRunningOperationDetailsAdapter;
        /// <summary>
        /// Maps an alert key string to the method that renders that alert as HTML; both Index and
        /// Alerts hand the same dictionary to their models.
        /// </summary>
        private readonly Lazy<IDictionary<string, Func<HtmlHelper, UrlHelper, RemotingAlertInformation, IHtmlString>>> _AlertRenderFunctions;

        /// <summary>
        /// Target action for every redirect issued by the scheduler-toggle actions.
        /// </summary>
        private const string IndexViewName = "Index";


        #endregion

        #region Public Constructors

        /// <summary>
        /// Create a new instance of <see cref="HomeController"/>
        /// </summary>
        public HomeController()
        {
            // The lambdas only run when Value is first read, so an action that never needs a
            // transformer never builds it.
            _ConnectorStatisticsToRunningOperationDetailsAdapter = new Lazy<ConnectorStatisticsToRunningOperationDetailsAdapter>(() => new ConnectorStatisticsToRunningOperationDetailsAdapter());
            _AdapterStatisticsToRunningOperationDetailsAdapter = new Lazy<AdapterStatisticsToRunningOperationDetailsAdapter>(() => new AdapterStatisticsToRunningOperationDetailsAdapter());
            // The render delegates are bound to this instance's private methods; their signature
            // carries a UrlHelper as well as an HtmlHelper and the alert.
            _AlertRenderFunctions = new Lazy<IDictionary<string, Func<HtmlHelper, UrlHelper, RemotingAlertInformation, IHtmlString>>>(() => new Dictionary<string, Func<HtmlHelper, UrlHelper, RemotingAlertInformation, IHtmlString>>
                                                                                                                                     {
                                                                                                                                         {
                                                                                                                                             "ConfigurationEngineStoreAlert", RenderConfigurationStoreAlert
                                                                                                                                         },
                                                                                                                                         {
                                                                                                                                             "ConfigurationEngineBackupAlert", RenderConfigurationBackupAlert
                                                                                                                                         },
                                                                                                                                         {
                                                                                                                                             "ChangeDetectionEngineAlert", RenderChangeDetectionAlert
                                                                                                                                         }
                                                                                                                                     });
        }

        #endregion	
        

        /// <summary>
        /// Shows the home page.
        /// </summary>
        [ElmerioSiteNode(SiteMapIdentityBrokerKey.HomeIndex, typeof(IdentityBrokerSiteMapResources), null)]
        public async Task<ActionResult> Index()
        {
            // The scheduler counts as enabled only when its state is exactly Started; any other
            // state, or false as the fallback for a failed remote call, shows it as disabled.
            bool schedulerEnabled = await HandleRemoteException(async () => (await IdentityBrokerClient.GetSchedulerStateAsync()).State == SchedulerState.Started, false);

            // Falls back to an empty array so the page can still render with no alerts when the
            // alert service cannot be reached; this call runs only after the scheduler query has
            // finished.
            var alertInformations = await HandleRemoteException(async () => (await AlertClient.GetCurrentAlertsAsync()).ToArray(),
                                                                new RemotingAlertInformation[] { });

            // The model carries the render dictionary along with the alerts so the view can turn
            // each alert into HTML.
            return View(new HomeModel
                            {
                                SchedulerEnabled = schedulerEnabled,
                                AlertRenderFunctions = _AlertRenderFunctions.Value,
                                CurrentAlerts = alertInformations
                            });
        }

        /// <summary>
        /// Gets the current scheduler status.
        /// </summary>
        [HandleErrorPartialView]
        [ElmerioSiteNode(SiteMapIdentityBrokerKey.HomeScheduler, typeof(IdentityBrokerSiteMapResources), SiteMapIdentityBrokerKey.HomeIndex)]
        public async Task<ActionResult> Scheduler()
        {
            // Not wrapped in HandleRemoteException, so a failed call leaves the action and the
            // HandleErrorPartialView attribute applies.
            var status = (await IdentityBrokerClient.GetSchedulerStateAsync()).State;


            // The partial view's model is just the scheduler state value.
            return PartialView(status);
        }

        /// <summary>
        /// Gets the current and recently closed alerts.
        /// </summary>
        [HttpGet]
        [HandleErrorPartialView]
        [ElmerioSiteNode(SiteMapIdentityBrokerKey.HomeAlerts, typeof(IdentityBrokerSiteMapResources), SiteMapIdentityBrokerKey.HomeIndex)]
        public async Task<ActionResult> Alerts()
        {
            // Called before any remote work, as in every partial action here that reports live
            // state.
            DisableCacheability();

            // Unlike Index, there is no fallback here: an alert-service failure propagates instead
            // of showing an empty list.
            var alertInformations = (await AlertClient.GetCurrentAlertsAsync()).ToArray();

            return PartialView(new HomeAlertsModel
                               {
                                   AlertRenderFunctions = _AlertRenderFunctions.Value,
                                   CurrentAlerts = alertInformations
                               });
        }

        /// <summary>
        /// Gets the current connector states.
        /// </summary>
        [HttpGet]
        [HandleErrorPartialView]
        [ElmerioSiteNode(SiteMapIdentityBrokerKey.HomeConnectors, typeof(IdentityBrokerSiteMapResources), SiteMapIdentityBrokerKey.HomeIndex)]
        public async Task<ActionResult> Connectors(int? connectorCount,
                                                   Guid? connectorGroupId,
                                                   int? adapterCount,
                                                   Guid? adapterGroupId)
        {
            DisableCacheability();

            // Keyed by connector id so each configuration can find its statistics below; two
            // statistics entries with the same id would make ToDictionary throw.
            var connectorStatistics = (await ConnectorStatisticsClient.GetAllConnectorStatisticsAsync()).ToDictionary(key => key.ConnectorId,
                                                                                                                      pair => pair);

            // Materialized once because it is enumerated twice, once for the id list and once to
            // build the state descriptions.
            var connectorConfigurations = (await ConnectorClient.GetAllConnectorsAsync()).ToArray();
            var connectorIds = connectorConfigurations.Select(configuration => configuration.ConnectorId)
                                                      .ToArray();

            // Queries the next polling run for every connector concurrently and waits for all of
            // them; if any single query fails, the awaited WhenAll fails as well.
            var pollingNextRuns = (await Task.WhenAll(connectorIds.Select(async id =>
                                                                          {
                                                                              var connectorNextRuns = await ConnectorClient.GetConnectorPollingNextRunAsync(id);

                                                                              // An empty result gives default(DateTime),
                                                                              // DateTime.MinValue, rather than the
                                                                              // DateTime.MaxValue that ConnectorProgress uses for
                                                                              // the same case.
                                                                              DateTime connectorNextRun = connectorNextRuns.FirstOrDefault();

                                                                              return new KeyValuePair<Guid, DateTime>(id, connectorNextRun);
                                                                          }))).ToDictionary(pair => pair.Key,
                                                                                            pair => pair.Value);

            // Same concurrent pattern as the polling lookup, but for the next full
            // get-all-entities run.
            var fullNextRuns = (await Task.WhenAll(connectorIds.Select(async id =>
                                                                       {
                                                                           var connectorNextRuns = await ConnectorClient.GetConnectorGetAllEntitiesNextRunAsync(id);

                                                                           DateTime connectorNextRun = connectorNextRuns.FirstOrDefault();

                                                                           return new KeyValuePair<Guid, DateTime>(id, connectorNextRun);
                                                                       }))).ToDictionary(pair => pair.Key,
                                                                                         pair => pair.Value);

            // Each connector looks up its statistics and both next-run times by id; a connector
            // with no statistics entry makes the indexer throw KeyNotFoundException. The group and
            // count arguments are passed with the connector values first, then the adapter values.
            return PartialView(new CurrentConnectorStates(connectorConfigurations.Select(connector => new ConnectorStateDescription
                                                                                                      {
                                                                                                          Configuration = connector,
                                                                                                          Statistics = connectorStatistics[connector.ConnectorId],
                                                                                                          NextPollingImport = pollingNextRuns[connector.ConnectorId],
                                                                                                          NextGetAllImport = fullNextRuns[connector.ConnectorId]
                                                                                                      }),
                                                         connectorGroupId,
                                                         connectorCount,
                                                         adapterGroupId,
                                                         adapterCount));
        }

        /// <summary>
        /// Gets the current adapters states.
        /// </summary>
        [HttpGet]
        [HandleErrorPartialView]
        [ElmerioSiteNode(SiteMapIdentityBrokerKey.HomeAdapters, typeof(IdentityBrokerSiteMapResources), SiteMapIdentityBrokerKey.HomeIndex)]
        public async Task<ActionResult> Adapters(int? adapterCount,
                                                 Guid? adapterGroupId,
                                                 int? connectorCount,
                                                 Guid? connectorGroupId)
        {
            // Runs before the two remote calls so it takes effect even if one of them fails.
            DisableCacheability();

            // Materialized so the Select below enumerates a fixed array rather than a deferred
            // remote result.
            var adapters = (await AdapterClient.GetAllAdaptersAsync()).ToArray();

            // Indexed by adapter id; duplicate ids would make ToDictionary throw.
            var adapterStatistics = (await AdapterStatisticsClient.GetAllAdapterStatisticsAsync()).ToDictionary(key => key.AdapterId,
                                                                                                                 pair => pair);

            // An adapter with no matching statistics entry makes the indexer throw. The adapter
            // group and count come first here, the reverse of the order in Connectors.
            return PartialView(new CurrentAdapterStates(adapters.Select(adapter => new AdapterStateDescription
                                                                                   {
                                                                                       Configuration = adapter,
                                                                                       Statistics = adapterStatistics[adapter.AdapterId]
                                                                                   }),
                                                        adapterGroupId,
                                                        adapterCount,
                                                        connectorGroupId,
                                                        connectorCount));
        }

        /// <summary>
        /// Gets the current running operation state progress bar for a connector.
        /// </summary>
        /// <param name="connectorId">The connector identifier.</param>
        [HandleErrorPartialView]
        [ElmerioSiteNode(SiteMapIdentityBrokerKey.HomeConnectorProgress, typeof(IdentityBrokerSiteMapResources), SiteMapIdentityBrokerKey.HomeIndex)]
        public async Task<PartialViewResult> ConnectorProgress(Guid connectorId)
        {
            // Called first so it applies even if a later remote call fails.
            DisableCacheability();

            // Fetches statistics for this one connector only, unlike Connectors, which loads all
            // of them.
            var connectorStatistics = await ConnectorStatisticsClient.GetConnectorStatisticsAsync(connectorId);

            // The transformed details supply the progress-bar data; only DefaultDescription is
            // overwritten below.
            var runningOperationDetails = _ConnectorStatisticsToRunningOperationDetailsAdapter.Value.Transform(connectorStatistics);

            // The two next-run queries run one after the other here, not concurrently as in
            // Connectors.
            var getAllEntitiesNextRuns = await ConnectorClient.GetConnectorGetAllEntitiesNextRunAsync(connectorId);
            var pollEntitiesNextRuns = await ConnectorClient.GetConnectorPollingNextRunAsync(connectorId);

            // A missing next run becomes DateTime.MaxValue so it always loses the comparison below
            // against any real scheduled time.
            DateTime getAllEntitiesNextRun = getAllEntitiesNextRuns.Any() ? getAllEntitiesNextRuns.First() : DateTime.MaxValue;
            DateTime pollEntitiesNextRun = pollEntitiesNextRuns.Any() ? pollEntitiesNextRuns.First() : DateTime.MaxValue;

            // Picks the sooner of the two runs. For example, get-all at 10:00 and polling at 09:30
            // takes the polling branch; get-all present with no polling run takes this branch;
            // equal times fall through to the polling branch.
            if (getAllEntitiesNextRun < pollEntitiesNextRun)
            {
                // Time left before the full import; this is negative if the scheduled time has
                // already passed.
                TimeSpan remaining = getAllEntitiesNextRun - DateTime.UtcNow;

                // The description is raw HTML: an icon image followed by the friendly remaining
                // time.
                runningOperationDetails.DefaultDescription = string.Format("<img src=\"{0}\" alt=\"Next Import All Schedule\" title=\"Next Import All Schedule\"/>&nbsp;{1} until next run.", Url.WebIcon("table_refresh.png"), remaining.ToFriendlyString());
            }
            else if (pollEntitiesNextRun != DateTime.MaxValue)
            {
                // Time left before the next polling import, computed against UTC just as in the
                // get-all branch.
                TimeSpan remaining = pollEntitiesNextRun - DateTime.UtcNow;

                // Same markup as the get-all branch but with a different icon and label so the two
                // kinds of run can be told apart.
                runningOperationDetails.DefaultDescription = string.Format("<img src=\"{0}\" alt=\"Next Import Changes Schedule\" title=\"Next Import Changes Schedule\"/>&nbsp;{1} until next run.", Url.WebIcon("table_relationship.png"), remaining.ToFriendlyString());
            }
            else
            {
                // Both lookups were empty, so both values are MaxValue and no run is scheduled.
                runningOperationDetails.DefaultDescription = WebStudioResources.RunningOperationProgressInactiveText;
            }

            // Connector and adapter progress share one partial view, selected here by name.
            return PartialView("RunningOperationProgress", runningOperationDetails);
        }

        /// <summary>
        /// Gets the current running operation state progress bar for a adapter.
        /// </summary>
        /// <param name="adapterId">The adapter identifier.</param>
        [HandleErrorPartialView]
        [ElmerioSiteNode(SiteMapIdentityBrokerKey.HomeAdapterProgress, typeof(IdentityBrokerSiteMapResources), SiteMapIdentityBrokerKey.HomeIndex)]
        public async Task<PartialViewResult> AdapterProgress(Guid adapterId)
        {
            // Called first, matching ConnectorProgress.
            DisableCacheability();

            // Reads statistics for the single adapter named in the request.
            var adapterStatistics = await AdapterStatisticsClient.GetAdapterStatisticsAsync(adapterId);

            // Lazily builds the adapter transformer on first use and reuses it afterwards.
            var runningOperationDetails = _AdapterStatisticsToRunningOperationDetailsAdapter.Value.Transform(adapterStatistics);

            // Adapters have no schedule lookup, so the description is always the inactive text.
            runningOperationDetails.DefaultDescription = WebStudioResources.RunningOperationProgressInactiveText;

            // Renders the shared progress partial with the adapter's details.
            return PartialView("RunningOperationProgress", runningOperationDetails);
        }

        /// <summary>
        /// Attempts the start the scheduler.
        /// </summary>
        [HttpPost]
        [ElmerioSiteNode(SiteMapIdentityBrokerKey.HomeEnableScheduler, typeof(IdentityBrokerSiteMapResources), SiteMapIdentityBrokerKey.HomeIndex)]
        [ElmerioAuthorize(Role = ElmerioRoles.ConfigurationModifier)]
        public async Task<ActionResult> EnableScheduler()
        {
            // Starting and then reading the state happen in one wrapped call, so a failure in
            // either step produces the null fallback.
            var schedulerState = await HandleRemoteException(async () =>
                                                             {
                                                                 // The state is read again afterwards because the
                                                                 // start call returns nothing, and the scheduler may
                                                                 // still end up Faulted.
                                                                 await IdentityBrokerClient.StartSchedulerAsync();

                                                                 return await IdentityBrokerClient.GetSchedulerStateAsync();
                                                             }, null);

            // Null will be returned in the remote call fails.
            if (schedulerState == null)
            {
                // Redirects without setting a message when the remote call produced no result.
                return RedirectToAction(IndexViewName);
            }

            // Creates message for end user
            var status = schedulerState.State;
            // Only Faulted counts as a failure; every other state after the start, not just
            // Started, shows the enabled message. TempData keeps the message across the redirect
            // to Index.
            TempData["message"] = status == SchedulerState.Faulted ? HomeControllerResources.SchedulerFailedStartMessage : HomeControllerResources.SchedulerEnabledMessage;

            // Redirecting after the POST means reloading the home page does not resend the start
            // request.
            return RedirectToAction(IndexViewName);
        }

        /// <summary>
        /// Attempts the stop the scheduler.
        /// </summary>
        [HttpPost]
        [ElmerioSiteNode(SiteMapIdentityBrokerKey.HomeDisableScheduler, typeof(IdentityBrokerSiteMapResources), SiteMapIdentityBrokerKey.HomeIndex)]
        [ElmerioAuthorize(Role = ElmerioRoles.ConfigurationModifier)]
        public async Task<ActionResult> DisableScheduler()
        {
            // No fallback value is passed here, since the lambda returns nothing.
            await HandleRemoteException(async () =>
                                        {
                                            // The message is set only after this call returns, so
                                            // a stop that throws leaves no success message.
                                            await IdentityBrokerClient.StopSchedulerAsync();
                                            // Held in TempData so the redirected Index request can
                                            // still read it.
                                            TempData["message"] = HomeControllerResources.SchedulerDisabledMessage;

                                        });

            // Redirects in every case, whether or not the stop succeeded.
            return RedirectToAction(IndexViewName);
        }

        /// <summary>
        /// Delegate to render configuration store alerts
        /// </summary>
        private IHtmlString RenderConfigurationStoreAlert(HtmlHelper htmlHelper,
                                                          UrlHelper urlHelper,
                                                          RemotingAlertInformation alert)
        {
            // The attributes supply the alert's creation date, which selects the day of logs the
            // link points to.
            var attributes = alert.Attributes;
            // The cast requires a "date" attribute that holds a DateTime; any other value throws
            // when the alert is rendered.
            var creationDate = (DateTime) attributes["date"];

            int year = creationDate.Year;
            int month = creationDate.Month;
            int day = creationDate.Day;
            // Sent as a route value along with the date parts so the log view opens at that day's
            // entries for this source context.
            string sourceContext = "Framework";

            // Builds a link to the Logs action of the Logging controller; the anonymous object's
            // property names become the route or query parameter names.
            var linkHtml = htmlHelper.ActionLink(HomeControllerResources.RenderConfigurationStoreAlertLinkText,
                                                 "Logs",
                                                 "Logging",
                                                 new
                                                 {
                                                     year,
                                                     month,
                                                     day,
                                                     sourceContext
                                                 },
                                                 null);

            // The link's encoded HTML string fills the first placeholder of the resource template.
            string result = string.Format(HomeControllerResources.RenderConfigurationStoreAlertTemplate, linkHtml);

            // Wrapped as HtmlString so the view outputs the markup as-is instead of encoding it a
            // second time.
            var htmlString = new HtmlString(result);
            return htmlString;
        }

        /// <summary>
        /// Delegate to render configuration backup alerts
        /// </summary>
        private IHtmlString RenderConfigurationBackupAlert(HtmlHelper htmlHelper,
                                                           UrlHelper urlHelper,
                                                           RemotingAlertInformation alert)
        {
            // Follows the same steps as RenderConfigurationStoreAlert and differs only in its link
            // text and template resources.
            var attributes = alert.Attributes;
            // Like the store alert, this requires a "date" attribute that holds a DateTime.
            var creationDate = (DateTime) attributes["date"];

            int year = creationDate.Year;
            int month = creationDate.Month;
            int day = creationDate.Day;
            // The same literal source context the store alert uses.
            string sourceContext = "Framework";

            // Targets the same Logs action with the same four route values as the store alert.
            var linkHtml = htmlHelper.ActionLink(HomeControllerResources.RenderConfigurationBackupAlertLinkText,
                                                 "Logs",
                                                 "Logging",
                                                 new
                                                 {
                                                     year,
                                                     month,
                                                     day,
                                                     sourceContext
                                                 },
                                                 null);

            // Formats with the backup template's resource string.
            string result = string.Format(HomeControllerResources.RenderConfigurationBackupAlertTemplate, linkHtml);

            // Marks the formatted result as markup so the view does not encode it again.
            var htmlString = new HtmlString(result);
            return htmlString;
        }

        /// <summary>
        /// Delegate to render change detection monitoring alerts
        /// </summary>
        private IHtmlString RenderChangeDetectionAlert(HtmlHelper htmlHelper,
                                                       UrlHelper urlHelper,
                                                       RemotingAlertInformation alert)
        {
            // Three string attributes are read: connectorId, eventName and connectorName.
            var attributes = alert.Attributes;

            // The connector id arrives as a string; Guid.Parse throws FormatException if it is not
            // a valid GUID.
            Guid connectorId = Guid.Parse((string) attributes["connectorId"]);
            // Fills the template's first placeholder; the link fills the second.
            string eventName = (string) attributes["eventName"];
            string connectorName = (string) attributes["connectorName"];

            // The connector's name is used as the link text, pointing to its ConnectorDetails
            // page.
            var linkHtml = htmlHelper.ActionLink(connectorName,
                                                 "ConnectorDetails",
                                                 "Connector",
                                                 new { connectorId = connectorId, connectorType = string.Empty},
                                                 null);

            // Unlike the other two renderers, this template takes two arguments: the event name
            // and then the link.
            string result = string.Format(HomeControllerResources.RenderChangeDetectionAlertTemplate, eventName, linkHtml);

            // Returned as an HtmlString so the link markup is rendered rather than shown as text.
            var htmlString = new HtmlString(result);
            return htmlString;
        }
    }
}

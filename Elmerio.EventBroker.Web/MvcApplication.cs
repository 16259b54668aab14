/*
 * ASP.NET MVC application class. It registers the global error filter and routes at start, wires
 * per-request events and supplies custom output cache vary strings. BeginRequest loads the
 * authorization structure from the event service the first time this application instance needs
 * it. PostAuthenticateRequest then wraps the user in an ElmerioPrincipal built from that
 * structure, so the load must come first. The "OperationList" and "OperationLists" vary strings
 * come from change ids the service reports, so cached pages are reused until the matching status
 * changes.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Security.Principal;
using System.Threading;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;
using System.Xml.Linq;
using ZenmeDor;
using Elmerio.Product.EventBroker;
using HttpContext = System.Web.HttpContext;

namespace Elmerio.EventBroker.Web
{
    [SuppressMessage("Microsoft.Maintainability", "CA1501:AvoidExcessiveInheritance", Justification = "Standard pattern")]
    public class MvcApplication : HttpApplication
    {
        /// <summary>
        /// Name of the cookie that maps each session id to the last status change id returned for
        /// an operation list page.
        /// </summary>
        private const string PreviousOperationListStatusSessionName = "PreviousOperationListStatus";
        /// <summary>
        /// Default cookie name ASP.NET uses to carry the session state id.
        /// </summary>
        private const string SessionIdCookieName = "ASP.NET_SessionId";

        /// <summary>
        /// Maps a VaryByCustom key to the function that builds its vary string; keys not in it go
        /// to the base implementation.
        /// </summary>
        private readonly IDictionary<string, Func<HttpContext, string>> _VaryByCustomStringDictionary;

        private readonly IEventServiceClient _EventServiceClient;
        /// <summary>
        /// Null until the first request outside /Error loads it; later requests on this instance
        /// reuse it.
        /// </summary>
        private IAuthorizationStructure _AuthorizationStructure;

        /// <summary>
        /// ASP.NET can create several HttpApplication instances, and each one runs this
        /// constructor, so each gets its own client, dictionary and event handlers.
        /// </summary>
        public MvcApplication()
        {
            _EventServiceClient = EventServiceClientInstance.Create();
            _VaryByCustomStringDictionary = new Dictionary<string, Func<HttpContext, string>>
                                                {
                                                    {
                                                        "OperationList",
                                                        OperationListCustomCacheVaryString
                                                    },
                                                    {
                                                        "OperationLists",
                                                        OperationListsCustomCacheVaryString
                                                    }
                                                };

            BeginRequest += OnBeginRequest;
            PostAuthenticateRequest += OnPostAuthentication;
            EndRequest += OnEndRequest;
        }

        public static void RegisterGlobalFilters(GlobalFilterCollection filters)
        {
            // HandleErrorAttribute renders the error view for unhandled action exceptions when
            // custom errors are enabled.
            filters.Add(new HandleErrorAttribute());
        }

        public static void RegisterRoutes(RouteCollection routes)
        {
            // Requests for .axd handler resources bypass MVC routing.
            routes.IgnoreRoute("{resource}.axd/{*pathInfo}");

            // No defaults, so all five segments must be present, e.g. "Reports/Day/2000/1/31".
            routes.MapRoute("Date", "{controller}/{action}/{year}/{month}/{day}");

            // Defaults and constraints both pin controller Agents and action Create, so only
            // "Agents/Create/{agentType}" matches; "/Agents/Create/Sync" gives agentType "Sync".
            routes.MapRoute("Agents", "{controller}/{action}/{agentType}", new { controller = "Agents", action = "Create" }, new { controller = "Agents", action = "Create" });

            routes.MapRoute("Default", // Route name
                            "{controller}/{action}/{id}", // URL with parameters
                            new { controller = "Home", action = "Index", id = UrlParameter.Optional } // Parameter defaults
                );

            routes.MapRoute("Unauthorized", "{controller}/{action}", new { controller = "Error", action = "Unauthorized" });
        }

        protected void Application_Start()
        {
            // Area routes are registered before the routes below, so they are tried first.
            AreaRegistration.RegisterAllAreas();

            RegisterGlobalFilters(GlobalFilters.Filters);
            RegisterRoutes(RouteTable.Routes);
        }

        /// <summary>
        /// Called by output caching with the VaryByCustom value of a cached action; unknown keys
        /// such as "browser" fall back to the base handling.
        /// </summary>
        public override string GetVaryByCustomString(HttpContext context, string custom)
        {
            Func<HttpContext, string> getVaryByCustomStringDelegate;

            if (_VaryByCustomStringDictionary.TryGetValue(custom, out getVaryByCustomStringDelegate))
            {
                return getVaryByCustomStringDelegate(context);
            }

            return base.GetVaryByCustomString(context, custom);
        }


        /// <summary>
        /// Builds the vary string for a single operation list page from the list's status change
        /// id, so the cached page changes when the list's status changes. It starts from a random
        /// Guid, so when no status is found the request gets a key no other request shares and is
        /// not served from cache. The change id is also remembered per session in a cookie. A later
        /// request without a list id reuses that stored id. For example, session "abc" viewing a
        /// list with change id X stores abc=X, and a request without an id then returns X.
        /// </summary>
        private string OperationListCustomCacheVaryString(HttpContext context)
        {
            Guid operationListStatusChangeId = Guid.NewGuid();

            // The list id is looked for in the route value "id", then the route value
            // "operationListId", then the request collections.
            object operationListIdObj = context.Request.RequestContext.RouteData.Values["id"] ??
                                        context.Request.RequestContext.RouteData.Values["operationListId"] ??
                                        context.Request["operationListId"];

            HttpCookie sessionCookie = context.Request.Cookies[SessionIdCookieName];
            // Without a session cookie, a random id is used, so nothing stored under it can be
            // found on later requests.
            string sessionUniqueId = sessionCookie != null
                                         ? sessionCookie.Value
                                         : Guid.NewGuid().ToString();

            HttpCookie prevOperationListStatusSessionStateItem = context.Request.Cookies[PreviousOperationListStatusSessionName];

            if (operationListIdObj != null)
            {
                IEventClientStatus status = _EventServiceClient.GetStatus();
                // The id has to be in Guid form; any other value makes the Guid constructor throw.
                var operationListIdGuid = new Guid(Convert.ToString(operationListIdObj));
                IOperationListStatus operationListStatus;
                if (status.OperationListStatuses.TryGetValue(operationListIdGuid, out operationListStatus))
                {
                    operationListStatusChangeId = operationListStatus.ChangeId;
                    if (prevOperationListStatusSessionStateItem != null)
                    {
                        // Request cookies arrive without an expiry, so it is set again here;
                        // otherwise the response would send a session-only cookie. Each matching
                        // request pushes the expiry one day out.
                        prevOperationListStatusSessionStateItem.Expires = DateTime.Now.AddDays(1);
                    }
                    else
                    {
                        prevOperationListStatusSessionStateItem = new HttpCookie(PreviousOperationListStatusSessionName)
                                                                      {
                                                                          Expires
                                                                              =
                                                                              DateTime
                                                                              .Now
                                                                              .
                                                                              AddDays
                                                                              (
                                                                                  1)
                                                                      };
                    }

                    // Removed first because NameValueCollection.Add appends to an existing key,
                    // which would join old and new ids with a comma.
                    prevOperationListStatusSessionStateItem.Values.Remove(sessionUniqueId);
                    prevOperationListStatusSessionStateItem.Values.Add(sessionUniqueId,
                                                                       operationListStatusChangeId.ToString());
                    // Written through HttpContext.Current rather than the context parameter.
                    HttpContext.Current.Response.Cookies.Set(
                        prevOperationListStatusSessionStateItem);
                }
            }

            else if (prevOperationListStatusSessionStateItem != null)
            {
                // Looks up the change id this session last stored; without one, the random
                // starting value stays.
                string sessionUniqueIdSessionStateItem = prevOperationListStatusSessionStateItem.Values[sessionUniqueId];
                if (sessionUniqueIdSessionStateItem != null)
                {
                    var previousOperationListStatusChangeIdGuid = new Guid(sessionUniqueIdSessionStateItem);
                    operationListStatusChangeId = new Guid(
                        Convert.ToString(previousOperationListStatusChangeIdGuid));
                }
            }

            return operationListStatusChangeId.ToString();
        }

        /// <summary>
        /// Builds the vary string for the operation lists page. It returns the engine-wide change
        /// id, so all requests share one cache entry until the engine status changes. Server
        /// cacheability keeps the cached copy on the server only, not in browsers or proxies.
        /// </summary>
        private string OperationListsCustomCacheVaryString(HttpContext context)
        {
            context.Response.Cache.SetCacheability(HttpCacheability.Server);
            
            IEventClientStatus status = _EventServiceClient.GetStatus();

            return status.OperationEngineStatus.ChangeId.ToString();
        }

        private void OnBeginRequest(object sender, EventArgs e)
        {
            // Paths under /Error are skipped, so the ServiceUnavailable page can load while the
            // service is down without redirecting to itself. The match is case-sensitive.
            if (!Request.Path.StartsWith("/Error"))
            {
                if (_AuthorizationStructure == null)
                {
                    // A separate client is created for this load instead of using
                    // _EventServiceClient.
                    IEventServiceClient wcfClient = EventServiceClientInstance.Create();

                    XElement authorizationStructure = null;
                    XElement authorizationDetails = null;

                    try
                    {
                        authorizationStructure = wcfClient.GetAuthorizationStructure();
                        authorizationDetails = wcfClient.GetAuthorizationRoles();
                    }
                    catch (Exception)
                    {
                        // Response.Redirect ends the request by throwing ThreadAbortException, so
                        // the lines below do not run. The structure stays null and the next
                        // request tries again.
                        Response.Redirect("~/Error/ServiceUnavailable");
                    }

                    // Reached only after both calls succeed, so a half-loaded structure is never
                    // kept.
                    _AuthorizationStructure = new AuthorizationStructure();

                    _AuthorizationStructure.LoadStructureFromXml(authorizationStructure);
                    _AuthorizationStructure.LoadAuthorizationFromXml(authorizationDetails);
                }
            }
        }

        private void OnPostAuthentication(object sender, EventArgs e)
        {
            // Runs after authentication has set the user. If the structure has not been loaded,
            // for example on /Error requests, the user stays unwrapped.
            IPrincipal principal = HttpContext.Current.User;

            if ((principal != null) && (_AuthorizationStructure != null))
            {
                var elmerioPrincipal = new ElmerioPrincipal(principal, _AuthorizationStructure);

                HttpContext.Current.User = elmerioPrincipal;
                // Keeps Thread.CurrentPrincipal in step with the request user, so role checks
                // through either one see the same wrapped principal.
                Thread.CurrentPrincipal = HttpContext.Current.User;
            }
        }

        private void OnEndRequest(object sender, EventArgs e)
        {}
    }
}

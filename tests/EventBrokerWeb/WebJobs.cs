/*
 * Runs the web UI's jobs inside the web domain and returns plain results to the test domain. Each
 * public method wraps a new controller in a fake context through With, calls an action directly,
 * casts the ActionResult to the kind it expects, and reads the effect back through the service
 * client. Guard turns any failure into an InvalidOperationException carrying the full exception
 * text. SubmitLicence and HomeWithoutService catch exceptions themselves and return the type name
 * instead. Actions run as SiteUser, who holds every role, unless UserIn narrows the roles for a
 * post.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Security.Principal;
using System.Web.Mvc;
using Elmerio.EventBroker.Web;
using Elmerio.Product.EventBroker;

namespace Security.Tests.EventBrokerWeb
{
    /// <summary>
    /// Runs the web UI's jobs inside a <see cref="WebDomain"/>: each through the controller, each
    /// result read back through the product's client against the endpoint.
    /// </summary>
    public sealed class WebJobs : MarshalByRefObject
    {
        /// <summary>
        /// Every access calls Create; no client is kept here between reads.
        /// </summary>
        private static IEventServiceClient Client
        {
            get { return EventServiceClientInstance.Create(); }
        }

        /// <summary>
        /// The site's user: in every role of the service, as the endpoint grants them to the anonymous caller.
        /// </summary>
        private static readonly IPrincipal SiteUser = new GenericPrincipal(new GenericIdentity("user"), typeof(EventServiceSecurityRoles).GetFields().Select(field => (string)field.GetValue(null)).ToArray());

        private static T With<T>(T controller, NameValueCollection values = null, IPrincipal user = null) where T : Controller
        {
            // A null user falls back to SiteUser; UserIn returns null for an empty role list for
            // exactly this reason.
            FakeHttpContext.Attach(controller, values, user ?? SiteUser);
            return controller;
        }

        /// <summary>
        /// A user in <paramref name="roles"/> only; none given, the site's user.
        /// </summary>
        private static IPrincipal UserIn(string[] roles)
        {
            // For example, PostOperation called with no roles acts as the site user, who holds
            // every role.
            return roles.Length == 0 ? null : new GenericPrincipal(new GenericIdentity("user"), roles);
        }

        private static NameValueCollection Form(params string[] pairs)
        {
            var form = new NameValueCollection();
            // The pairs alternate key and value: Form("a","1","b","2") gives a=1 and b=2. An odd
            // count throws when the last key has no value. A repeated key is appended, so the
            // indexer returns both values joined by a comma.
            for (int i = 0; i < pairs.Length; i += 2)
            {
                form.Add(pairs[i], pairs[i + 1]);
            }
            return form;
        }

        /// <summary>
        /// Hands failures back to the test domain as text: service faults do not cross domains.
        /// </summary>
        private static T Guard<T>(Func<T> job)
        {
            try
            {
                // Only the text reaches the test domain, since the exception from the service
                // cannot be passed across the domain boundary.
                return job();
            }
            catch (Exception exception)
            {
                // ToString includes the stack trace and any inner exceptions, so the whole cause
                // shows up in the test's failure.
                throw new InvalidOperationException(exception.ToString());
            }
        }

        private static string Message(Controller controller)
        {
            // Controllers leave their user-facing text in TempData under "message";
            // Convert.ToString turns a missing value into an empty string.
            return Convert.ToString(controller.TempData["message"]);
        }

        public string DisableThenEnableScheduler()
        {
            return Guard(() =>
            {
                var home = With(new HomeController());
                home.DisableScheduler();
                // The state as the web sees it, taken from the scheduler partial view's model.
                var stopped = (EngineState)((PartialViewResult)home.Scheduler()).Model;
                var stoppedOnService = Client.GetStatus().OperationEngineStatus.State;
                home.EnableScheduler();
                var started = Client.GetStatus().OperationEngineStatus.State;
                // Joining the enum values gives their names, e.g. "Stopped,Stopped,Started".
                return string.Join(",", stopped, stoppedOnService, started);
            });
        }

        public string[] DashboardAlerts()
        {
            return Guard(() =>
            {
                var model = (HomeModel)((ViewResult)With(new HomeController()).Index()).Model;
                return model.Alerts.Select(alert => alert.Name).ToArray();
            });
        }

        public string[] ServiceAlerts()
        {
            return Guard(() => Client.GetCurrentAlerts().Select(alert => alert.Name).ToArray());
        }

        public string NewOperationFormPlugIn(Guid operationListId, string plugInName)
        {
            return Guard(() =>
            {
                var operation = With(new OperationController());
                // An unknown plug-in does not return a view, so the result is checked with "as",
                // and the controller's message is returned instead.
                var result = operation.CreateOperation(plugInName, operationListId, Guid.Empty, OperationTreeItemType.Root) as ViewResult;
                return result == null ? Message(operation) : result.ViewName + ":" + ((PlugInConfigurationInformationViewBase)result.Model).PlugInName;
            });
        }

        public Guid CreateOperationList(string name)
        {
            return Guard(() =>
            {
                var operation = With(new OperationController());
                // A successful create redirects with the new list's id in the route values; any
                // other result fails the cast, and Guard reports it.
                var result = (RedirectToRouteResult)operation.Create(new OperationListViewInformation { Name = name, Comment = "made by the web UI", QueueMissed = true });
                return (Guid)result.RouteValues["id"];
            });
        }

        public string OperationListName(Guid id)
        {
            return Guard(() =>
            {
                return Client.GetOperationList(id).Name;
            });
        }

        public bool OperationListExists(string name)
        {
            return Guard(() =>
            {
                return Client.GetAllOperationLists().Any(list => list.Name == name);
            });
        }

        public string CreateOperationListWithoutName()
        {
            return Guard(() =>
            {
                var operation = With(new OperationController());
                // The error is added before the call, so the action sees the model as invalid just
                // as it would if binding the Name had failed.
                operation.ModelState.AddModelError("Name", "required");
                var result = (ViewResult)operation.Create(new OperationListViewInformation { Comment = "no name" });
                return result.Model == null ? "no model" : ((OperationListViewInformation)result.Model).Comment;
            });
        }

        public void EditOperationList(Guid id, string name)
        {
            Guard(() =>
            {
                With(new OperationController()).Edit(new OperationListEditViewInformation { Id = id, Name = name, Comment = "edited" });
                // Returns 0 only so that a job with no result can still go through Guard.
                return 0;
            });
        }

        public void CopyOperationList(Guid id, string name)
        {
            Guard(() =>
            {
                With(new OperationController()).CopyOperationList(new CopyOperationListViewInformation { OperationListToCopyId = id.ToString(), NewOperationListName = name });
                return 0;
            });
        }

        public string DisableThenEnableOperationList(Guid id)
        {
            return Guard(() =>
            {
                var operation = With(new OperationController());
                operation.DisableOperationList(id);
                // The variable named disabled holds the list's Enabled flag read after disabling,
                // so False is expected.
                bool disabled = Client.GetOperationList(id).Enabled;
                operation.EnableOperationList(id);
                return disabled + "," + Client.GetOperationList(id).Enabled;
            });
        }

        public void DeleteOperationLists(Guid[] ids)
        {
            Guard(() =>
            {
                // Deletion is chosen by passing the delete command's resource text as the command
                // name.
                With(new OperationController()).ModifyOperationLists(ids, OperationControllerResources.OperationDeleteName);
                return 0;
            });
        }

        public string RunOperationList(Guid id)
        {
            return Guard(() =>
            {
                var operation = With(new OperationController());
                operation.Execute(id);
                return Message(operation);
            });
        }

        public Guid AddOperation(Guid operationListId, string plugInName, Guid parentOperationId, string treeItemType)
        {
            return Guard(() =>
            {
                // The id is chosen here and posted in the form, so the caller gets it without
                // reading the tree back.
                var operationId = Guid.NewGuid();
                // These values feed model binding through the value provider; the Retries value of
                // 1 is what the role test expects before its edit.
                var operation = With(new OperationController(), Form(
                    "PlugInName", plugInName,
                    "OperationListId", operationListId.ToString(),
                    "OperationId", operationId.ToString(),
                    "ParentOperationId", parentOperationId.ToString(),
                    "OperationTreeItemType", treeItemType,
                    "EditMode", "false",
                    "Retries", "1",
                    "RetryWait", "00:00:05",
                    "SuccessAction", "RunNext",
                    "FailureAction", "Stop"));
                // The argument carries only the plug-in name and the list id; the other settings
                // are in the posted form.
                var result = operation.CreateOperation(new PlugInConfigurationInformationViewBase { PlugInName = plugInName, OperationListId = operationListId });
                // Any result other than a redirect, or any message left behind, counts as failure;
                // the model state errors are added to the text.
                if (!(result is RedirectToRouteResult) || !string.IsNullOrEmpty(Message(operation)))
                {
                    throw new InvalidOperationException("Operation not added: " + Message(operation) + " " + string.Join("; ", operation.ModelState.Values.SelectMany(v => v.Errors).Select(e => e.ErrorMessage + e.Exception)));
                }
                return operationId;
            });
        }

        /// <summary>
        /// Posts an AD commit operation at the root of the list as a user in <paramref name="roles"/>; gives the action
        /// it was sent on to and the retries of the list's operations.
        /// </summary>
        public string PostOperation(Guid operationListId, Guid operationId, bool editMode, int retries, params string[] roles)
        {
            return Guard(() =>
            {
                var operation = With(new OperationController(), Form(
                    "PlugInName", "Elmerio.EventBroker.PlugIn.ADCommit", "OperationListId", operationListId.ToString(), "OperationId", operationId.ToString(),
                    "ParentOperationId", Guid.Empty.ToString(), "OperationTreeItemType", "Root", "EditMode", editMode.ToString(),
                    "Retries", retries.ToString(), "RetryWait", "00:00:05", "SuccessAction", "RunNext", "FailureAction", "Stop"), UserIn(roles));
                // Every role case is expected to redirect, either to Unauthorized or to
                // OperationList.
                var result = (RedirectToRouteResult)operation.CreateOperation(new PlugInConfigurationInformationViewBase { PlugInName = "Elmerio.EventBroker.PlugIn.ADCommit", OperationListId = operationListId, EditMode = editMode });
                var operations = Client.GetOperationList(operationListId).Operations;
                // Flatten walks the tree, and each operation's Retries is joined in that order; a
                // null or empty tree leaves nothing after the colon, as in "Unauthorized:".
                return result.RouteValues["action"] + ":" + string.Join(",", operations == null || !operations.HasValue ? new int[0] : operations.Flatten().Select(op => op.Retries));
            });
        }

        public Guid[] OperationIds(Guid operationListId)
        {
            return Guard(() =>
            {
                var operations = Client.GetOperationList(operationListId).Operations;
                // Uses the same order as PostOperation, which the tree test relies on after each
                // move.
                return operations == null || !operations.HasValue ? new Guid[0] : operations.Flatten().Select(op => op.OperationId).ToArray();
            });
        }

        public string EditOperationView(Guid operationListId, Guid operationId)
        {
            return Guard(() =>
            {
                var result = (ViewResult)With(new OperationController()).EditOperation(operationListId, operationId);
                return result.ViewName + ":" + ((PlugInConfigurationInformationViewBase)result.Model).EditMode;
            });
        }

        public void MoveOperationNext(Guid operationListId, Guid operationId)
        {
            Guard(() =>
            {
                With(new OperationController()).MoveOperationNext(operationListId, operationId);
                return 0;
            });
        }

        public void DeleteOperation(Guid operationListId, Guid operationId)
        {
            Guard(() =>
            {
                With(new OperationController()).DeleteOperation(operationListId, operationId);
                return 0;
            });
        }

        public string ChoosePlugInView(Guid operationListId)
        {
            return Guard(() =>
            {
                // The chooser's model maps plug-ins to view names.
                var result = (ViewResult)With(new OperationController()).CreatePlugInOperationByRouteValues(Guid.Empty, operationListId, OperationTreeItemType.Root, OperationType.Operation);
                // The names are sorted so the text does not depend on the dictionary's order.
                return string.Join(",", ((PlugInOperationDetails)result.Model).PlugInViewNamesDictionary.Values.OrderBy(v => v));
            });
        }

        public void CreateSchedule(Guid operationListId)
        {
            Guard(() =>
            {
                var schedule = new CreateScheduleViewInformation { OperationListId = operationListId, BaseOccurenceType = BaseOccurenceOptions.RecurringTimeSpan };
                // A one-hour recurring span.
                schedule.RecurringTimeSpanViewInformation.RecurringTimeSpan = "01:00:00";
                var result = With(new OperationController()).CreateSchedule(schedule);
                // Any result other than a redirect, such as the form returned because of errors,
                // is reported as a failure.
                if (!(result is RedirectToRouteResult))
                {
                    throw new InvalidOperationException("Schedule not created");
                }
                return 0;
            });
        }

        public Guid[] TimingIds(Guid operationListId)
        {
            return Guard(() =>
            {
                // The schedule's timings are keyed by timing id.
                return Client.GetOperationList(operationListId).Schedule.Timings.Keys.ToArray();
            });
        }

        public void DeleteSchedule(Guid operationListId, Guid timingId)
        {
            Guard(() =>
            {
                With(new OperationController()).DeleteSchedule(new DeleteScheduleViewInformation { OperationListId = operationListId, TimingId = timingId });
                return 0;
            });
        }

        public string CreateAgent(string agentType, string[] fields, params string[] roles)
        {
            return Guard(() =>
            {
                var form = Form(fields);
                var agents = With(new AgentsController(), form, UserIn(roles));
                // Only the exact text "true" makes the post an edit; any other value, "True"
                // included, creates a new agent.
                var result = agents.Create(new AgentViewInformationBase { PlugInName = agentType, EditMode = form["EditMode"] == "true" });
                // A redirect with no controller value counts as "saved"; a redirect elsewhere
                // gives its action name, such as "Unauthorized"; a returned form gives the message
                // plus any model errors, which is empty when both are empty.
                return result is RedirectToRouteResult
                           ? ((RedirectToRouteResult)result).RouteValues["controller"] == null ? "saved" : (string)((RedirectToRouteResult)result).RouteValues["action"]
                           : Message(agents) + string.Join("; ", agents.ModelState.Values.SelectMany(v => v.Errors).Select(e => e.ErrorMessage));
            });
        }

        public string CreateOperationInUnknownList()
        {
            return Guard(() =>
            {
                var operation = With(new OperationController());
                // A fresh Guid names a list that is not on the service.
                var result = (RedirectToRouteResult)operation.CreateOperation(new PlugInConfigurationInformationViewBase { PlugInName = "Elmerio.EventBroker.PlugIn.ADCommit", OperationListId = Guid.NewGuid() });
                return result.RouteValues["action"] + ":" + Message(operation);
            });
        }

        public string[] AgentNames(string agentType)
        {
            return Guard(() =>
            {
                return Client.GetAgents(agentType).Select(agent => agent.Name).ToArray();
            });
        }

        public void DeleteAgents(string agentType)
        {
            Guard(() =>
            {
                // Deletes every agent of the type now on the service.
                With(new AgentsController()).Delete(Client.GetAgents(agentType).Select(agent => agent.Id).ToArray());
                return 0;
            });
        }

        public int SaveLoggingDays(int days)
        {
            return Guard(() =>
            {
                var logging = With(new LoggingController());
                // The settings are read first, so the post carries the service's other current
                // values and only the days change.
                var settings = (LoggingEngineConfigurationViewInformation)((ViewResult)logging.Settings()).Model;
                settings.DaysKeepBuiltinLogs = days;
                logging.Settings(settings);
                // Read back from the service, not from the controller's result.
                return Client.GetLoggingEngineConfiguration().DaysKeepBuiltinLogs;
            });
        }

        /// <summary>
        /// Posts the settings form as MVC does, through the action's filters, as a user in <paramref name="roles"/>; gives
        /// the action it was sent on to and the days kept after it.
        /// </summary>
        public string SaveLoggingDaysAs(int days, params string[] roles)
        {
            return Guard(() =>
            {
                // The form carries the days and the current file prefix, because this post goes
                // through model binding rather than a prepared model.
                var logging = With(new LoggingController(), Form("DaysKeepBuiltinLogs", days.ToString(), "BuiltinLogsFilePrefix", Client.GetLoggingEngineConfiguration().BuiltinLogsFilePrefix), UserIn(roles));
                // Turned off so that invoking the action does not run request validation against
                // the fake request.
                logging.ValidateRequest = false;
                var invoker = new ResultInvoker();
                // InvokeAction picks Settings by name and by the POST method the fake request
                // reports, runs its authorization filters, then binds the parameters from the
                // form.
                invoker.InvokeAction(logging.ControllerContext, "Settings");
                // Both outcomes redirect: to Unauthorized when refused, and to Index when saved.
                return ((RedirectToRouteResult)invoker.Result).RouteValues["action"] + ":" + Client.GetLoggingEngineConfiguration().DaysKeepBuiltinLogs;
            });
        }

        public string LogPage()
        {
            return Guard(() =>
            {
                DateTime[] dates = new DateTime[0];
                // Polls up to 50 times, 200 ms apart (about 10 seconds), until the log index lists
                // at least one day.
                for (int attempt = 0; attempt < 50 && dates.Length == 0; attempt++)
                {
                    dates = ((IEnumerable<DateTime>)((ViewResult)With(new LoggingController()).Index()).Model).ToArray();
                    if (dates.Length == 0)
                    {
                        System.Threading.Thread.Sleep(200);
                    }
                }
                // If no day appears, indexing the empty array throws, and Guard reports it.
                var day = dates[0];
                // DataTables paging values: the first 5 entries, no search, and echo 3, which the
                // test finds in the JSON that LogData returns.
                return With(new LoggingController(), Form("sEcho", "3", "iDisplayStart", "0", "iDisplayLength", "5", "sSearch", ""))
                    .LogData(day.Year, day.Month, day.Day);
            });
        }

        public string LicenceStatus()
        {
            return Guard(() =>
            {
                // The Status of the licence summary, given by its enum name.
                return ((EventBrokerLicenseSummary)((ViewResult)With(new AboutController()).Index()).Model).Status.ToString();
            });
        }

        public string SubmitLicence(byte[] content)
        {
            // Not guarded: the exception's type name is returned as text, so the test can check
            // the "refused" prefix.
            var about = With(new AboutController());
            try
            {
                about.SubmitNewLicense(new FakePostedFile(content));
                // After an accepted upload, the service's own licence status is appended.
                return "accepted:" + Client.GetLicenseSummary().Status;
            }
            catch (Exception exception)
            {
                return "refused:" + exception.GetType().Name;
            }
        }

        public string HomeWithoutService()
        {
            try
            {
                // Called directly, so the controller's filters, HandleError included, do not run,
                // and the exception reaches this catch.
                With(new HomeController()).Index();
                return "no exception";
            }
            catch (Exception exception)
            {
                // The full type name is returned, so the type survives the trip back to the test
                // domain as text.
                return exception.GetType().FullName;
            }
        }

        /// <summary>Invokes an action as MVC does and keeps its result rather than executing it.</summary>
        private sealed class ResultInvoker : ControllerActionInvoker
        {
            public ActionResult Result { get; private set; }

            /// <summary>
            /// Stores the result instead of executing it, so no view engine or response writing is
            /// needed.
            /// </summary>
            protected override void InvokeActionResult(ControllerContext controllerContext, ActionResult actionResult)
            {
                Result = actionResult;
            }
        }

        private sealed class FakePostedFile : System.Web.HttpPostedFileBase
        {
            private readonly byte[] _Content;

            public FakePostedFile(byte[] content)
            {
                _Content = content;
            }

            public override int ContentLength { get { return _Content.Length; } }

            /// <summary>
            /// Each read returns a new stream at position 0 over the same bytes.
            /// </summary>
            public override System.IO.Stream InputStream { get { return new System.IO.MemoryStream(_Content); } }
        }
    }
}

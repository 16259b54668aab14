/*
 * Lets users list, create, edit, delete, refresh and auto-configure event broker agents of five
 * plug-in types, calling EventServiceClient for each change. Three dictionaries keyed by plug-in
 * name send each request to a per-type handler. A GET Create builds an empty form model with a
 * fresh Id. A GET Edit loads the stored agent and turns it into a form model through a factory,
 * with EditMode set. A POST Create binds the form to the type's model, validates it, converts it
 * through an adapter and then adds or updates the agent. Missing types, unknown types and service
 * errors are reported through TempData, followed by a redirect to the index.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;
using Elmerio.Product.EventBroker;

namespace Elmerio.EventBroker.Web
{
    /// <summary>
    /// The read role is required at class level for every action, and individual actions carry
    /// their own role attributes as well.
    /// </summary>
    [EventBrokerAuthorize(Roles = "Elmerio.Event.Agents.Read")]
    public class AgentsController : EventBrokerController
    {
        /// <summary>
        /// Each view name serves both create and edit for one plug-in type, and the same view is
        /// shown again when a POST fails validation or the service call.
        /// </summary>
        private const string ADAgentView = "CreateADAgent";
        private const string FIMAgentView = "CreateFIMAgent";
        private const string SQLServerAgentView = "CreateSQLServerAgent";
        private const string IdentityBrokerAgentView = "CreateIdBAgent";
        private const string LDAPDirectoryAgentView = "CreateOpenLDAPAgent";

        /// <summary>
        /// Adapters turn a form model into an AgentInformation through Transform, used when saving.
        /// Factories go the other way through CreateComponent, used when opening an agent for
        /// editing. One of each exists per plug-in type, created with every controller instance.
        /// </summary>
        private readonly ADAgentViewInformationAdapter _ADAgentViewInformationAdapter = new ADAgentViewInformationAdapter();
        private readonly ADAgentViewInformationFactory _ADAgentViewInformationFactory = new ADAgentViewInformationFactory();
        private readonly FIMAgentViewInformationAdapter _FIMAgentViewInformationAdapter = new FIMAgentViewInformationAdapter();
        private readonly FIMAgentViewInformationFactory _FIMAgentViewInformationFactory = new FIMAgentViewInformationFactory();
        private readonly IdentityBrokerAgentViewInformationAdapter _IdentityBrokerAgentViewInformationAdapter = new IdentityBrokerAgentViewInformationAdapter();
        private readonly IdentityBrokerAgentViewInformationFactory _IdentityBrokerAgentViewInformationFactory = new IdentityBrokerAgentViewInformationFactory();
        private readonly LDAPDirectoryAgentViewInformationAdapter _LDAPDirectoryAgentViewInformationAdapter = new LDAPDirectoryAgentViewInformationAdapter();
        private readonly LDAPDirectoryAgentViewInformationFactory _LDAPDirectoryAgentViewInformationFactory = new LDAPDirectoryAgentViewInformationFactory();
        private readonly SQLServerAgentViewInformationAdapter _SQLServerAgentViewInformationAdapter = new SQLServerAgentViewInformationAdapter();
        private readonly SQLServerAgentViewInformationFactory _SQLServerAgentViewInformationFactory = new SQLServerAgentViewInformationFactory();
        /// <summary>
        /// All three routing tables use the same five plug-in name keys. A new agent type needs an
        /// entry in each table; otherwise that type reaches the unknown-type message in whichever
        /// action lacks it.
        /// </summary>
        private readonly IDictionary<string, Func<ActionResult>> _CreateAgentViewDictionary;
        private readonly IDictionary<string, Func<AgentInformation, ActionResult>> _EditAgentViewDictionary;
        private readonly IDictionary<string, Func<ActionResult>> _CreateOrEditAgentResultDictionary;

        public AgentsController()
        {
            // Maps the agentType query value to the builder for that type's empty creation form.
            _CreateAgentViewDictionary = new Dictionary<string, Func<ActionResult>>
                {
                    {"Elmerio.EventBroker.Agent.FIM", CreateFIMAgentView },
                    {"Elmerio.EventBroker.Agent.AD", CreateADAgentView},
                    {"Elmerio.EventBroker.Agent.SQLServer", CreateSQLServerAgentView},
                    {"Elmerio.EventBroker.Agent.IdentityBroker", CreateIdentityBrokerAgentView},
                    {"Elmerio.EventBroker.Agent.OpenLDAP", CreateLDAPDirectoryAgentView}
                };

            // Maps a stored agent's PlugInName to the handler that builds its edit form from the
            // existing AgentInformation.
            _EditAgentViewDictionary = new Dictionary<string, Func<AgentInformation, ActionResult>>
                {
                    {"Elmerio.EventBroker.Agent.FIM", EditFIMAgentView},
                    {"Elmerio.EventBroker.Agent.AD", EditADAgentView},
                    {"Elmerio.EventBroker.Agent.SQLServer", EditSQLServerAgentView},
                    {"Elmerio.EventBroker.Agent.IdentityBroker", EditIdentityBrokerAgentView},
                    {"Elmerio.EventBroker.Agent.OpenLDAP", EditLDAPDirectoryAgentView}
                };

            // Maps a posted PlugInName to the handler that binds, validates and saves that type's
            // form. The same handler serves both creation and editing.
            _CreateOrEditAgentResultDictionary = new Dictionary<string, Func<ActionResult>>
                {
                    {"Elmerio.EventBroker.Agent.FIM", CreateOrEditFIMAgentResult},
                    {"Elmerio.EventBroker.Agent.AD", CreateOrEditADAgentResult},
                    {"Elmerio.EventBroker.Agent.SQLServer", CreateOrEditSQLServerAgentResult},
                    {"Elmerio.EventBroker.Agent.IdentityBroker", CreateOrEditIdentityBrokerAgentResult},
                    {"Elmerio.EventBroker.Agent.OpenLDAP", CreateOrEditLDAPDirectoryAgentResult}
                };
        }

        [EventBrokerAuthorize(Roles = "Elmerio.Event.Agents.Read")]
        [HttpGet]
        public ActionResult Index()
        {
            // The full agent list from the service goes straight to the default Index view as its
            // model.
            var agents = EventServiceClient.GetAgents();
            return View(agents);
        }

        [EventBrokerAuthorize(Roles = "Elmerio.Event.Agents.Create")]
        [HttpGet]
        public ActionResult Create(string agentType)
        {
            ActionResult actionResult;

            // The whitespace test comes first, because Dictionary.ContainsKey throws
            // ArgumentNullException on a null key. Missing and unknown types therefore both end in
            // the redirect below.
            if (!string.IsNullOrWhiteSpace(agentType)
                && _CreateAgentViewDictionary.ContainsKey(agentType))
            {
                actionResult = _CreateAgentViewDictionary[agentType]();
            }
            else
            {
                // TempData keeps the message across the redirect, so the Index page can show it on
                // the next request.
                TempData[TempDataMessageName] = AgentsControllerResources.AgentCreateIdUnknownMessage;
                actionResult = RedirectToAction(IndexView);
            }

            return actionResult;
        }


        /// <summary>
        /// Both creation and edit forms post here. Binding to the base type only exposes PlugInName
        /// and EditMode; the chosen handler binds the request again into the concrete type.
        /// </summary>
        [HttpPost]
        [EventBrokerAuthorize(Roles = "Elmerio.Event.Agents.Create")]
        public ActionResult Create(AgentViewInformationBase agent)
        {
            ActionResult actionResult;

            // An edit goes through this Create endpoint, which only demands the create role, so
            // the edit role is checked here and a missing role sends the user to the Error
            // controller's Unauthorized action.
            if (agent.EditMode && !User.IsInRole("Elmerio.Event.Agents.Edit"))
                return RedirectToAction("Unauthorized", "Error");

            if (!string.IsNullOrWhiteSpace(agent.PlugInName)
                && _CreateOrEditAgentResultDictionary.ContainsKey(agent.PlugInName))
            {
                // The handler takes no arguments and reads the posted values from the current
                // request itself.
                actionResult = _CreateOrEditAgentResultDictionary[agent.PlugInName]();
            }
            else
            {
                TempData[TempDataMessageName] = AgentsControllerResources.AgentCreateIdUnknownMessage;
                actionResult = RedirectToAction(IndexView);
            }

            return actionResult;
        }

        [HttpGet]
        [EventBrokerAuthorize(Roles = "Elmerio.Event.Agents.Edit")]
        public ActionResult Edit(Guid id)
        {
            AgentInformation agentInformation;

            try
            {
                // The agent is found by fetching every agent and scanning for a matching Id, and
                // FirstOrDefault yields null when none matches. A failing service call is shown as
                // its exception message on the index.
                agentInformation = EventServiceClient.GetAgents().FirstOrDefault(a => a.Id == id);
            }
            catch (Exception exception)
            {
                TempData[TempDataMessageName] = exception.Message;
                return RedirectToAction(IndexView);
            }
            
            if (agentInformation == null)
            {
                // The requested id is formatted into the not-found template.
                TempData[TempDataMessageName] = string.Format(AgentsControllerResources.AgentNonExistantTemplate, id);
                return RedirectToAction(IndexView);
            }

            ActionResult actionResult;

            if (_EditAgentViewDictionary.ContainsKey(agentInformation.PlugInName))
            {
                // The handler receives the loaded agent so that the form opens already filled with
                // its stored settings.
                actionResult = _EditAgentViewDictionary[agentInformation.PlugInName](agentInformation);
            }
            else
            {
                TempData[TempDataMessageName] = AgentsControllerResources.AgentCreateIdUnknownMessage;
                actionResult = RedirectToAction(IndexView);
            }

            return actionResult;
        }

        [HttpPost]
        [EventBrokerAuthorize(Roles = "Elmerio.Event.Agents.Delete")]
        public ActionResult Delete(IEnumerable<Guid> ids)
        {
            // Agents are removed one at a time. If a removal throws, the loop stops: earlier
            // removals stay done, later ids are not attempted, and only that exception's message
            // is shown. A null ids list also throws inside the try and ends in the same catch.
            try
            {
                foreach (var id in ids)
                    EventServiceClient.RemoveAgent(id);
            }
            catch (Exception exception)
            {
                TempData[TempDataMessageName] = exception.Message;
            }

            return RedirectToAction(IndexView);
        }

        [HttpPost]
        [EventBrokerAuthorize(Roles = "Elmerio.Event.Agents.Delete")]
        public ActionResult Modify(IEnumerable<Guid> ids, string submit)
        {
            // A null ids list gets its own message here, before any service call.
            if (ids == null)
            {
                TempData[TempDataMessageName] = AgentsControllerResources.AgentsNotProvided;
                return RedirectToAction(IndexView);
            }

            // The submit value is the label of the button that was pressed. Only the delete label
            // removes agents. Any other value, for example "Refresh", is formatted into the
            // invalid-operation template and nothing changes.
            if (submit == AgentsControllerResources.AgentDeleteName)
            {
                try
                {
                    foreach (var id in ids)
                        EventServiceClient.RemoveAgent(id);
                }
                catch (Exception exception)
                {
                    TempData[TempDataMessageName] = exception.Message;
                }
            }
            else
            {
                TempData[TempDataMessageName] = string.Format(AgentsControllerResources.ModifyOperationInvalidValueTemplate, submit);
            }

            return RedirectToAction(IndexView);
        }

        /// <summary>
        /// No verb attribute is present, so any HTTP verb reaches this action. The exception detail
        /// is discarded, and a generic FIM error message is shown instead.
        /// </summary>
        [EventBrokerAuthorize(Roles = "Elmerio.Event.Agents.Edit")]
        public ActionResult RefreshFIMAgent(Guid id)
        {
            try
            {
                EventServiceClient.RefreshAgent(id);
            }
            catch (Exception)
            {
                TempData[TempDataMessageName] = AgentsControllerResources.FIMAgentErrorMessage;
            }

            return RedirectToAction(IndexView);
        }

        /// <summary>
        /// This action requires the operations edit role rather than an agents role. Failures show
        /// the same generic FIM message as a refresh.
        /// </summary>
        [EventBrokerAuthorize(Roles = "Elmerio.Event.Operations.Edit")]
        public ActionResult AutoConfigureForFIMAgent(Guid id)
        {
            try
            {
                EventServiceClient.AutoConfigureForFIMAgent(id);
            }
            catch (Exception)
            {
                TempData[TempDataMessageName] = AgentsControllerResources.FIMAgentErrorMessage;
            }
            
            return RedirectToAction(IndexView);
        }


        /// <summary>
        /// Saves the converted agent: isEdit selects UpdateAgent over AddAgent, and success
        /// redirects to the index. On an exception the message goes into TempData and the caller's
        /// prebuilt form view is returned, so the user sees the message next to their own input.
        /// </summary>
        private ActionResult InternalCreateAgent(AgentInformation agentInformation, ActionResult failedViewResult, bool isEdit)
        {
            try
            {
                if (isEdit)
                    EventServiceClient.UpdateAgent(agentInformation);
                else
                    EventServiceClient.AddAgent(agentInformation);

                return RedirectToAction(IndexView);
            }
            catch (Exception exception)
            {
                TempData[TempDataMessageName] = exception.Message;
                return failedViewResult;
            }
        }

        private ViewResult CreateFIMAgentView()
        {
            // The Id is assigned when the empty form is built, so it travels with the form and is
            // posted back with the new agent's settings.
            return View(FIMAgentView, new FIMAgentViewInformation{Id = Guid.NewGuid()});
        }

        private ViewResult CreateADAgentView()
        {
            // New AD agents start with the Secure predefined selection.
            return View(ADAgentView, new ADAgentViewInformation
                {
                    Id = Guid.NewGuid(),
                    PredefinedSelection = StandardADAgentSelection.Secure
                });
        }

        private ViewResult CreateSQLServerAgentView()
        {
            // New SQL Server agents start with the standard view and Windows authentication
            // enabled.
            return View(SQLServerAgentView, new SQLServerAgentViewInformation
                {
                    Id = Guid.NewGuid(),
                    UseStandardView = true,
                    UseWindowsAuthentication = true
                });
        }

        private ViewResult CreateIdentityBrokerAgentView()
        {
            return View(IdentityBrokerAgentView, new IdentityBrokerAgentViewInformation
                {
                    Id = Guid.NewGuid()
                });
        }

        private ViewResult CreateLDAPDirectoryAgentView()
        {
            return View(LDAPDirectoryAgentView, new LDAPDirectoryAgentViewInformation
                {
                    Id = Guid.NewGuid()
                });
        }

        private ViewResult EditFIMAgentView(AgentInformation agentInformation)
        {
            // The factory fills the form model from the stored agent. Setting EditMode means the
            // later POST takes the update path and the edit-role check.
            var viewInformation = _FIMAgentViewInformationFactory.CreateComponent(agentInformation);
            viewInformation.EditMode = true;
            return View(FIMAgentView, viewInformation);
        }

        private ViewResult EditADAgentView(AgentInformation agentInformation)
        {
            var viewInformation = _ADAgentViewInformationFactory.CreateComponent(agentInformation);
            viewInformation.EditMode = true;
            return View(ADAgentView, viewInformation);
        }

        private ViewResult EditSQLServerAgentView(AgentInformation agentInformation)
        {
            var viewInformation = _SQLServerAgentViewInformationFactory.CreateComponent(agentInformation);
            viewInformation.EditMode = true;
            return View(SQLServerAgentView, viewInformation);
        }
        
        private ViewResult EditIdentityBrokerAgentView(AgentInformation agentInformation)
        {
            var viewInformation = _IdentityBrokerAgentViewInformationFactory.CreateComponent(agentInformation);
            viewInformation.EditMode = true;
            return View(IdentityBrokerAgentView, viewInformation);
        }

        private ViewResult EditLDAPDirectoryAgentView(AgentInformation agentInformation)
        {
            var viewInformation = _LDAPDirectoryAgentViewInformationFactory.CreateComponent(agentInformation);
            viewInformation.EditMode = true;
            return View(LDAPDirectoryAgentView, viewInformation);
        }

        private ActionResult CreateOrEditFIMAgentResult()
        {
            var viewInformation = new FIMAgentViewInformation();
            // TryUpdateModel copies the posted values into the concrete model and records binding
            // or validation errors in ModelState instead of throwing.
            TryUpdateModel(viewInformation);

            // The form view is built before validation and holds this same model instance. It is
            // returned unchanged when ModelState is invalid, and it is passed as the fallback when
            // the service call fails.
            ActionResult actionResult = View(FIMAgentView, viewInformation);

            if (ModelState.IsValid)
            {
                // The adapter converts the validated form into the AgentInformation the service
                // accepts; EditMode decides between adding and updating.
                var agentInformation = _FIMAgentViewInformationAdapter.Transform(viewInformation);
                actionResult = InternalCreateAgent(agentInformation, actionResult, viewInformation.EditMode);
            }

            return actionResult;
        }

        private ActionResult CreateOrEditADAgentResult()
        {
            // Same bind, validate, convert and save sequence as for FIM, here with the AD model
            // and adapter.
            var viewInformation = new ADAgentViewInformation();
            TryUpdateModel(viewInformation);

            ActionResult actionResult = View(ADAgentView, viewInformation);

            if (ModelState.IsValid)
            {
                var agentInformation = _ADAgentViewInformationAdapter.Transform(viewInformation);
                actionResult = InternalCreateAgent(agentInformation, actionResult, viewInformation.EditMode);
            }

            return actionResult;
        }

        private ActionResult CreateOrEditSQLServerAgentResult()
        {
            // Same sequence for SQL Server agents, redisplaying the SQL Server form on failure.
            var viewInformation = new SQLServerAgentViewInformation();
            TryUpdateModel(viewInformation);

            ActionResult actionResult = View(SQLServerAgentView, viewInformation);

            if (ModelState.IsValid)
            {
                var agentInformation = _SQLServerAgentViewInformationAdapter.Transform(viewInformation);
                actionResult = InternalCreateAgent(agentInformation, actionResult, viewInformation.EditMode);
            }

            return actionResult;
        }

        private ActionResult CreateOrEditIdentityBrokerAgentResult()
        {
            // Same sequence for Identity Broker agents, using that type's adapter to build the
            // AgentInformation.
            var viewInformation = new IdentityBrokerAgentViewInformation();
            TryUpdateModel(viewInformation);

            ActionResult actionResult = View(IdentityBrokerAgentView, viewInformation);

            if (ModelState.IsValid)
            {
                var agentInformation = _IdentityBrokerAgentViewInformationAdapter.Transform(viewInformation);
                actionResult = InternalCreateAgent(agentInformation, actionResult, viewInformation.EditMode);
            }

            return actionResult;
        }

        private ActionResult CreateOrEditLDAPDirectoryAgentResult()
        {
            // Same sequence for LDAP directory agents, the last of the five types registered in
            // the routing tables.
            var viewInformation = new LDAPDirectoryAgentViewInformation();
            TryUpdateModel(viewInformation);

            ActionResult actionResult = View(LDAPDirectoryAgentView, viewInformation);

            if (ModelState.IsValid)
            {
                var agentInformation = _LDAPDirectoryAgentViewInformationAdapter.Transform(viewInformation);
                actionResult = InternalCreateAgent(agentInformation, actionResult, viewInformation.EditMode);
            }

            return actionResult;
        }
    }
}

/*
 * Serves the pages that list, create, edit, copy, run and schedule operation lists and the plug-in
 * operations inside them, and passes every change to the event service client. Plug-in work is
 * routed by plug-in name through four dictionaries built in the constructor: one renders a blank
 * create form, two render edit forms (one for tree operations, one for the list's check
 * operation), and one binds, converts and saves a posted form. A save binds a plug-in-specific
 * view model, turns it into configuration with a view adapter and stores it through SaveOperation
 * or SaveCheckOperation. Edit forms go the other way through a view factory. Run profile and
 * outgoing pending operations add steps to pick a FIM agent and a management agent, and service
 * failures in those steps end in HandleFIMAgentException's redirect.
 */
namespace Elmerio.EventBroker.Web
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.ServiceModel;
    using System.Web;
    using System.Web.Mvc;
    using System.Web.Routing;

    using Elmerio.EventBroker.Web.Models;
    using ZenmeDor.Extension;
    using Elmerio.Product.EventBroker;

    /// <summary>
    /// Controller used to manage operations.
    /// </summary>
    [EventBrokerAuthorize(Roles = "Elmerio.Event.Operations.Read")]
    public class OperationController : EventBrokerController
    {
        /// <summary>
        /// Each constant here is passed to View or RedirectToAction, so its string value, not the
        /// constant's name, must match a view or action. OperationList is the page that almost
        /// every edit action in this controller redirects back to, with the list id in the route.
        /// </summary>
        private const string OperationListActionName = "OperationList";
        /// <summary>
        /// Used as the view name by CreatePlugInOperationByRouteValues, so the plug-in chooser is
        /// rendered by the view that shares its name with the CreatePlugInOperation action.
        /// </summary>
        private const string CreatePlugInOperationActionName = "CreatePlugInOperation";
        /// <summary>
        /// The one view for both creating and editing an identity broker check operation, and for
        /// redisplaying an invalid post of it.
        /// </summary>
        private const string CreateIdentityBrokerChangesPlugInOperationActionName =
            "CreateIdentityBrokerChangesPlugInOperation";
        /// <summary>
        /// Shared by the GET and POST CopyOperationList actions, so an invalid post redisplays the
        /// same form with the values entered.
        /// </summary>
        private const string CopyOperationListViewName = "CopyOperationList";
        /// <summary>
        /// Fallback target for unknown list ids, unknown plug-in views, missing edit handlers and a
        /// successful copy or list edit.
        /// </summary>
        private const string IndexActionName = "Index";
        /// <summary>
        /// Reached only after a service fault in the Edit post, which sends the user back to the
        /// GET form for the same list id.
        /// </summary>
        private const string EditActionName = "Edit";
        /// <summary>
        /// Starting SQLTimeout for new SQL Server changes and execute forms; edit forms take their
        /// timeout from the view factory instead of from this value.
        /// </summary>
        private const int DefaultTimeout = 25;
        /// <summary>
        /// View for the outgoing pending agent step: shown on a fresh create unless exactly one FIM
        /// agent exists, on an invalid post of that step, and for every edit of an outgoing pending
        /// operation.
        /// </summary>
        private const string CreateOutgoingPendingOperationAction = "CreateOutgoingPendingPlugInOperation";
        /// <summary>
        /// Redirect target of AddRootOperationList; the action of this name picks the check or
        /// ordinary plug-in list and renders the chooser.
        /// </summary>
        private const string CreatePlugInOperationByRouteValuesAction = "CreatePlugInOperationByRouteValues";
        /// <summary>
        /// The value is the view name CreateClearRunHistoryPlugInOperation, used by create, edit
        /// and invalid re-display alike.
        /// </summary>
        private const string ClearRunHistoryPlugInOperationAction = "CreateClearRunHistoryPlugInOperation";
        /// <summary>
        /// File changes form view, shared by its create, edit and invalid re-display paths.
        /// </summary>
        private const string CreateFileChangesPlugInOperationAction = "CreateFileChangesPlugInOperation";
        /// <summary>
        /// File commit form view, shared by its create, edit and invalid re-display paths.
        /// </summary>
        private const string CreateFileCommitPlugInOperationAction = "CreateFileCommitPlugInOperation";
        /// <summary>
        /// SQL Server changes form view; its create form starts with DefaultTimeout and the SQL
        /// Server agent list.
        /// </summary>
        private const string CreateSQLServerChangesPlugInOperationAction = "CreateSQLServerChangesPlugInOperation";
        /// <summary>
        /// SQL Server execute form view, shared by create, edit and invalid re-display.
        /// </summary>
        private const string CreateSQLServerExecutePlugInOperationAction = "CreateSQLServerExecutePlugInOperation";
        /// <summary>
        /// PowerShell form view; no agent list is loaded for it on any path.
        /// </summary>
        private const string CreatePowerShellPlugInOperationAction = "CreatePowerShellPlugInOperation";
        /// <summary>
        /// PowerShell function form view; like the PowerShell one, it is shown without an agent
        /// list.
        /// </summary>
        private const string CreatePowerShellFunctionPlugInOperationAction = "CreatePowerShellFunctionPlugInOperation";
        /// <summary>
        /// AD changes form view, shown with the agents of the AD agent type.
        /// </summary>
        private const string CreateADChangesPlugInOperationAction = "CreateADChangesPlugInOperation";
        /// <summary>
        /// AD commit form view, shared by create, edit and invalid re-display.
        /// </summary>
        private const string CreateADCommitPlugInOperationAction = "CreateADCommitPlugInOperation";
        /// <summary>
        /// AD sync changes form view; it also uses the AD agent type for its agent choices.
        /// </summary>
        private const string CreateADSyncChangesPlugInOperationAction = "CreateADSyncChangesPlugInOperation";
        /// <summary>
        /// The constant's name and value differ: the view actually rendered is
        /// CreateOpenLDAPChangesPlugInOperation.
        /// </summary>
        private const string CreateLDAPDirectoryChangesOperationAction = "CreateOpenLDAPChangesPlugInOperation";
        /// <summary>
        /// The view rendered is CreateOpenLDAPCommitPlugInOperation, whatever the constant is
        /// called.
        /// </summary>
        private const string CreateLDAPDirectoryCommitPlugInOperationAction = "CreateOpenLDAPCommitPlugInOperation";
        /// <summary>
        /// AD sync commit form view, shared by create, edit and invalid re-display.
        /// </summary>
        private const string CreateADSyncCommitPlugInOperationAction = "CreateADSyncCommitPlugInOperation";
        /// <summary>
        /// Agent chooser for run profiles; DetermineRunProfilePageBasedOnAgentCount shows it unless
        /// exactly one FIM agent exists, in which case the step is skipped.
        /// </summary>
        private const string CreateRunProfileOperationChooseFIMAgentAction = "CreateRunProfileOperationChooseFIMAgent";
        /// <summary>
        /// Management agent step of the outgoing pending flow; an invalid post of the final
        /// outgoing form also redisplays this view.
        /// </summary>
        private const string CreateOutgoingPendingPlugInOperationChooseManagementAgentAction = "CreateOutgoingPendingPlugInOperationChooseManagementAgent";
        /// <summary>
        /// Management agent list for a run profile, rendered only by the ByViewInformation action
        /// after the agent has been refreshed.
        /// </summary>
        private const string CreateRunProfileOperationChooseManagementAgentAction = "CreateRunProfileOperationChooseManagementAgent";
        /// <summary>
        /// Final run profile page where a run profile is chosen; an invalid final post reloads the
        /// run profiles and shows it again.
        /// </summary>
        private const string CreateRunProfileOperationAction = "CreateRunProfileOperation";
        /// <summary>
        /// An action name, not a view: both the single-agent shortcut and the agent chooser post
        /// redirect to it, so the management agent list is always built by that one action.
        /// </summary>
        private const string CreateRunProfileOperationChooseManagementAgentByViewInformationAction = @"CreateRunProfileOperationChooseManagementAgentByViewInformation";

        /// <summary>
        /// View adapters turn a bound view model into the configuration object the service stores,
        /// and are used only by the CreateOrEdit result handlers. The identity broker, outgoing
        /// pending and each changes adapter return check operation configuration saved with
        /// SaveCheckOperation; the others return tree operation configuration for SaveOperation.
        /// </summary>
        private readonly ADChangesPlugInConfigurationViewAdapter _ADChangesPlugInConfigurationViewAdapter;
        private readonly ADCommitPlugInConfigurationViewAdapter _ADCommitPlugInConfigurationViewAdapter;
        private readonly ADSyncChangesPlugInConfigurationViewAdapter _ADSyncChangesPlugInConfigurationViewAdapter;
        private readonly ADSyncCommitPlugInConfigurationViewAdapter _ADSyncCommitPlugInConfigurationViewAdapter;
        private readonly ClearRunHistoryPlugInConfigurationViewAdapter _ClearRunHistoryPlugInConfigurationViewAdapter;
        /// <summary>
        /// Converts in both directions: a posted schedule form into an ITiming when saving, and a
        /// stored ITiming back into a form for EditSchedule.
        /// </summary>
        private readonly CreateScheduleViewTwoWayAdapter _CreateScheduleViewTwoWayAdapter;
        private readonly FileChangesPlugInConfigurationViewAdapter _FileChangesPlugInConfigurationViewAdapter;
        private readonly FileCommitPlugInConfigurationViewAdapter _FileCommitPlugInConfigurationViewAdapter;
        /// <summary>
        /// Compares operation ids in every tree lookup made by OperationFunctions and
        /// EditOperation.
        /// </summary>
        private readonly GuidComparer _GuidComparer;
        private readonly IdentityBrokerChangesPlugInConfigurationViewAdapter
            _IdentityBrokerChangesPlugInConfigurationViewAdapter;
        /// <summary>
        /// Its type is the OpenLDAP changes adapter, whose Transform also puts the chosen agent
        /// under the key Agent in the configuration's Agents, where the matching factory reads it
        /// back.
        /// </summary>
        private readonly OpenLDAPChangesPlugInConfigurationViewAdapter
            _LDAPDirectoryChangesPlugInConfigurationViewAdapter;
        private readonly LDAPDirectoryCommitPlugInConfigurationViewAdapter
            _LDAPDirectoryCommitPlugInConfigurationViewAdapter;
        private readonly OutgoingPendingPlugInConfigurationViewAdapter _OutgoingPendingPlugInConfigurationViewAdapter;
        private readonly PowerShellFunctionPlugInConfigurationViewAdapter _PowerShellFunctionPlugInConfigurationViewAdapter;
        private readonly PowerShellPlugInConfigurationViewAdapter _PowerShellPlugInConfigurationViewAdapter;
        private readonly RunProfilePlugInConfigurationViewAdapter _RunProfilePlugInConfigurationViewAdapter;
        private readonly SQLServerChangesPlugInConfigurationViewAdapter _SQLServerChangesPlugInConfigurationViewAdapter;
        private readonly SQLServerExecutePlugInConfigurationViewAdapter _SQLServerExecutePlugInConfigurationViewAdapter;

        /// <summary>
        /// View factories work opposite to the adapters: CreateComponent rebuilds a form model from
        /// stored configuration, and the edit response methods then set EditMode, the list id and,
        /// where the form needs them, the applicable agents.
        /// </summary>
        private readonly ADChangesPluginConfigurationViewFactory _ADChangesPluginConfigurationViewFactory;
        private readonly
            ADCommitPluginConfigurationViewFactory _ADCommitPluginConfigurationViewFactory;
        private readonly
            ADSyncCommitPluginConfigurationViewFactory _ADSyncCommitPluginConfigurationViewFactory;
        private readonly
            ClearRunHistoryPluginConfigurationViewFactory _ClearRunHistoryPluginConfigurationViewFactory;
        private readonly
            FileChangesPluginConfigurationViewFactory _FileChangesPluginConfigurationViewFactory;
        private readonly
            FileCommitPluginConfigurationViewFactory _FileCommitPluginConfigurationViewFactory;
        private readonly
            IdentityBrokerChangesPluginConfigurationViewFactory _IdentityBrokerChangesPluginConfigurationViewFactory;
        /// <summary>
        /// Reads back what the OpenLDAP changes adapter wrote, so a change to the field mapping on
        /// either side must be made on both.
        /// </summary>
        private readonly
            LDAPDirectoryChangesPlugInConfigurationViewFactory _LDAPDirectoryChangesPlugInConfigurationViewFactory;
        private readonly
            LDAPDirectoryCommitPlugInConfigurationViewFactory
            _LDAPDirectoryCommitPlugInConfigurationViewFactory;
        private readonly
            OutgoingPendingPlugInConfigurationViewFactory _OutgoingPendingPlugInConfigurationViewFactory;
        private readonly
            PowerShellPluginConfigurationViewFactory _PowerShellPluginConfigurationViewFactory;
        private readonly
            PowerShellFunctionPluginConfigurationViewFactory _PowerShellFunctionPluginConfigurationViewFactory;
        /// <summary>
        /// Rebuilds a run profile form; the edit path then goes through the same agent-count logic
        /// as a new run profile.
        /// </summary>
        private readonly
            RunProfilePluginConfigurationViewFactory _RunProfilePluginConfigurationViewFactory;
        private readonly
            SQLServerChangesPluginConfigurationViewFactory _SQLServerChangesPluginConfigurationViewFactory;
        private readonly
            SQLServerExecutePluginConfigurationViewFactory _SQLServerExecutePluginConfigurationViewFactory;
        private readonly ADSyncChangesPluginConfigurationViewFactory _ADSyncChangesPluginConfigurationViewFactory;

        /// <summary>
        /// Plug-in name to handler that renders a blank create form; used by the GET
        /// CreateOperation, whose id parameter is the key.
        /// </summary>
        private readonly IDictionary
            <string, Func<Guid, Guid, OperationTreeItemType, ActionResult>> _CreateOperationResponseDictionary;
        /// <summary>
        /// Plug-in name to edit handler for operations stored in the list's tree; EditOperation
        /// looks up the stored operation's PlugInName and falls back to Index when there is no
        /// entry.
        /// </summary>
        private readonly IDictionary<string, Func<IOperationConfigurationInformation, Guid, ActionResult>>
            _EditOperationResponseDictionary;
        /// <summary>
        /// Plug-in name to edit handler for the list's single check operation, used by
        /// EditCheckOperation.
        /// </summary>
        private readonly IDictionary<string, Func<ICheckOperationConfigurationInformation, Guid, ActionResult>>
            _EditCheckOperationResponseDictionary;
        /// <summary>
        /// Plug-in name to handler that binds, validates and saves a posted form; the handlers take
        /// no arguments because each rebinds its own concrete view model from the request.
        /// </summary>
        private readonly IDictionary<string, Func<ActionResult>> _CreateOrEditOperationResultResponseDictionary;

        /// <summary>
        /// Initializes a new instance of the <see cref="OperationController"/> class.
        /// </summary>
        public OperationController()
        {
            // Keys must equal the plug-in names posted back in forms and used by the adapters;
            // CreatePlugInOperation forwards the chosen view key as CreateOperation's id, so a key
            // absent here ends in the does-not-exist message. Collection initializers call Add, so
            // a duplicate key throws while the controller is being constructed.
            this._CreateOperationResponseDictionary = new Dictionary
                    <string, Func<Guid, Guid, OperationTreeItemType, ActionResult>>
                    {
                        { "Elmerio.EventBroker.PlugIn.IdentityBroker", this.CreateIdentityBrokerOperationResponse }, 
                        { "Elmerio.EventBroker.PlugIn.ClearRunHistory", this.CreateClearRunHistoryOperationResponse }, 
                        {
                            "Elmerio.EventBroker.PlugIn.FileChanges", 
                            this.CreateFileChangesOperationResponse
                        }, 
                        {
                            "Elmerio.EventBroker.PlugIn.FileCommit", 
                            this.CreateFileChangesCommitOperationResponse
                        }, 
                        { "Elmerio.EventBroker.PlugIn.SQLServerChanges", this.CreateSQLServerChangesOperationResponse }, 
                        { "Elmerio.EventBroker.PlugIn.SQLServerExecute", this.CreateSQLServerExecuteOperationResponse }, 
                        { "Elmerio.EventBroker.PlugIn.PowerShell", this.CreatePowershellOperationResponse }, 
                        {
                            "Elmerio.EventBroker.PlugIn.PowerShellFunction", 
                            this.CreatePowershellFunctionOperationResponse
                        }, 
                        { "Elmerio.EventBroker.PlugIn.ADChanges", this.CreateADChangesOperationResponse }, 
                        { "Elmerio.EventBroker.PlugIn.ADCommit", this.CreateADChangesCommitOperationResponse }, 
                        {
                            "Elmerio.EventBroker.PlugIn.ADSyncChanges", 
                            this.CreateADSyncChangesOperationResponse
                        }, 
                        {
                            "Elmerio.EventBroker.PlugIn.ADSyncCommit", 
                            this.CreateADSyncChangesCommitOperationResponse
                        }, 
                        {
                            "Elmerio.EventBroker.PlugIn.OpenLDAPChanges", 
                            this.CreateLDAPDirectoryChangesOperationResponse
                        }, 
                        {
                            "Elmerio.EventBroker.PlugIn.OpenLDAPCommit", 
                            this.CreateLDAPDirectoryChangesCommitOperationResponse
                        }, 
                        { "Elmerio.EventBroker.PlugIn.RunProfile", this.CreateRunProfileOperationResponse }, 
                        { "Elmerio.EventBroker.PlugIn.Outgoing", this.CreateOutgoingPendingOperationResponse }
                    };

            // Ten entries, for plug-ins saved through SaveOperation, plus ADSyncChanges, which
            // also appears in the check dictionary.
            this._EditOperationResponseDictionary = new Dictionary<string, Func<IOperationConfigurationInformation, Guid, ActionResult>>
                    {
                        {
                            "Elmerio.EventBroker.PlugIn.ClearRunHistory", 
                            this.EditClearRunHistoryOperationResponse
                        }, 
                        {
                            "Elmerio.EventBroker.PlugIn.FileCommit", 
                            this.EditFileChangesCommitOperationResponse
                        }, 
                        {
                            "Elmerio.EventBroker.PlugIn.SQLServerExecute", 
                            this.EditSQLServerExecuteOperationResponse
                        }, 
                        {
                            "Elmerio.EventBroker.PlugIn.PowerShell", 
                            this.EditPowerShellOperationResponse
                        }, 
                        {
                            "Elmerio.EventBroker.PlugIn.PowerShellFunction", 
                            this.EditPowerShellFunctionOperationResponse
                        }, 
                        {
                            "Elmerio.EventBroker.PlugIn.ADCommit", 
                            this.EditADChangesCommitOperationResponse
                        }, 
                        {
                            "Elmerio.EventBroker.PlugIn.ADSyncChanges", 
                            this.EditADSyncChangesCommitOperationResponse
                        }, 
                        {
                            "Elmerio.EventBroker.PlugIn.ADSyncCommit", 
                            this.EditADSyncChangesCommitOperationResponse
                        }, 
                        {
                            "Elmerio.EventBroker.PlugIn.OpenLDAPCommit", 
                            this.EditLDAPDirectoryChangesCommitOperationResponse
                        }, 
                        {
                            "Elmerio.EventBroker.PlugIn.RunProfile", 
                            this.EditRunProfileOperationResponse
                        }
                    };
            // Seven entries, one for each plug-in whose CreateOrEdit handler saves with
            // SaveCheckOperation; a check operation with any other PlugInName sends
            // EditCheckOperation back to Index.
            this._EditCheckOperationResponseDictionary = new Dictionary
                    <string, Func<ICheckOperationConfigurationInformation, Guid, ActionResult>>
                    {
                        {
                            "Elmerio.EventBroker.PlugIn.IdentityBroker", 
                            this.EditIdentityBrokerOperationResponse
                        }, 
                        {
                            "Elmerio.EventBroker.PlugIn.FileChanges", 
                            this.EditFileChangesOperationResponse
                        }, 
                        {
                            "Elmerio.EventBroker.PlugIn.SQLServerChanges", 
                            this.EditSQLServerChangesOperationResponse
                        }, 
                        {
                            "Elmerio.EventBroker.PlugIn.ADChanges", 
                            this.EditADChangesOperationResponse
                        }, 
                        {
                            "Elmerio.EventBroker.PlugIn.ADSyncChanges", 
                            this.EditADSyncChangesOperationResponse
                        }, 
                        {
                            "Elmerio.EventBroker.PlugIn.OpenLDAPChanges", 
                            this.EditLDAPDirectoryChangesOperationResponse
                        }, 
                        {
                            "Elmerio.EventBroker.PlugIn.Outgoing", 
                            this.EditOutgoingPendingOperationResponse
                        }
                    };

            // Holds the same sixteen plug-in names as the create dictionary, so any form that can
            // be opened can also be posted; a name absent here makes the POST CreateOperation
            // return null.
            this._CreateOrEditOperationResultResponseDictionary = new Dictionary<string, Func<ActionResult>>
                    {
                        {
                            "Elmerio.EventBroker.PlugIn.IdentityBroker", 
                            this.CreateOrEditIdentityBrokerOperationResult
                        }, 
                        {
                            "Elmerio.EventBroker.PlugIn.ClearRunHistory", 
                            this.CreateOrEditClearRunHistoryOperationResult
                        }, 
                        {
                            "Elmerio.EventBroker.PlugIn.FileChanges", 
                            this.CreateOrEditFileChangesOperationResult
                        }, 
                        {
                            "Elmerio.EventBroker.PlugIn.FileCommit", 
                            this.CreateOrEditFileChangesCommitOperationResult
                        }, 
                        {
                            "Elmerio.EventBroker.PlugIn.SQLServerChanges", 
                            this.CreateOrEditSQLServerChangesOperationResult
                        }, 
                        {
                            "Elmerio.EventBroker.PlugIn.SQLServerExecute", 
                            this.CreateOrEditSQLServerExecuteOperationResult
                        }, 
                        {
                            "Elmerio.EventBroker.PlugIn.PowerShell", 
                            this.CreateOrEditPowerShellOperationResult
                        }, 
                        {
                            "Elmerio.EventBroker.PlugIn.PowerShellFunction", 
                            this.CreateOrEditPowerShellFunctionOperationResult
                        }, 
                        {
                            "Elmerio.EventBroker.PlugIn.ADChanges", 
                            this.CreateOrEditADChangesOperationResult
                        }, 
                        {
                            "Elmerio.EventBroker.PlugIn.ADCommit", 
                            this.CreateOrEditADChangesCommitOperationResult
                        }, 
                        {
                            "Elmerio.EventBroker.PlugIn.ADSyncChanges",
                            this.CreateOrEditADSyncChangesOperationResult
                        }, 
                        {
                            "Elmerio.EventBroker.PlugIn.ADSyncCommit", 
                            this.CreateOrEditADSyncChangesCommitOperationResult
                        }, 
                        {
                            "Elmerio.EventBroker.PlugIn.OpenLDAPChanges", 
                            this.CreateOrEditLDAPDirectoryChangesOperationResult
                        }, 
                        {
                            "Elmerio.EventBroker.PlugIn.OpenLDAPCommit", 
                            this.CreateOrEditLDAPDirectoryChangesCommitOperationResult
                        }, 
                        {
                            "Elmerio.EventBroker.PlugIn.RunProfile", 
                            this.CreateOrEditRunProfileOperationResult
                        }, 
                        {
                            "Elmerio.EventBroker.PlugIn.Outgoing", 
                            this.CreateOrEditOutgoingPendingOperationResult
                        }
                    };

            // The dictionaries above hold delegates bound to this instance, but none reads a field
            // until it is invoked, so assigning the fields after the dictionaries is enough.
            this._GuidComparer = new GuidComparer();
            this._ADCommitPlugInConfigurationViewAdapter = new ADCommitPlugInConfigurationViewAdapter();
            this._ADSyncCommitPlugInConfigurationViewAdapter = new ADSyncCommitPlugInConfigurationViewAdapter();
            this._ADSyncChangesPluginConfigurationViewFactory = new ADSyncChangesPluginConfigurationViewFactory();
            this._LDAPDirectoryChangesPlugInConfigurationViewAdapter = new OpenLDAPChangesPlugInConfigurationViewAdapter();
            this._LDAPDirectoryCommitPlugInConfigurationViewAdapter = new LDAPDirectoryCommitPlugInConfigurationViewAdapter();
            this._RunProfilePlugInConfigurationViewAdapter = new RunProfilePlugInConfigurationViewAdapter();
            this._CreateScheduleViewTwoWayAdapter = new CreateScheduleViewTwoWayAdapter();
            this._IdentityBrokerChangesPlugInConfigurationViewAdapter = new IdentityBrokerChangesPlugInConfigurationViewAdapter();
            this._ClearRunHistoryPlugInConfigurationViewAdapter = new ClearRunHistoryPlugInConfigurationViewAdapter();
            this._FileChangesPlugInConfigurationViewAdapter = new FileChangesPlugInConfigurationViewAdapter();
            this._FileCommitPlugInConfigurationViewAdapter = new FileCommitPlugInConfigurationViewAdapter();
            this._SQLServerChangesPlugInConfigurationViewAdapter = new SQLServerChangesPlugInConfigurationViewAdapter();
            this._PowerShellPlugInConfigurationViewAdapter = new PowerShellPlugInConfigurationViewAdapter();
            this._PowerShellFunctionPlugInConfigurationViewAdapter = new PowerShellFunctionPlugInConfigurationViewAdapter();
            this._ADChangesPlugInConfigurationViewAdapter = new ADChangesPlugInConfigurationViewAdapter();
            this._ADSyncChangesPlugInConfigurationViewAdapter = new ADSyncChangesPlugInConfigurationViewAdapter();
            this._SQLServerExecutePlugInConfigurationViewAdapter = new SQLServerExecutePlugInConfigurationViewAdapter();
            this._OutgoingPendingPlugInConfigurationViewAdapter = new OutgoingPendingPlugInConfigurationViewAdapter();
            // One factory per editable plug-in, created once per controller instance and reused by
            // the edit response methods.
            this._ADChangesPluginConfigurationViewFactory = new ADChangesPluginConfigurationViewFactory();
            this._ADCommitPluginConfigurationViewFactory = new ADCommitPluginConfigurationViewFactory();
            this._ADSyncCommitPluginConfigurationViewFactory = new ADSyncCommitPluginConfigurationViewFactory();
            this._ClearRunHistoryPluginConfigurationViewFactory = new ClearRunHistoryPluginConfigurationViewFactory();
            this._FileChangesPluginConfigurationViewFactory = new FileChangesPluginConfigurationViewFactory();
            this._FileCommitPluginConfigurationViewFactory = new FileCommitPluginConfigurationViewFactory();
            this._IdentityBrokerChangesPluginConfigurationViewFactory = new IdentityBrokerChangesPluginConfigurationViewFactory();
            this._LDAPDirectoryChangesPlugInConfigurationViewFactory = new LDAPDirectoryChangesPlugInConfigurationViewFactory();
            this._LDAPDirectoryCommitPlugInConfigurationViewFactory = new LDAPDirectoryCommitPlugInConfigurationViewFactory();
            this._OutgoingPendingPlugInConfigurationViewFactory = new OutgoingPendingPlugInConfigurationViewFactory();
            this._PowerShellPluginConfigurationViewFactory = new PowerShellPluginConfigurationViewFactory();
            this._PowerShellFunctionPluginConfigurationViewFactory = new PowerShellFunctionPluginConfigurationViewFactory();
            this._RunProfilePluginConfigurationViewFactory = new RunProfilePluginConfigurationViewFactory();
            this._SQLServerChangesPluginConfigurationViewFactory = new SQLServerChangesPluginConfigurationViewFactory();
            this._SQLServerExecutePluginConfigurationViewFactory = new SQLServerExecutePluginConfigurationViewFactory();
        }
            
        #region Views
        /// <summary>
        /// Displays a list of operation lists.
        /// </summary>
        /// <param name="id">The Identifier of the group to filter the displayed operation lists by.</param>
        /// <returns>The list of operation lists.</returns>
        [EventBrokerAuthorize(Roles = "Elmerio.Event.Operations.Read")]
        public ActionResult Index(Guid? id)
        {
            // Fetched before the id check because the same group list both validates the id and
            // becomes the view model.
            IEnumerable<IGroup> groups = this.EventServiceClient.GetGroups();

            // Check for a bad group Id.
            if (id.HasValue)
            {
                // Stored even when the id turns out to be unknown; TempData keeps it until it is
                // read, across the recursive call below as well.
                TempData["groupId"] = id.Value;
                // Membership test over the group keys; GetValueOrDefault returns the real value
                // here because HasValue was already checked.
                if (!groups.Select(group => group.Key).Contains(id.GetValueOrDefault()))
                {
                    // The message names the rejected id so the user can see which group was not
                    // found.
                    this.TempData[TempDataMessageName] = string.Format(
                        GroupControllerResources.GroupNonExistantTemplate,
                        id);
                    // Recursing with null skips the id check and renders all groups, calling
                    // GetGroups a second time; the message set above travels with it in TempData.
                    return this.Index(null);
                }
            }

            // The view receives every group; filtering by the chosen group is left to the view,
            // using what TempData holds.
            return this.View(groups);
        }

        /// <summary>
        /// Modifies the selected operation lists.
        /// </summary>
        /// <param name="ids">The identifiers of the operation lists to modify.</param>
        /// <param name="submit">The type of modification to perform on the operation lists.</param>
        /// <returns>The operation lists list view.</returns>
        [EventBrokerAuthorize(Roles = "Elmerio.Event.Operations.Edit")]
        [HttpPost]
        public ActionResult ModifyOperationLists(IEnumerable<Guid> ids, string submit)
        {
            // A post with no boxes ticked binds ids as null, which is answered with a message
            // instead of an empty loop.
            if (ids == null)
            {
                // The message is shown on the Index page the redirect leads to.
                this.TempData[TempDataMessageName] = OperationControllerResources.OperationListsNotProvided;
                return this.RedirectToAction(IndexActionName);
            }
            else
            {
                // submit holds the value of the clicked submit button, so it is compared with the
                // button names from the resources; changing those strings changes which branch
                // runs.
                if (submit == OperationControllerResources.OperationEnableName)
                {
                    // Each list is toggled with its own service call; nothing here catches a
                    // failure, so one part way through leaves the earlier lists already changed.
                    foreach (Guid operationId in ids)
                    {
                        this.EventServiceClient.ToggleOperationListEnabled(operationId, true);
                    }
                }
                else if (submit == OperationControllerResources.OperationDisableName)
                {
                    // Same per-list loop, turning each list off.
                    foreach (Guid operationId in ids)
                    {
                        this.EventServiceClient.ToggleOperationListEnabled(operationId, false);
                    }
                }
                else if (submit == OperationControllerResources.OperationDeleteName)
                {
                    // Deletes the lists one by one through the service.
                    foreach (Guid operationId in ids)
                    {
                        this.EventServiceClient.DeleteOperationList(operationId);
                    }
                }
                else
                {
                    // Unknown submit value: no list is changed, and the message shows the value
                    // that was received.
                    this.TempData[TempDataMessageName] =
                        string.Format(
                            OperationControllerResources.SubmitOperationVerificationTemplate,
                            submit);
                }
            }

            // Every branch that did not return above comes back to Index.
            return this.RedirectToAction(IndexActionName);
        }

        /// <summary>
        /// Displays operation components for an OperationList.
        /// </summary>
        /// <param name="groupId">The Id of the OperationList.</param>
        /// <returns>An action result containing the OperationListWithStatus view.</returns>
        [EventBrokerAuthorize(Roles = "Elmerio.Event.Operations.Read")]
        public ActionResult OperationListDetails(Guid? groupId)
        {
            // groupId is passed through as given, null included; OperationListDetails and
            // OperationListAlerts build the same model.
            OperationListWithStatus model = new OperationListWithStatus(this.EventServiceClient, groupId);
            // PartialView with no name uses the action's name, so the two actions render the same
            // model with different partials.
            return this.PartialView(model);
        }

        /// <summary>
        /// Displays operation list display page.
        /// </summary>
        /// <param name="groupId">The Id of the operation list to display.</param>
        /// <returns>The operation list display view.</returns>
        [EventBrokerAuthorize(Roles = "Elmerio.Event.Operations.Read")]
        public ActionResult OperationListAlerts(Guid? groupId)
        {
            // Same model as OperationListDetails; only the partial chosen by the action name
            // differs.
            OperationListWithStatus model = new OperationListWithStatus(this.EventServiceClient, groupId);
            return this.PartialView(model);
        }

        /// <summary>
        /// Displays the information about a specific operation list
        /// display page.
        /// </summary>
        /// <param name="id">The operation list to display.</param>
        /// <returns>The Display single operation list view.</returns>
        [EventBrokerAuthorize(Roles = "Elmerio.Event.Operations.Read")]
        public ActionResult OperationList(Guid id)
        {
            // The full page for one list, which most edit actions in this controller redirect back
            // to.
            IOperationListInformation operationList = this.EventServiceClient.GetOperationList(id);
            return this.View(operationList);
        }

        /// <summary>
        /// Disables the configured operation list.
        /// </summary>
        /// <param name="id">The operation list to disable.</param>
        /// <returns>A redirect to the operation list view.</returns>
        [EventBrokerAuthorize(Roles = "Elmerio.Event.Operations.Edit")]
        public ActionResult DisableOperationList(Guid id)
        {
            // Disable and enable both return to the same list page with its id in the route.
            this.EventServiceClient.ToggleOperationListEnabled(id, false);

            return this.RedirectToAction(OperationListActionName, new RouteValueDictionary { { "id", id } });
        }

        /// <summary>
        /// Enables the configured operation list.
        /// </summary>
        /// <param name="id">The operation list to enable.</param>
        /// <returns>A redirect to the operation list view.</returns>
        [EventBrokerAuthorize(Roles = "Elmerio.Event.Operations.Edit")]
        public ActionResult EnableOperationList(Guid id)
        {
            this.EventServiceClient.ToggleOperationListEnabled(id, true);

            return this.RedirectToAction(OperationListActionName, new RouteValueDictionary { { "id", id } });
        }

        /// <summary>
        /// Returns the partial view containing read-only operation details
        /// for the specified operation.
        /// </summary>
        /// <param name="id">The Id of the operation to view.</param>
        /// <returns>The view containing read-only operation details.</returns>
        [EventBrokerAuthorize(Roles = "Elmerio.Event.Operations.Read")]
        public ActionResult OperationDetails(Guid id)
        {
            // Read-only details of one operation as a partial; OperationListExecutionDetails
            // builds the same model but renders a full page.
            OperationWithStatus operationWithStatus = new OperationWithStatus(this.EventServiceClient, id);

            return this.PartialView(operationWithStatus);
        }
        
        /// <summary>
        /// Same read role as the class; the model is the single-operation status object, rendered
        /// as a full view rather than a partial.
        /// </summary>
        [EventBrokerAuthorize(Roles = "Elmerio.Event.Operations.Read")]
        public ActionResult OperationListExecutionDetails(Guid id)
        {
            OperationWithStatus operationWithStatus = new OperationWithStatus(this.EventServiceClient, id);

            return this.View(operationWithStatus);
        }

        /// <summary>
        /// Displays the page listing the schedules of the specified operation list.
        /// </summary>
        /// <param name="id">The operation list whose schedules are to be displayed.</param>
        /// <returns>The view containing the schedules for the specified operation list.</returns>
        [EventBrokerAuthorize(Roles = "Elmerio.Event.Operations.Read")]
        public ActionResult DisplaySchedules(Guid id)
        {
            // Wraps the list's schedules for the schedules partial.
            var schedules = new OperationListSchedules(this.EventServiceClient, id);

            return this.PartialView(schedules);
        }

        /// <summary>
        /// Executes the specified operation.
        /// </summary>
        /// <param name="id">The id of the operation list to execute.</param>
        /// <returns>The operation list view.</returns>
        [EventBrokerAuthorize(Roles = "Elmerio.Event.Operations.Read")]
        public ActionResult Execute(Guid id)
        {
            // The list is run first and fetched again afterwards only to put its name in the
            // confirmation message.
            this.EventServiceClient.RunOperationList(id);
            this.TempData[TempDataMessageName] =
                string.Format(
                    OperationControllerResources.ExecutedOperationListWithIDMessageTemplate,
                    this.EventServiceClient.GetOperationList(id).Name);

            // Returns the user to the page they came from; AbsolutePath drops any query string, so
            // a referrer of /Operation/OperationList/5?tab=2 comes back as
            // /Operation/OperationList/5. Without a referrer Index is used.
            if (this.Request.UrlReferrer != null)
            {
                return this.Redirect(this.Request.UrlReferrer.AbsolutePath);
            }

            return this.RedirectToAction(IndexActionName);
        }

        /// <summary>
        /// Creates a new operation list.
        /// </summary>
        /// <returns>The view to create a new operation list.</returns>
        [HttpGet]
        [EventBrokerAuthorize(Roles = "Elmerio.Event.Operations.Create")]
        public ActionResult Create()
        {
            // Blank form; the POST overload below receives what it submits.
            return this.View();
        }

        /// <summary>
        /// Adds an operation list.
        /// </summary>
        /// <param name="createOperationListInformation">The information required to create an operation list.</param>
        /// <returns>The redirect to the Operation list view.</returns>
        [EventBrokerAuthorize(Roles = "Elmerio.Event.Operations.Create")]
        [HttpPost]
        public ActionResult Create(OperationListViewInformation createOperationListInformation)
        {
            try
            {
                // Invalid model state skips the save and falls through to redisplay the form with
                // the posted values.
                if (this.ModelState.IsValid)
                {
                    // Builds the new list from the form fields; its Id is read after
                    // AddOperationList to redirect to the new list's page.
                    IOperationListInformation newList = new OperationListInformation(
                        createOperationListInformation.Name, 
                        createOperationListInformation.Comment,
                        createOperationListInformation.RunOnStartup,
                        createOperationListInformation.QueueMissed);

                    this.EventServiceClient.AddOperationList(newList);
                    return this.RedirectToAction(OperationListActionName, new RouteValueDictionary { { "id", newList.Id } });
                }
            }
            catch (FaultException<ElmerioEngineFault> e)
            {
                // Service faults are shown through TempData, and the form is redisplayed with what
                // the user entered.
                this.TempData[TempDataMessageName] = e.Message;
            }

            return this.View(createOperationListInformation);
        }

        /// <summary>
        /// Shows the user interface to modify an existing operation list.
        /// </summary>
        /// <param name="id">The Id of the operation list.</param>
        /// <returns>A redirect to the operation list view.</returns>
        [HttpGet]
        [EventBrokerAuthorize(Roles = "Elmerio.Event.Operations.Edit")]
        public ActionResult Edit(Guid id)
        {
            IOperationListInformation operationList = this.EventServiceClient.GetOperationList(id);
            // An unknown id gets a message and a redirect to Index instead of an empty form.
            if (operationList == null)
            {
                this.TempData[TempDataMessageName] = string.Format(
                    OperationControllerResources.OperationListNonExistantTemplate,
                    id);
                return this.RedirectToAction(IndexActionName);
            }


            // Copies only the five basic fields the edit form shows.
            var editOperationListInformation = new
                                                   OperationListEditViewInformation
                                                   {
                                                       Id = operationList.Id,
                                                       Name = operationList.Name,
                                                       Comment = operationList.Comment,
                                                       QueueMissed = operationList.QueueMissed,
                                                       RunOnStartup = operationList.RunOnStartup
                                                   };

            return this.View(editOperationListInformation);
        }

        /// <summary>
        /// Modifies an existing operation list.
        /// </summary>
        /// <param name="editOperationListInformation">The information required to edit an operation list.</param>
        /// <returns>The view with the operation lists.</returns>
        [EventBrokerAuthorize(Roles = "Elmerio.Event.Operations.Edit")]
        [HttpPost]
        public ActionResult Edit(OperationListEditViewInformation editOperationListInformation)
        {
            try
            {
                if (this.ModelState.IsValid)
                {
                    // Only these basic fields go to UpdateSkeletonOperationList; the list's
                    // operations and schedules are not part of this object.
                    BasicOperationListInformation basicOperationListInformation = 
                        new BasicOperationListInformation(
                        editOperationListInformation.Id,
                        editOperationListInformation.Name,
                        editOperationListInformation.Comment,
                        editOperationListInformation.QueueMissed,
                        editOperationListInformation.RunOnStartup);

                    // On success the user goes to Index, not to the edited list's page.
                    this.EventServiceClient.UpdateSkeletonOperationList(basicOperationListInformation);
                    return this.RedirectToAction(IndexActionName);
                }
            }
            catch (FaultException<ElmerioEngineFault> e)
            {
                // On a fault the user is redirected to the GET Edit, which reloads the stored
                // values, so the posted changes are not kept; only the fault message survives in
                // TempData.
                this.TempData[TempDataMessageName] = e.Message;
                return this.RedirectToAction(EditActionName, new RouteValueDictionary { { "id", editOperationListInformation.Id } });
            }

            // Reached only when model state is invalid; the form is shown again with the posted
            // values.
            return this.View(editOperationListInformation);
        }

        #endregion

        #region Operation Controls

        /// <summary>
        /// Populates the right-hand side of the screen with the buttons to create new operations.
        /// </summary>
        /// <param name="operationListId">The Id of the operation list in focus on the left-hand side.</param>
        /// <param name="operationId">The Id of the operation in focus in the left-hand side.</param>
        /// <param name="isScripted">Indicates whether the operation list was scripted.</param>
        /// <returns>A partial view containing the container div for all #right controls.</returns>
        [EventBrokerAuthorize(Roles = "Elmerio.Event.Operations.Read")]
        public ActionResult OperationFunctions(Guid operationListId, Guid operationId, bool isScripted)
        {
            // Build Display Model
            IOperationListInformation operationList = this.EventServiceClient.GetOperationList(operationListId);
            // Every flag below comes from the list's operation tree, each lookup matching
            // OperationId values with the shared GuidComparer.
            ITree<IOperationConfigurationInformation> operations = operationList.Operations;
            Func<IOperationConfigurationInformation, Guid> selector = item => item.OperationId;
            // The focused operation's node; its HasNext supplies the model's next flag.
            ITree<IOperationConfigurationInformation> operationConfiguration = operations.FindItem(operationId, selector, this._GuidComparer);
            bool? isChild = operations.IsLeaf(operationId, selector, this._GuidComparer);
            bool isRoot = operations.IsRoot(operationId, selector, this._GuidComparer);
            bool isTopLevel = operations.IsTopLevel(operationId, selector, this._GuidComparer);
            bool next = operationConfiguration.HasNext;
            // Id of the operation before the focused one, handed to the model along with the
            // tree-position flags.
            Guid previousOperation = operations.PreviousKey(operationId, selector, this._GuidComparer);
            bool? isFirstChild = operations.IsFirstChild(operationId, selector, this._GuidComparer);

            // A fresh Guid is placed in the model on every render, together with Next as the tree
            // item type.
            var model = new Models.OperationDetails(
                operationListId, 
                operationId, 
                isScripted, 
                isChild,
                isRoot, 
                isTopLevel,
                Guid.NewGuid(), 
                OperationTreeItemType.Next,
                next,
                previousOperation,
                isFirstChild);

            return this.PartialView(model);
        }

        /// <summary>
        /// Deletes the operation from the specified operation list.
        /// </summary>
        /// <param name="operationListId">The id of the list to delete the operation from.</param>
        /// <param name="operationId">The id of the operation to delete from the operation list.</param>
        /// <returns>The operation list view.</returns>
        [EventBrokerAuthorize(Roles = "Elmerio.Event.Operations.Edit")]
        public RedirectToRouteResult DeleteOperation(Guid operationListId, Guid operationId)
        {
            // Each tree-edit action makes one service call and redirects to the list page, so the
            // tree is always redrawn from what the service stored.
            this.EventServiceClient.DeleteOperation(operationListId, operationId);
            return this.RedirectToAction(OperationListActionName, new RouteValueDictionary { { "id", operationListId } });
        }

        /// <summary>
        /// Deletes the check operation from the specified operation list.
        /// </summary>
        /// <param name="operationListId">The id of the list to delete the operation from.</param>
        /// <returns>The operation list view.</returns>
        [EventBrokerAuthorize(Roles = "Elmerio.Event.Operations.Edit")]
        public RedirectToRouteResult DeleteCheckOperation(Guid operationListId)
        {
            // A list holds a single check operation, so the list id alone identifies it.
            this.EventServiceClient.RemoveCheckOperation(operationListId);
            return this.RedirectToAction(OperationListActionName, new RouteValueDictionary { { "id", operationListId } });
        }

        /// <summary>
        /// Promotes the specified operation so that it becomes the parent
        /// of its parent.
        /// </summary>
        /// <param name="operationListId">The id of the list containing the operation.</param>
        /// <param name="operationId">The operation to promote.</param>
        /// <returns>The operation list view.</returns>
        [EventBrokerAuthorize(Roles = "Elmerio.Event.Operations.Edit")]
        public RedirectToRouteResult PromoteOperation(Guid operationListId, Guid operationId)
        {
            // How promotion reshapes the tree is decided by the service; this action only passes
            // the two ids and redirects.
            this.EventServiceClient.PromoteOperation(operationListId, operationId);
            return this.RedirectToAction(OperationListActionName, new RouteValueDictionary { { "id", operationListId } });
        }

        /// <summary>
        /// Demotes the specified operation so that it becomes a child
        /// of its next neighbour.
        /// </summary>
        /// <param name="operationListId">The id of the list containing the operation.</param>
        /// <param name="operationId">The operation to demote.</param>
        /// <returns>The operation list view.</returns>
        [EventBrokerAuthorize(Roles = "Elmerio.Event.Operations.Edit")]
        public RedirectToRouteResult DemoteOperation(Guid operationListId, Guid operationId)
        {
            // Demotion is likewise done by the service, followed by the same redirect to the list
            // page.
            this.EventServiceClient.DemoteOperation(operationListId, operationId);
            return this.RedirectToAction(OperationListActionName, new RouteValueDictionary { { "id", operationListId } });
        }

        /// <summary>
        /// Move the specified operation to the right of the list. 
        /// </summary>
        /// <param name="operationListId">The id of the list containing the operation.</param>
        /// <param name="operationId">The operation to move.</param>
        /// <returns>The operation list view.</returns>
        [EventBrokerAuthorize(Roles = "Elmerio.Event.Operations.Edit")]
        public RedirectToRouteResult MoveOperationNext(Guid operationListId, Guid operationId)
        {
            // Moves the operation to the next position through the service and redraws the list.
            this.EventServiceClient.MoveOperationNext(operationListId, operationId);
            return this.RedirectToAction(OperationListActionName, new RouteValueDictionary { { "id", operationListId } });
        }
        
        /// <summary>
        /// Moves the specified operation up the tree.
        /// </summary>
        /// <param name="operationListId">The id of the list the operation is contained in.</param>
        /// <param name="operationId">The id of the operation to move up the list.</param>
        /// <returns>The operation list view.</returns>
        [EventBrokerAuthorize(Roles = "Elmerio.Event.Operations.Edit")]
        public RedirectToRouteResult MoveOperationUp(Guid operationListId, Guid operationId)
        {
            // Moves the operation up through the service and redraws the list.
            this.EventServiceClient.MoveOperationUp(operationListId, operationId);
            return this.RedirectToAction(OperationListActionName, new RouteValueDictionary { { "id", operationListId } });
        }


        /// <summary>
        /// Show the screen to allow copying the specified operation list.
        /// </summary>
        /// <param name="operationListId">The id of the list to copy.</param>
        /// <returns>The view to copy the operation list.</returns>
        [EventBrokerAuthorize(Roles = "Elmerio.Event.Operations.Create")]
        public ActionResult CopyOperationList(Guid operationListId)
        {
            // The source name is shown on the copy form; the id is stored there as a string and
            // parsed back by the POST.
            string operationListToCopyName = this.EventServiceClient.GetOperationList(operationListId).Name;
            return
                View(
                    CopyOperationListViewName,
                    new CopyOperationListViewInformation
                        {
                            OperationListToCopyId = operationListId.ToString(),
                            SourceOperationListName = operationListToCopyName
                        });
        }

        /// <summary>
        /// Add a root operation to the specified operation list. This redirects to 
        /// the Create Plugin response to allow the user to select a plug-in.
        /// </summary>
        /// <param name="id">The operation list id.</param>
        /// <returns>The view of the Create Plug-in view.</returns>
        [EventBrokerAuthorize(Roles = "Elmerio.Event.Operations.Create")]
        public ActionResult AddRootOperationList(Guid id)
        {
            // A root operation has no parent, so Guid.Empty fills ParentOperationId; the anonymous
            // object's property names must match the parameters of
            // CreatePlugInOperationByRouteValues.
            return this.RedirectToAction(
                CreatePlugInOperationByRouteValuesAction, 
                new {
                        parentOperationId = Guid.Empty, 
                        operationListId = id, 
                        operationTreeItemType = OperationTreeItemType.Root, 
                        operationType = OperationType.Operation
                    });
        }
        #endregion

        #region Operation Creation
        /// <summary>
        /// Creates a new plug-in operation by setting route values.
        /// </summary>
        /// <param name="parentOperationId">The parent operation Id.</param>
        /// <param name="operationListId">The operation list Id.</param>
        /// <param name="operationTreeItemType">The operation tree item type.</param>
        /// <param name="operationType">The operation type.</param>
        /// <returns>The view to configure the new plug-in operation.</returns>
        [EventBrokerAuthorize(Roles = "Elmerio.Event.Operations.Create")]
        public ActionResult CreatePlugInOperationByRouteValues(
            Guid parentOperationId, Guid operationListId, OperationTreeItemType operationTreeItemType, OperationType operationType)
        {
            IDictionary<string, string> knownPluginViews;

            // Check operations and ordinary operations come from separate service lists; every
            // value other than CheckOperation gets the ordinary list.
            switch (operationType)
            {
                case OperationType.CheckOperation:
                    knownPluginViews = this.EventServiceClient.GetCheckOperations();
                    break;
                default:
                    knownPluginViews = this.EventServiceClient.GetOperations();
                    break;
            }

            // A new OperationId is generated here, but CreatePlugInOperation forwards only the
            // list, parent, tree position and chosen view, and each create handler generates its
            // own id again.
            return
                this.View(
                    CreatePlugInOperationActionName,
                    new PlugInOperationDetails
                        {
                            ParentOperationId = parentOperationId, 
                            OperationListId = operationListId, 
                            OperationId = Guid.NewGuid(), 
                            OperationTreeItemType = operationTreeItemType, 
                            PlugInViewNamesDictionary = new Dictionary<string, string>(knownPluginViews)
                        });
        }
        
        /// <summary>
        /// Redirects to the appropriate operation controls depending 
        /// on what the user selected in the drop down menu.
        /// </summary>
        /// <param name="plugInOperationDetails">The plug in operation 
        /// details to be used to redirect.</param>
        /// <returns>A redirect to the appropriate plug-in operation view.</returns>
        [EventBrokerAuthorize(Roles = "Elmerio.Event.Operations.Create")]
        public ActionResult CreatePlugInOperation(PlugInOperationDetails plugInOperationDetails)
        {
            string plugInName;
            // Only the success of this lookup matters; plugInName is not used afterwards, so an
            // unknown view key goes back to Index.
            if (!KnownPlugInOperationViewNamesDictionary.TryGetValue(
                plugInOperationDetails.SelectedPlugInOperationView, out plugInName))
            {
                // We do not know this selected Plugin view.
                return this.RedirectToAction(IndexActionName);
            }

            // Redirects to the GET CreateOperation with the view key as id; the tree position
            // travels as operationType because that is the name of CreateOperation's parameter.
            return
                this.RedirectToAction(
                    "CreateOperation", 
                    new
                        {
                            id = plugInOperationDetails.SelectedPlugInOperationView, 
                            operationListId = plugInOperationDetails.OperationListId, 
                            parentOperationId = plugInOperationDetails.ParentOperationId, 
                            operationType = plugInOperationDetails.OperationTreeItemType
                        });
        }
                
        /// <summary>
        /// Shows the user interface to modify an existing operation.
        /// </summary>
        /// <param name="operationListId">The Id of the operation list.</param>
        /// <param name="operationId">The Id of the operation.</param>
        /// <returns>A redirect to the operation list view.</returns>
        [EventBrokerAuthorize(Roles = "Elmerio.Event.Operations.Edit")]
        public ActionResult EditCheckOperation(Guid operationListId, Guid operationId)
        {
            // The check operation is a single property of the list, so operationId plays no part
            // in finding it.
            IOperationListInformation operationList = this.EventServiceClient.GetOperationList(operationListId);
            ICheckOperationConfigurationInformation operationToEdit =
                operationList.CheckOperation;

            // A check operation whose plug-in has no edit handler sends the user to Index without
            // a message.
            if (!this._EditCheckOperationResponseDictionary.ContainsKey(operationToEdit.PlugInName))
            {
                return this.RedirectToAction(IndexActionName);
            }

            // The handler receives the stored configuration and the list id, which it copies into
            // the form model.
            return this._EditCheckOperationResponseDictionary[operationToEdit.PlugInName](operationToEdit, operationListId);
        }
        
        #region Run Profile
        /// <summary>
        /// Creates a new run profile operation
        /// </summary>
        /// <param name="plugInConfigurationViewInformation">Created MA to run ConfigurationViewInformation.</param>
        /// <returns>A redirect to the run profile operation page.</returns>
        [EventBrokerAuthorize(Roles = "Elmerio.Event.Operations.Create")]
        public ActionResult CreateRunProfileOperationChooseManagementAgentByViewInformation(RunProfilePlugInConfigurationViewInformation plugInConfigurationViewInformation)
        {
            try
            {
                // RefreshAgent runs before the management agent names are read; any exception from
                // either call ends in the FIM agent error redirect.
                this.EventServiceClient.RefreshAgent(plugInConfigurationViewInformation.AgentId);
                plugInConfigurationViewInformation.ApplicableManagementAgents = this.EventServiceClient.GetManagementAgentNames(plugInConfigurationViewInformation.AgentId);
            }
            catch (Exception)
            {
                return this.HandleFIMAgentException(plugInConfigurationViewInformation);
            }
            // Renders the management agent list with the chosen agent kept in the model.
            return this.View(CreateRunProfileOperationChooseManagementAgentAction, plugInConfigurationViewInformation);
        }
        #endregion
        #endregion

        #region Operation Views
        /// <summary>
        /// Creates a new plug-in operation.
        /// </summary>
        /// <param name="plugInConfigurationView">The identity broker create plugin information.</param>
        /// <returns>A redirect to the Operation view.</returns>
        [HttpPost]
        [EventBrokerAuthorize(Roles = "Elmerio.Event.Operations.Create")]
        public ActionResult CreateTestOperation(DefaultPlugInConfigurationInformationView plugInConfigurationView)
        {
            // Nothing is saved here: a valid post only redirects to the list page, and an invalid
            // one redisplays CreateTestPlugInOperation.
            if (this.ModelState.IsValid)
            {
                return this.RedirectToAction(OperationListActionName, new RouteValueDictionary { { "id", plugInConfigurationView.OperationListId } });
            }

            return this.View("CreateTestPlugInOperation", plugInConfigurationView);
        }

        #region Run Profile
        /// <summary>
        /// Processes the management agent selection screen for creating a run profile operation.
        /// </summary>
        /// <param name="plugInConfigurationView">The view information containing the selected management agent.</param>
        /// <returns>The view to assign a run profile to a run profile operation.</returns>
        [EventBrokerAuthorize(Roles = "Elmerio.Event.Operations.Create")]
        [HttpPost]
        [HandleError(Order = 1)]
        [HandleError(ExceptionType = typeof(UnauthorizedAccessException), Order = 2, View = "FIMAccessDenied")]
        public ActionResult CreateRunProfileOperationChooseFIMAgent(RunProfilePlugInConfigurationViewInformation plugInConfigurationView)
        {
            // Only the management agent lookup is inside the try, so the HandleError attributes
            // cover exceptions raised outside it; UnauthorizedAccessException maps to the
            // FIMAccessDenied view.
            try
            {
                plugInConfigurationView.ApplicableManagementAgents = this.EventServiceClient.GetManagementAgentNames(plugInConfigurationView.AgentId);
            }
            catch (Exception)
            {
                return this.HandleFIMAgentException(plugInConfigurationView);
            }

            // RedirectToAction turns the model's properties into route values; the target action
            // refreshes the agent and loads the management agent names again itself.
            return this.RedirectToAction(CreateRunProfileOperationChooseManagementAgentByViewInformationAction, plugInConfigurationView);
        }

        /// <summary>
        /// Processes the management agent selection screen for creating a run profile operation.
        /// </summary>
        /// <param name="plugInConfigurationView">The view information containing the selected management agent.</param>
        /// <returns>The view to assign a run profile to a run profile operation.</returns>
        [EventBrokerAuthorize(Roles = "Elmerio.Event.Operations.Create")]
        [HttpPost]
        public ActionResult CreateRunProfileOperationSelectManagementAgent(RunProfilePlugInConfigurationViewInformation plugInConfigurationView)
        {
            try
            {
                // ManagementAgentGuid arrives as a string; new Guid throws on a null or malformed
                // value, and that exception is caught with the service errors and ends in the FIM
                // agent error redirect.
                plugInConfigurationView.ApplicableRunProfiles = this.EventServiceClient.GetManagementAgentRunProfiles(
                    plugInConfigurationView.AgentId, new Guid(plugInConfigurationView.ManagementAgentGuid));
            }
            catch (Exception)
            {
                return this.HandleFIMAgentException(plugInConfigurationView);
            }

            // Shows the run profile page with the loaded run profiles.
            return this.View(CreateRunProfileOperationAction, plugInConfigurationView);
        }

        /// <summary>
        /// Displays the information for an Outgoing PlugIn Operation.
        /// </summary>
        /// <param name="plugInConfigurationView">The plugin information for the Outgoing PlugIn.</param>
        /// <returns>A view a redirect to the Outgoing Change view.</returns>
        [EventBrokerAuthorize(Roles = "Elmerio.Event.Operations.Create")]
        [HttpPost]
        public ActionResult CreateOutgoingPendingPlugInOperation(OutgoingPendingPlugInConfigurationViewInformation plugInConfigurationView)
        {
            // A valid agent choice moves on to the management agent step; an invalid one reloads
            // the FIM agents and redisplays the agent step.
            if (this.ModelState.IsValid)
            {
                try
                {
                    // The agent is refreshed before its management agents are listed, as in the
                    // run profile flow.
                    this.EventServiceClient.RefreshAgent(plugInConfigurationView.AgentId);
                    plugInConfigurationView.ApplicableManagementAgents = this.EventServiceClient.GetManagementAgentNames(plugInConfigurationView.AgentId);
                }
                catch (Exception)
                {
                    return this.HandleFIMAgentException(plugInConfigurationView);
                }

                return this.View(CreateOutgoingPendingPlugInOperationChooseManagementAgentAction, plugInConfigurationView);
            }
            
            // The agent list is loaded again before the form is shown a second time.
            plugInConfigurationView.ApplicableAgents = this.EventServiceClient.GetAgents("Elmerio.EventBroker.Agent.FIM");
            return this.View(CreateOutgoingPendingOperationAction, plugInConfigurationView);
        }

        /// <summary>
        /// Shared failure path for every FIM agent lookup: the exception is discarded, a fixed
        /// message goes to TempData and the user lands on the page of the list being configured.
        /// </summary>
        private ActionResult HandleFIMAgentException(PlugInConfigurationInformationViewBase plugInConfigurationView)
        {
            this.TempData[TempDataMessageName] = OperationControllerResources.FIMAgentErrorMessage;
            return this.RedirectToAction(
                OperationListActionName, 
                new RouteValueDictionary { { "id", plugInConfigurationView.OperationListId } });
        }
        #endregion

        #region Schedule View
        /// <summary>
        /// Shows the view to create a new schedule.
        /// </summary>
        /// <param name="operationListId">The operation list to create the schedule for.</param>
        /// <returns>The create schedule view.</returns>
        [EventBrokerAuthorize(Roles = "Elmerio.Event.Operations.Edit")]
        public ActionResult CreateSchedule(Guid operationListId)
        {
            // Only the list id is set; EditMode keeps its default, so the POST adds a new timing.
            return View(
                    "CreateSchedule", 
                    new CreateScheduleViewInformation { OperationListId = operationListId });
        }

        /// <summary>
        /// Creates a new schedule.
        /// </summary>
        /// <param name="scheduleViewInformation">The information for the new schedule.</param>
        /// <returns>The operation list view displaying schedules.</returns>
        [EventBrokerAuthorize(Roles = "Elmerio.Event.Operations.Edit")]
        [HttpPost]
        public ActionResult CreateSchedule(CreateScheduleViewInformation scheduleViewInformation)
        {
            if (this.ModelState.IsValid)
            {
                // The adapter turns the form into an ITiming; EditMode then decides between
                // updating an existing timing and adding a new one.
                ITiming timing = this._CreateScheduleViewTwoWayAdapter.Transform(scheduleViewInformation);
                if (scheduleViewInformation.EditMode)
                {
                    this.EventServiceClient.UpdateExistingTiming(scheduleViewInformation.OperationListId, timing);
                }
                else
                {
                    this.EventServiceClient.AddNewTiming(scheduleViewInformation.OperationListId, timing);
                }

                return
                    this.RedirectToAction(OperationListActionName, new RouteValueDictionary { { "id", scheduleViewInformation.OperationListId } });
            }

            // Invalid input redisplays the same form with the posted values.
            return this.View("CreateSchedule", scheduleViewInformation);
        }

        /// <summary>
        /// Edits an existing schedule.
        /// </summary>
        /// <param name="operationListId">The operationListId the schedule is a member of.</param>
        /// <param name="timingId">The id of the schedule to edit.</param>
        /// <returns>The create schedule view containing the schedule information.</returns>
        [EventBrokerAuthorize(Roles = "Elmerio.Event.Operations.Edit")]
        public ActionResult EditSchedule(Guid operationListId, Guid timingId)
        {
            var operationList = this.EventServiceClient.GetOperationList(operationListId);
            // An unknown timing id is answered with a message that names both the timing and the
            // list.
            if (!operationList.Schedule.Timings.ContainsKey(timingId))
            {
                this.TempData[TempDataMessageName] = string.Format(
                    OperationControllerResources.ScheduleNonExistantTemplate,
                    timingId,
                    operationListId);
                return this.RedirectToAction(IndexActionName);
            }

            // Reverse conversion of the stored timing; TimingId and EditMode are set afterwards so
            // the shared CreateSchedule form posts back as an update of this timing.
            var viewInformation = this._CreateScheduleViewTwoWayAdapter.Transform(operationList.Schedule.Timings[timingId]);
            viewInformation.TimingId = timingId;
            viewInformation.EditMode = true;
            return this.View("CreateSchedule", viewInformation);
        }
        #endregion

        #region Delete Schedule View
        /// <summary>
        /// Deletes a schedule.
        /// </summary>
        /// <param name="operationListId">The OperationList that owns the schedule.</param>
        /// <param name="timingId">The id of the schedule to delete.</param>
        /// <returns>A view to confirm deleting the schedule.</returns>
        [EventBrokerAuthorize(Roles = "Elmerio.Event.Operations.Edit")]
        public ActionResult DeleteSchedule(Guid operationListId, Guid timingId)
        {
            // Loads the timing so the confirmation page can show it; the POST below deletes by id
            // only.
            var timingToDelete = this.EventServiceClient.GetOperationList(operationListId).Schedule.Timings[timingId];

            var deleteScheduleViewInformation = new DeleteScheduleViewInformation
                                                    {
                                                        OperationListId = operationListId,
                                                        TimingToDelete = timingToDelete,
                                                        TimingId = timingId
                                                    };
            
            return this.View("DeleteSchedule", deleteScheduleViewInformation);
        }

        /// <summary>
        /// Deletes the schedule.
        /// </summary>
        /// <param name="deleteScheduleViewInformation">
        /// The schedule to delete.
        /// </param>
        /// <returns>
        /// The operation list view.
        /// </returns>
        [EventBrokerAuthorize(Roles = "Elmerio.Event.Operations.Edit")]
        [HttpPost]
        public ActionResult DeleteSchedule(DeleteScheduleViewInformation deleteScheduleViewInformation)
        {
            // Deletes by list and timing id, then redraws the list page.
            this.EventServiceClient.DeleteTiming(deleteScheduleViewInformation.OperationListId, deleteScheduleViewInformation.TimingId);
            return this.RedirectToAction(OperationListActionName, new RouteValueDictionary { { "id", deleteScheduleViewInformation.OperationListId } });
        }
        #endregion

        #region Copy Operation List
        /// <summary>
        /// Copies an existing operation list.
        /// </summary>
        /// <param name="copyOperationListViewInformation">The information required to copy an operation list.</param>
        /// <returns>The view with the operation lists.</returns>
        [HttpPost]
        [EventBrokerAuthorize(Roles = "Elmerio.Event.Operations.Create")]
        public ActionResult CopyOperationList(CopyOperationListViewInformation copyOperationListViewInformation)
        {
            if (this.ModelState.IsValid)
            {
                // OperationListToCopyId is the string the GET form stored; new Guid parses it and
                // throws FormatException if it is not a valid Guid.
                this.EventServiceClient.CopyOperationList(
                   new Guid(copyOperationListViewInformation.OperationListToCopyId),
                   copyOperationListViewInformation.NewOperationListName);

                // After a copy the user goes to Index, where the new list appears under its new
                // name.
                return this.RedirectToAction(IndexActionName);
            }

            return this.View(CopyOperationListViewName, copyOperationListViewInformation);
        }

        /// <summary>
        /// Check operations are set, not added: create and edit use the same call and EditMode is
        /// not consulted. Service faults propagate to the caller, which decides which ones to
        /// catch.
        /// </summary>
        private void SaveCheckOperation(
            IPlugInConfigurationInformationViewBase plugInConfigurationView,
            ICheckOperationConfigurationInformation operationConfigurationInformation)
        {
            this.EventServiceClient.SetCheckOperation(
                plugInConfigurationView.OperationListId,
                operationConfigurationInformation);
        }

        private void SaveOperation(
            IPlugInConfigurationInformationViewBase plugInConfigurationView,
            IOperationConfigurationInformation operationConfigurationInformation)
        {
                // Edit mode updates the operation in place by its OperationId and ignores the tree
                // position.
                if (plugInConfigurationView.EditMode)
                {
                        this.EventServiceClient.UpdateOperation(
                            plugInConfigurationView.OperationListId,
                            operationConfigurationInformation.OperationId,
                            operationConfigurationInformation);
                        return;
                }
            
                // New operations are placed by OperationTreeItemType: Child under
                // ParentOperationId, Next with ParentOperationId as the anchor, Root at the top of
                // the list; any other value saves nothing and shows no message.
                switch (plugInConfigurationView.OperationTreeItemType)
                    {
                    case OperationTreeItemType.Child:
                        try
                        {
                            this.EventServiceClient.AddChildOperation(
                                        plugInConfigurationView.OperationListId,
                                            plugInConfigurationView.ParentOperationId,
                                            operationConfigurationInformation);
                        }
                        catch (FaultException<ElmerioLicenseViolationFault> e)
                        {
                            // License violations become a TempData message while the caller still
                            // redirects to the list page; other faults propagate.
                            this.TempData[TempDataMessageName] = e.Message;
                        }

                        break;
                    case OperationTreeItemType.Next:
                        try
                        {
                        // Next adds the operation relative to ParentOperationId with the same
                        // license fault handling as Child.
                        this.EventServiceClient.AddNextOperation(
                                plugInConfigurationView.OperationListId,
                                plugInConfigurationView.ParentOperationId,
                                operationConfigurationInformation);
                        }
                        catch (FaultException<ElmerioLicenseViolationFault> e)
                        {
                            this.TempData[TempDataMessageName] = e.Message;
                        }

                        break;
                    case OperationTreeItemType.Root:
                        try
                        {
                        // Root needs no anchor id, only the list.
                        this.EventServiceClient.AddOperation(plugInConfigurationView.OperationListId, operationConfigurationInformation);
                        }
                        catch (FaultException<ElmerioLicenseViolationFault> e)
                        {
                            this.TempData[TempDataMessageName] = e.Message;
                        }

                        break;
                    }
        }
        #endregion

        /// <summary>
        /// Creates a new operation of the specified type.
        /// </summary>
        /// <param name="id">The type of operation to create</param>
        /// <param name="operationListId">The Id of the Operation List to add the new operation to</param>
        /// <param name="parentOperationId">Id of the parent operation if one is required</param>
        /// <param name="operationType">The type of operation : root, child, next etc.</param>
        /// <returns>An action result - usually this will contain the configuration parameters
        /// required for the selected operation type - for example the identity broker operation
        /// configuration view.</returns>
        [EventBrokerAuthorize(Roles = "Elmerio.Event.Operations.Create")]
        public ActionResult CreateOperation(
            string id,
            Guid operationListId,
            Guid parentOperationId,
            OperationTreeItemType operationType)
        {
            ActionResult actionResult;
            // id is the plug-in name; a known one renders that plug-in's blank form with the list,
            // parent and tree position from the route.
            if (this._CreateOperationResponseDictionary.ContainsKey(id))
            {
                actionResult = this._CreateOperationResponseDictionary[id](
                    operationListId,
                    parentOperationId,
                    operationType);
            }
            else
            {
                // The message names the unknown plug-in.
                this.TempData[TempDataMessageName] = string.Format(OperationControllerResources.CreateOperationPlugInDoesNotExistMessage, id);
                // The explicit controller name Operation leads to this controller's OperationList
                // page for the list.
                actionResult = RedirectToAction(OperationListActionName, "Operation", new { id = operationListId });
            }
            
            return actionResult;
        }

        /// <summary>
        /// Adds an operation to the specified list.
        /// </summary>
        /// <param name="operation">The information to add to the operation.</param>
        /// <returns>The view or a redirect to the Operation list view.</returns>
        [HttpPost]
        public ActionResult CreateOperation(PlugInConfigurationInformationViewBase operation)
        {
            // Stays null when no handler matches the posted PlugInName; ASP.NET MVC turns a null
            // result into an empty response.
            ActionResult actionResult = null;

            // This overload has no role attribute of its own, so the role is checked here from the
            // posted EditMode: Edit when updating, Create when adding. The class-level attribute
            // still runs as well.
            if (!this.User.IsInRole(operation.EditMode ? "Elmerio.Event.Operations.Edit" : "Elmerio.Event.Operations.Create"))
            {
                return this.RedirectToAction("Unauthorized", "Error");
            }

            try
            {
                // Called only to confirm that the list exists; a configuration fault redirects to
                // Index with a message, while other exceptions are not caught here.
                this.EventServiceClient.GetOperationList(operation.OperationListId);
            }
            catch (FaultException<ElmerioConfigurationFault>)
            {
                this.TempData[TempDataMessageName] = OperationControllerResources.OperationListDoesNotExist;
                return this.RedirectToAction(IndexActionName);
            }

            if (this._CreateOrEditOperationResultResponseDictionary.ContainsKey(operation.PlugInName))
            {
                // The handler rebinds the request into its own view model, because the parameter
                // here is the shared base type and binds only that type's properties.
                return this._CreateOrEditOperationResultResponseDictionary[operation.PlugInName]();
            }

            return actionResult;
        }
        
        /// <summary>
        /// Shows the user interface to modify an existing operation.
        /// </summary>
        /// <param name="operationListId">The Id of the operation list.</param>
        /// <param name="operationId">The Id of the operation.</param>
        /// <returns>A redirect to the operation list view.</returns>
        [EventBrokerAuthorize(Roles = "Elmerio.Event.Operations.Edit")]
        public ActionResult EditOperation(Guid operationListId, Guid operationId)
        {
            IOperationListInformation operationList = this.EventServiceClient.GetOperationList(operationListId);

            ITree<IOperationConfigurationInformation> operations = operationList.Operations;
            // Finds the stored operation by OperationId in the list's tree.
            Func<IOperationConfigurationInformation, Guid> selector = key => key.OperationId;
            IOperationConfigurationInformation operationToEdit =
                operations.FindItem(operationId, selector, this._GuidComparer).Value;
            
            // An operation whose plug-in has no edit handler falls back to Index without a
            // message.
            if (this._EditOperationResponseDictionary.ContainsKey(operationToEdit.PlugInName))
            {
                return this._EditOperationResponseDictionary[operationToEdit.PlugInName](
                    operationToEdit,
                    operationListId);
            }

            return this.RedirectToAction(IndexActionName);
        }

        /// <summary>
        /// Create-form handlers each build their plug-in's view model with a new OperationId and
        /// the list, parent and tree position from the route, then render the plug-in's form. Forms
        /// that choose an agent also get ApplicableAgents for the matching agent type string.
        /// </summary>
        private ActionResult CreateIdentityBrokerOperationResponse(
            Guid operationListId, Guid parentOperationId, OperationTreeItemType operationType)
        {
            ActionResult actionResult =
                this.View(
                    CreateIdentityBrokerChangesPlugInOperationActionName,
                    new IdentityBrokerChangesPlugInConfigurationViewInformation
                    {
                        OperationId = Guid.NewGuid(),
                        OperationListId = operationListId,
                        ParentOperationId = parentOperationId,
                        OperationTreeItemType = operationType,
                        ApplicableAgents = this.EventServiceClient.GetAgents("Elmerio.EventBroker.Agent.IdentityBroker")
                    });
            return actionResult;
        }

        /// <summary>
        /// Clear run history uses FIM agents, so that agent type fills the choices.
        /// </summary>
        private ActionResult CreateClearRunHistoryOperationResponse(
            Guid operationListId, Guid parentOperationId, OperationTreeItemType operationType)
        {
            ActionResult actionResult =
                this.View(
                    ClearRunHistoryPlugInOperationAction,
                    new ClearRunHistoryPlugInConfigurationViewInformation
                    {
                        OperationId = Guid.NewGuid(),
                        OperationListId = operationListId,
                        ParentOperationId = parentOperationId,
                        OperationTreeItemType = operationType,
                        ApplicableAgents = this.EventServiceClient.GetAgents("Elmerio.EventBroker.Agent.FIM")
                    });
            return actionResult;
        }

        /// <summary>
        /// No agent list is loaded for file changes.
        /// </summary>
        private ActionResult CreateFileChangesOperationResponse(
            Guid operationListId, Guid parentOperationId, OperationTreeItemType operationType)
        {
            ActionResult actionResult =
                this.View(
                    CreateFileChangesPlugInOperationAction,
                    new FileChangesPlugInConfigurationViewInformation
                    {
                        OperationId = Guid.NewGuid(),
                        OperationListId = operationListId,
                        ParentOperationId = parentOperationId,
                        OperationTreeItemType = operationType,
                    });
            return actionResult;
        }

        /// <summary>
        /// File commit also renders without an agent list.
        /// </summary>
        private ActionResult CreateFileChangesCommitOperationResponse(
            Guid operationListId, Guid parentOperationId, OperationTreeItemType operationType)
        {
            ActionResult actionResult =
                this.View(
                    CreateFileCommitPlugInOperationAction,
                    new FileCommitPlugInConfigurationViewInformation
                    {
                        OperationId = Guid.NewGuid(),
                        OperationListId = operationListId,
                        ParentOperationId = parentOperationId,
                        OperationTreeItemType = operationType,
                    });
            return actionResult;
        }

        /// <summary>
        /// SQLTimeout starts at DefaultTimeout, 25, and the agents are those of the SQL Server
        /// agent type.
        /// </summary>
        private ActionResult CreateSQLServerChangesOperationResponse(
            Guid operationListId, Guid parentOperationId, OperationTreeItemType operationType)
        {
            ActionResult actionResult =
                this.View(
                    CreateSQLServerChangesPlugInOperationAction,
                    new SQLServerChangesPlugInConfigurationViewInformation
                    {
                        OperationId = Guid.NewGuid(),
                        OperationListId = operationListId,
                        ParentOperationId = parentOperationId,
                        OperationTreeItemType = operationType,
                        SQLTimeout = DefaultTimeout,
                        ApplicableAgents = this.EventServiceClient.GetAgents("Elmerio.EventBroker.Agent.SQLServer")
                    });
            return actionResult;
        }

        /// <summary>
        /// Same defaults as SQL Server changes: DefaultTimeout and the SQL Server agent list.
        /// </summary>
        private ActionResult CreateSQLServerExecuteOperationResponse(
            Guid operationListId, Guid parentOperationId, OperationTreeItemType operationType)
        {
            ActionResult actionResult =
                this.View(
                    CreateSQLServerExecutePlugInOperationAction,
                    new SQLServerExecutePlugInConfigurationViewInformation
                    {
                        OperationId = Guid.NewGuid(),
                        OperationListId = operationListId,
                        ParentOperationId = parentOperationId,
                        OperationTreeItemType = operationType,
                        SQLTimeout = DefaultTimeout,
                        ApplicableAgents = this.EventServiceClient.GetAgents("Elmerio.EventBroker.Agent.SQLServer")
                    });
            return actionResult;
        }

        /// <summary>
        /// PowerShell forms need no agent list.
        /// </summary>
        private ActionResult CreatePowershellOperationResponse(
            Guid operationListId, Guid parentOperationId, OperationTreeItemType operationType)
        {
            ActionResult actionResult =
                this.View(
                    CreatePowerShellPlugInOperationAction,
                    new PowerShellPlugInConfigurationViewInformation
                    {
                        OperationId = Guid.NewGuid(),
                        OperationListId = operationListId,
                        ParentOperationId = parentOperationId,
                        OperationTreeItemType = operationType,
                    });
            return actionResult;
        }

        /// <summary>
        /// Same shape as the PowerShell form, with no agents.
        /// </summary>
        private ActionResult CreatePowershellFunctionOperationResponse(
            Guid operationListId, Guid parentOperationId, OperationTreeItemType operationType)
        {
            ActionResult actionResult =
                this.View(
                    CreatePowerShellFunctionPlugInOperationAction,
                    new PowerShellFunctionPlugInConfigurationViewInformation
                    {
                        OperationId = Guid.NewGuid(),
                        OperationListId = operationListId,
                        ParentOperationId = parentOperationId,
                        OperationTreeItemType = operationType,
                    });
            return actionResult;
        }

        /// <summary>
        /// AD changes offers the agents of the AD agent type.
        /// </summary>
        private ActionResult CreateADChangesOperationResponse(
            Guid operationListId, Guid parentOperationId, OperationTreeItemType operationType)
        {
            ActionResult actionResult =
                this.View(
                    CreateADChangesPlugInOperationAction,
                    new ADChangesPlugInConfigurationViewInformation
                    {
                        OperationId = Guid.NewGuid(),
                        OperationListId = operationListId,
                        ParentOperationId = parentOperationId,
                        OperationTreeItemType = operationType,
                        ApplicableAgents = this.EventServiceClient.GetAgents("Elmerio.EventBroker.Agent.AD")
                    });
            return actionResult;
        }

        /// <summary>
        /// AD commit renders without an agent list.
        /// </summary>
        private ActionResult CreateADChangesCommitOperationResponse(
            Guid operationListId, Guid parentOperationId, OperationTreeItemType operationType)
        {
            ActionResult actionResult =
                this.View(
                    CreateADCommitPlugInOperationAction,
                    new ADCommitPlugInConfigurationViewInformation
                    {
                        OperationId = Guid.NewGuid(),
                        OperationListId = operationListId,
                        ParentOperationId = parentOperationId,
                        OperationTreeItemType = operationType,
                    });
            return actionResult;
        }

        /// <summary>
        /// AD sync changes also draws its agents from the AD agent type.
        /// </summary>
        private ActionResult CreateADSyncChangesOperationResponse(
            Guid operationListId, Guid parentOperationId, OperationTreeItemType operationType)
        {
            ActionResult actionResult =
                this.View(
                    CreateADSyncChangesPlugInOperationAction,
                    new ADSyncChangesPlugInConfigurationViewInformation
                    {
                        OperationId = Guid.NewGuid(),
                        OperationListId = operationListId,
                        ParentOperationId = parentOperationId,
                        OperationTreeItemType = operationType,
                        ApplicableAgents = this.EventServiceClient.GetAgents("Elmerio.EventBroker.Agent.AD")
                    });
            return actionResult;
        }

        /// <summary>
        /// AD sync commit renders without an agent list.
        /// </summary>
        private ActionResult CreateADSyncChangesCommitOperationResponse(
            Guid operationListId, Guid parentOperationId, OperationTreeItemType operationType)
        {
            ActionResult actionResult =
                this.View(
                    CreateADSyncCommitPlugInOperationAction,
                    new ADSyncCommitPlugInConfigurationViewInformation
                    {
                        OperationId = Guid.NewGuid(),
                        OperationListId = operationListId,
                        ParentOperationId = parentOperationId,
                        OperationTreeItemType = operationType,
                    });
            return actionResult;
        }

        /// <summary>
        /// OpenLDAP changes offers OpenLDAP agents; the posted choice goes through the OpenLDAP
        /// adapter, which files it under Agent.
        /// </summary>
        private ActionResult CreateLDAPDirectoryChangesOperationResponse(
            Guid operationListId, Guid parentOperationId, OperationTreeItemType operationType)
        {
            ActionResult actionResult =
                this.View(
                    CreateLDAPDirectoryChangesOperationAction,
                    new LDAPDirectoryChangesPlugInConfigurationViewInformation
                    {
                        OperationId = Guid.NewGuid(),
                        OperationListId = operationListId,
                        ParentOperationId = parentOperationId,
                        OperationTreeItemType = operationType,
                        ApplicableAgents = this.EventServiceClient.GetAgents("Elmerio.EventBroker.Agent.OpenLDAP")
                    });
            return actionResult;
        }

        /// <summary>
        /// OpenLDAP commit renders without an agent list.
        /// </summary>
        private ActionResult CreateLDAPDirectoryChangesCommitOperationResponse(
            Guid operationListId, Guid parentOperationId, OperationTreeItemType operationType)
        {
            ActionResult actionResult =
                this.View(
                    CreateLDAPDirectoryCommitPlugInOperationAction,
                    new LDAPDirectoryCommitPlugInConfigurationViewInformation
                    {
                        OperationId = Guid.NewGuid(),
                        OperationListId = operationListId,
                        ParentOperationId = parentOperationId,
                        OperationTreeItemType = operationType,
                    });
            return actionResult;
        }

        /// <summary>
        /// Instead of rendering a form directly, the number of FIM agents decides which page comes
        /// first.
        /// </summary>
        private ActionResult CreateRunProfileOperationResponse(
            Guid operationListId, Guid parentOperationId, OperationTreeItemType operationType)
        {
            var plugInConfigurationInformationView = new RunProfilePlugInConfigurationViewInformation
            {
                OperationId = Guid.NewGuid(),
                OperationListId = operationListId,
                ParentOperationId = parentOperationId,
                OperationTreeItemType = operationType,
                ApplicableAgents = this.EventServiceClient.GetAgents("Elmerio.EventBroker.Agent.FIM")
            };

            return this.DetermineRunProfilePageBasedOnAgentCount(plugInConfigurationInformationView);
        }

        private ActionResult DetermineRunProfilePageBasedOnAgentCount(RunProfilePlugInConfigurationViewInformation runProfileViewInformation)
        {
            // Exactly one FIM agent: it is chosen automatically and the agent page is skipped.
            // With none or several the chooser view is shown; with two it offers both, with none
            // it has nothing to offer.
            if (runProfileViewInformation.ApplicableAgents.Count() == 1)
            {
                Guid agentId = runProfileViewInformation.ApplicableAgents.First().Id;
                // Overwrites any AgentId already on the model, edits included, with the only
                // agent.
                runProfileViewInformation.AgentId = agentId;
                try
                {
                    // The management agent names are loaded inside the try so that a failing agent
                    // is reported before any redirect.
                    runProfileViewInformation.ApplicableManagementAgents = this.EventServiceClient.GetManagementAgentNames(agentId);
                }
                catch (Exception)
                {
                    return this.HandleFIMAgentException(runProfileViewInformation);
                }
                
                // The model is passed as route values, and the target action refreshes the agent
                // and loads the management agents again.
                return this.RedirectToAction(CreateRunProfileOperationChooseManagementAgentByViewInformationAction, runProfileViewInformation);
            }

            return this.View(CreateRunProfileOperationChooseFIMAgentAction, runProfileViewInformation);
        }

        /// <summary>
        /// Same single-agent shortcut as run profiles, but here the management agent step is
        /// rendered directly instead of by redirect, and RefreshAgent runs before the names are
        /// read.
        /// </summary>
        private ActionResult CreateOutgoingPendingOperationResponse(Guid operationListId, Guid parentOperationId, OperationTreeItemType operationType)
        {
            OutgoingPendingPlugInConfigurationViewInformation outgoingOperationView = new OutgoingPendingPlugInConfigurationViewInformation
            {
                OperationId = Guid.NewGuid(),
                OperationListId = operationListId,
                ParentOperationId = parentOperationId,
                OperationTreeItemType = operationType,
                ApplicableAgents = this.EventServiceClient.GetAgents("Elmerio.EventBroker.Agent.FIM")
            };

            Guid agentId;
            if (outgoingOperationView.ApplicableAgents.Count() == 1)
            {
                agentId = outgoingOperationView.ApplicableAgents.First().Id;
                outgoingOperationView.AgentId = agentId;
                try
                {
                    this.EventServiceClient.RefreshAgent(agentId);
                    outgoingOperationView.ApplicableManagementAgents = this.EventServiceClient.GetManagementAgentNames(agentId);
                }
                catch (Exception)
                {
                    return this.HandleFIMAgentException(outgoingOperationView);
                }

                // Shows the management agent step with the auto-chosen agent.
                return this.View(CreateOutgoingPendingPlugInOperationChooseManagementAgentAction, outgoingOperationView);
            }

            // With zero or several FIM agents the user picks one first.
            return this.View(CreateOutgoingPendingOperationAction, outgoingOperationView);
        }

        /// <summary>
        /// Edit handlers rebuild the form from stored configuration with the plug-in's factory, set
        /// EditMode so the POST updates instead of adding, restore OperationListId and reload
        /// agents where the form needs them; they render the same views as create.
        /// </summary>
        private ActionResult EditClearRunHistoryOperationResponse(
            IOperationConfigurationInformation operationToEdit,
            Guid operationListId)
        {
            var plugInViewInfo = this._ClearRunHistoryPluginConfigurationViewFactory.CreateComponent(operationToEdit);
            plugInViewInfo.EditMode = true;
            plugInViewInfo.OperationListId = operationListId;
            plugInViewInfo.ApplicableAgents = this.EventServiceClient.GetAgents("Elmerio.EventBroker.Agent.FIM");

            return this.View(ClearRunHistoryPlugInOperationAction, plugInViewInfo);
        }

        private ActionResult EditFileChangesCommitOperationResponse(
            IOperationConfigurationInformation operationToEdit,
            Guid operationListId)
        {
            // File commit edits load no agent list, matching its create form.
            var plugInViewInfo = this._FileCommitPluginConfigurationViewFactory.CreateComponent(operationToEdit);
            plugInViewInfo.EditMode = true;
            plugInViewInfo.OperationListId = operationListId;

            return this.View(CreateFileCommitPlugInOperationAction, plugInViewInfo);
        }

        private ActionResult EditSQLServerExecuteOperationResponse(
            IOperationConfigurationInformation operationToEdit,
            Guid operationListId)
        {
            // SQL Server execute edits reload the SQL Server agents.
            var plugInViewInfo = this._SQLServerExecutePluginConfigurationViewFactory.CreateComponent(operationToEdit);
            plugInViewInfo.OperationListId = operationListId;
            plugInViewInfo.EditMode = true;
            plugInViewInfo.ApplicableAgents = this.EventServiceClient.GetAgents("Elmerio.EventBroker.Agent.SQLServer");

            return this.View(CreateSQLServerExecutePlugInOperationAction, plugInViewInfo);
        }

        private ActionResult EditPowerShellOperationResponse(
            IOperationConfigurationInformation operationToEdit,
            Guid operationListId)
        {
            // PowerShell edits need no agents.
            var plugInViewInfo = this._PowerShellPluginConfigurationViewFactory.CreateComponent(operationToEdit);
            plugInViewInfo.OperationListId = operationListId;
            plugInViewInfo.EditMode = true;

            return this.View(CreatePowerShellPlugInOperationAction, plugInViewInfo);
        }

        private ActionResult EditPowerShellFunctionOperationResponse(
            IOperationConfigurationInformation operationToEdit,
            Guid operationListId)
        {
            // PowerShell function edits need no agents either.
            var plugInViewInfo = this._PowerShellFunctionPluginConfigurationViewFactory.CreateComponent(operationToEdit);
            plugInViewInfo.OperationListId = operationListId;
            plugInViewInfo.EditMode = true;

            return this.View(CreatePowerShellFunctionPlugInOperationAction, plugInViewInfo);
        }

        private ActionResult EditADChangesCommitOperationResponse(
            IOperationConfigurationInformation operationToEdit,
            Guid operationListId)
        {
            // AD commit edits render without agents.
            var plugInViewInfo = this._ADCommitPluginConfigurationViewFactory.CreateComponent(operationToEdit);
            plugInViewInfo.OperationListId = operationListId;
            plugInViewInfo.EditMode = true;

            return this.View(CreateADCommitPlugInOperationAction, plugInViewInfo);
        }

        private ActionResult EditADSyncChangesCommitOperationResponse(
            IOperationConfigurationInformation operationToEdit,
            Guid operationListId)
        {
            // Uses the AD sync commit factory and view.
            var plugInViewInfo = this._ADSyncCommitPluginConfigurationViewFactory.CreateComponent(operationToEdit);
            plugInViewInfo.EditMode = true;
            plugInViewInfo.OperationListId = operationListId;

            return this.View(CreateADSyncCommitPlugInOperationAction, plugInViewInfo);
        }

        private ActionResult EditLDAPDirectoryChangesCommitOperationResponse(
            IOperationConfigurationInformation operationToEdit,
            Guid operationListId)
        {
            // OpenLDAP commit edits render without agents.
            var plugInViewInfo = this._LDAPDirectoryCommitPlugInConfigurationViewFactory.CreateComponent(operationToEdit);
            plugInViewInfo.EditMode = true;
            plugInViewInfo.OperationListId = operationListId;

            return this.View(CreateLDAPDirectoryCommitPlugInOperationAction, plugInViewInfo);
        }

        private ActionResult EditRunProfileOperationResponse(
            IOperationConfigurationInformation operationToEdit,
            Guid operationListId)
        {
            var plugInViewInfo = this._RunProfilePluginConfigurationViewFactory.CreateComponent(operationToEdit);
            // Agents must be set before DetermineRunProfilePageBasedOnAgentCount, which counts
            // them; with a single FIM agent the edit redirects like a new run profile.
            plugInViewInfo.ApplicableAgents = this.EventServiceClient.GetAgents("Elmerio.EventBroker.Agent.FIM");
            plugInViewInfo.OperationListId = operationListId;
            plugInViewInfo.EditMode = true;

            return this.DetermineRunProfilePageBasedOnAgentCount(plugInViewInfo);
        }

        private ActionResult EditIdentityBrokerOperationResponse(
            ICheckOperationConfigurationInformation operationToEdit,
            Guid operationListId)
        {
            // Check operation edit: the factory reads the stored check configuration and the
            // identity broker agents are reloaded.
            var plugInViewInfo = this._IdentityBrokerChangesPluginConfigurationViewFactory.CreateComponent(operationToEdit);
            plugInViewInfo.EditMode = true;
            plugInViewInfo.OperationListId = operationListId;
            plugInViewInfo.ApplicableAgents = this.EventServiceClient.GetAgents("Elmerio.EventBroker.Agent.IdentityBroker");

            return this.View(CreateIdentityBrokerChangesPlugInOperationActionName, plugInViewInfo);
        }

        private ActionResult EditSQLServerChangesOperationResponse(
            ICheckOperationConfigurationInformation operationToEdit,
            Guid operationListId)
        {
            // SQL Server changes edits reload the SQL Server agents.
            var plugInViewInfo = this._SQLServerChangesPluginConfigurationViewFactory.CreateComponent(operationToEdit);
            plugInViewInfo.OperationListId = operationListId;
            plugInViewInfo.EditMode = true;
            plugInViewInfo.ApplicableAgents = this.EventServiceClient.GetAgents("Elmerio.EventBroker.Agent.SQLServer");

            return this.View(CreateSQLServerChangesPlugInOperationAction, plugInViewInfo);
        }

        private ActionResult EditADChangesOperationResponse(
            ICheckOperationConfigurationInformation operationToEdit,
            Guid operationListId)
        {
            // AD changes edits reload the AD agents.
            var plugInViewInfo = this._ADChangesPluginConfigurationViewFactory.CreateComponent(operationToEdit);
            plugInViewInfo.EditMode = true;
            plugInViewInfo.OperationListId = operationListId;
            plugInViewInfo.ApplicableAgents = this.EventServiceClient.GetAgents("Elmerio.EventBroker.Agent.AD");

            return this.View(CreateADChangesPlugInOperationAction, plugInViewInfo);
        }

        private ActionResult EditADSyncChangesOperationResponse(
            ICheckOperationConfigurationInformation operationToEdit,
            Guid operationListId)
        {
            // AD sync changes edits also reload the AD agents.
            var plugInViewInfo = this._ADSyncChangesPluginConfigurationViewFactory.CreateComponent(operationToEdit);
            plugInViewInfo.OperationListId = operationListId;
            plugInViewInfo.EditMode = true;
            plugInViewInfo.ApplicableAgents = this.EventServiceClient.GetAgents("Elmerio.EventBroker.Agent.AD");

            return this.View(CreateADSyncChangesPlugInOperationAction, plugInViewInfo);
        }

        private ActionResult EditFileChangesOperationResponse(
            ICheckOperationConfigurationInformation operationToEdit,
            Guid operationListId)
        {
            // File changes edits load no agents, matching the create form.
            var plugInViewInfo = this._FileChangesPluginConfigurationViewFactory.CreateComponent(operationToEdit);
            plugInViewInfo.EditMode = true;
            plugInViewInfo.OperationListId = operationListId;

            return this.View(CreateFileChangesPlugInOperationAction, plugInViewInfo);
        }

        private ActionResult EditLDAPDirectoryChangesOperationResponse(
            ICheckOperationConfigurationInformation operationToEdit,
            Guid operationListId)
        {
            // OpenLDAP changes edits reload the OpenLDAP agents for the agent choice.
            var plugInViewInfo = this._LDAPDirectoryChangesPlugInConfigurationViewFactory.CreateComponent(operationToEdit);
            plugInViewInfo.EditMode = true;
            plugInViewInfo.OperationListId = operationListId;
            plugInViewInfo.ApplicableAgents = this.EventServiceClient.GetAgents("Elmerio.EventBroker.Agent.OpenLDAP");

            return this.View(CreateLDAPDirectoryChangesOperationAction, plugInViewInfo);
        }

        private ActionResult EditOutgoingPendingOperationResponse(
            ICheckOperationConfigurationInformation operationToEdit,
            Guid operationListId)
        {
            var plugInViewInfo = this._OutgoingPendingPlugInConfigurationViewFactory.CreateComponent(operationToEdit);
            // Outgoing pending edits reopen the agent step, not the management agent step.
            plugInViewInfo.ApplicableAgents = this.EventServiceClient.GetAgents("Elmerio.EventBroker.Agent.FIM");
            plugInViewInfo.OperationListId = operationListId;
            plugInViewInfo.EditMode = true;

            return this.View(CreateOutgoingPendingOperationAction, plugInViewInfo);
        }

        private ActionResult CreateOrEditIdentityBrokerOperationResult()
        {
            // POST handlers start from an empty model and let TryUpdateModel fill it from the
            // request; TryUpdateModel records binding and validation errors in ModelState instead
            // of throwing.
            var plugInViewInfo = new IdentityBrokerChangesPlugInConfigurationViewInformation();
            this.TryUpdateModel(plugInViewInfo);
            if (this.ModelState.IsValid)
            {
                // Valid: convert with the adapter and save it as the list's check operation.
                ICheckOperationConfigurationInformation operationToCreate = this._IdentityBrokerChangesPlugInConfigurationViewAdapter.Transform(plugInViewInfo);
                try
                {
                    SaveCheckOperation(plugInViewInfo, operationToCreate);
                }
                catch (Exception e)
                {
                    // Every exception from the save is caught here, not only license faults, and
                    // its message is shown on the list page the redirect leads to.
                    this.TempData[TempDataMessageName] = e.Message;
                }

                return this.RedirectToAction(
                    OperationListActionName, new RouteValueDictionary { { "id", plugInViewInfo.OperationListId } });
            }
            // Invalid: the agent choices are reloaded before the form is redisplayed with the
            // posted values and errors.
            plugInViewInfo.ApplicableAgents = this.EventServiceClient.GetAgents("Elmerio.EventBroker.Agent.IdentityBroker");

            return this.View(CreateIdentityBrokerChangesPlugInOperationActionName, plugInViewInfo);
        }

        private ActionResult CreateOrEditClearRunHistoryOperationResult()
        {
            var plugInViewInfo = new ClearRunHistoryPlugInConfigurationViewInformation();
            this.TryUpdateModel(plugInViewInfo);
            if (this.ModelState.IsValid)
            {
                IOperationConfigurationInformation operationToCreate = this._ClearRunHistoryPlugInConfigurationViewAdapter.Transform(plugInViewInfo);
                // SaveOperation adds or updates according to EditMode and the tree position bound
                // from the form.
                this.SaveOperation(plugInViewInfo, operationToCreate);

                return this.RedirectToAction(
                    OperationListActionName, new RouteValueDictionary { { "id", plugInViewInfo.OperationListId } });
            }
            plugInViewInfo.ApplicableAgents = this.EventServiceClient.GetAgents("Elmerio.EventBroker.Agent.FIM");

            return this.View(ClearRunHistoryPlugInOperationAction, plugInViewInfo);
        }

        private ActionResult CreateOrEditFileChangesOperationResult()
        {
            var plugInViewInfo = new FileChangesPlugInConfigurationViewInformation();
            this.TryUpdateModel(plugInViewInfo);
            if (this.ModelState.IsValid)
            {
                ICheckOperationConfigurationInformation operationToCreate = this._FileChangesPlugInConfigurationViewAdapter.Transform(plugInViewInfo);
                try
                {
                    // Only license violations are caught; other faults from SetCheckOperation
                    // propagate out of the action.
                    SaveCheckOperation(plugInViewInfo, operationToCreate);
                }
                catch (FaultException<ElmerioLicenseViolationFault> e)
                {
                    this.TempData[TempDataMessageName] = e.Message;
                }

                return this.RedirectToAction(
                    OperationListActionName, new RouteValueDictionary { { "id", plugInViewInfo.OperationListId } });
            }

            // Redisplayed without reloading agents, as its create form loads none.
            return this.View(CreateFileChangesPlugInOperationAction, plugInViewInfo);
        }

        private ActionResult CreateOrEditFileChangesCommitOperationResult()
        {
            var plugInViewInfo = new FileCommitPlugInConfigurationViewInformation();
            this.TryUpdateModel(plugInViewInfo);
            if (this.ModelState.IsValid)
            {
                IOperationConfigurationInformation operationToCreate = this._FileCommitPlugInConfigurationViewAdapter.Transform(plugInViewInfo);
                // Adds or updates the file commit operation through SaveOperation.
                this.SaveOperation(plugInViewInfo, operationToCreate);

                return this.RedirectToAction(
                    OperationListActionName, new RouteValueDictionary { { "id", plugInViewInfo.OperationListId } });
            }

            return this.View(CreateFileCommitPlugInOperationAction, plugInViewInfo);
        }

        private ActionResult CreateOrEditSQLServerChangesOperationResult()
        {
            var plugInViewInfo = new SQLServerChangesPlugInConfigurationViewInformation();
            this.TryUpdateModel(plugInViewInfo);
            if (this.ModelState.IsValid)
            {
                ICheckOperationConfigurationInformation operationToCreate =
                    this._SQLServerChangesPlugInConfigurationViewAdapter.Transform(plugInViewInfo);
                try
                {
                    // Only license violations are caught around the SQL Server changes save.
                    SaveCheckOperation(plugInViewInfo, operationToCreate);
                }
                catch (FaultException<ElmerioLicenseViolationFault> e)
                {
                    this.TempData[TempDataMessageName] = e.Message;
                }

                return this.RedirectToAction(
                    OperationListActionName, new RouteValueDictionary { { "id", plugInViewInfo.OperationListId } });
            }
            // The SQL Server agents are reloaded before the form is shown again.
            plugInViewInfo.ApplicableAgents = this.EventServiceClient.GetAgents("Elmerio.EventBroker.Agent.SQLServer");

            return this.View(CreateSQLServerChangesPlugInOperationAction, plugInViewInfo);
        }

        private ActionResult CreateOrEditSQLServerExecuteOperationResult()
        {
            var plugInViewInfo = new SQLServerExecutePlugInConfigurationViewInformation();
            this.TryUpdateModel(plugInViewInfo);
            if (this.ModelState.IsValid)
            {
                IOperationConfigurationInformation operationToCreate =
                    this._SQLServerExecutePlugInConfigurationViewAdapter.Transform(plugInViewInfo);
                // Adds or updates through SaveOperation; its license faults are handled there.
                this.SaveOperation(plugInViewInfo, operationToCreate);

                return this.RedirectToAction(
                    OperationListActionName, new RouteValueDictionary { { "id", plugInViewInfo.OperationListId } });
            }
            // The SQL Server agents are reloaded for the redisplayed execute form.
            plugInViewInfo.ApplicableAgents = this.EventServiceClient.GetAgents("Elmerio.EventBroker.Agent.SQLServer");

            return this.View(CreateSQLServerExecutePlugInOperationAction, plugInViewInfo);
        }

        private ActionResult CreateOrEditPowerShellOperationResult()
        {
            var plugInViewInfo = new PowerShellPlugInConfigurationViewInformation();
            this.TryUpdateModel(plugInViewInfo);
            if (this.ModelState.IsValid)
            {
                IOperationConfigurationInformation operationToCreate = this._PowerShellPlugInConfigurationViewAdapter.Transform(plugInViewInfo);
                // Adds or updates the PowerShell operation through SaveOperation.
                this.SaveOperation(plugInViewInfo, operationToCreate);

                return this.RedirectToAction(
                    OperationListActionName, new RouteValueDictionary { { "id", plugInViewInfo.OperationListId } });
            }

            return this.View(CreatePowerShellPlugInOperationAction, plugInViewInfo);
        }

        private ActionResult CreateOrEditPowerShellFunctionOperationResult()
        {
            var plugInViewInfo = new PowerShellFunctionPlugInConfigurationViewInformation();
            this.TryUpdateModel(plugInViewInfo);
            if (this.ModelState.IsValid)
            {
                IOperationConfigurationInformation operationToCreate =
                    this._PowerShellFunctionPlugInConfigurationViewAdapter.Transform(plugInViewInfo);
                // Adds or updates the PowerShell function operation through SaveOperation.
                this.SaveOperation(plugInViewInfo, operationToCreate);

                return this.RedirectToAction(
                    OperationListActionName, new RouteValueDictionary { { "id", plugInViewInfo.OperationListId } });
            }

            return this.View(CreatePowerShellFunctionPlugInOperationAction, plugInViewInfo);
        }

        private ActionResult CreateOrEditADChangesOperationResult()
        {
            var plugInViewInfo = new ADChangesPlugInConfigurationViewInformation();
            this.TryUpdateModel(plugInViewInfo);
            if (this.ModelState.IsValid)
            {
                ICheckOperationConfigurationInformation operationToCreate = this._ADChangesPlugInConfigurationViewAdapter.Transform(plugInViewInfo);
                try
                {
                    // Only license violations are caught around the AD changes save.
                    SaveCheckOperation(plugInViewInfo, operationToCreate);
                }
                catch (FaultException<ElmerioLicenseViolationFault> e)
                {
                    this.TempData[TempDataMessageName] = e.Message;
                }

                return this.RedirectToAction(
                    OperationListActionName, new RouteValueDictionary { { "id", plugInViewInfo.OperationListId } });
            }
            // The AD agents are reloaded before the form is shown again.
            plugInViewInfo.ApplicableAgents = this.EventServiceClient.GetAgents("Elmerio.EventBroker.Agent.AD");

            return this.View(CreateADChangesPlugInOperationAction, plugInViewInfo);
        }

        private ActionResult CreateOrEditADChangesCommitOperationResult()
        {
            var plugInViewInfo = new ADCommitPlugInConfigurationViewInformation();
            this.TryUpdateModel(plugInViewInfo);
            if (this.ModelState.IsValid)
            {
                IOperationConfigurationInformation operationToCreate = this._ADCommitPlugInConfigurationViewAdapter.Transform(plugInViewInfo);
                // Adds or updates the AD commit operation through SaveOperation.
                this.SaveOperation(plugInViewInfo, operationToCreate);

                return this.RedirectToAction(
                    OperationListActionName, new RouteValueDictionary { { "id", plugInViewInfo.OperationListId } });
            }

            return this.View(CreateADCommitPlugInOperationAction, plugInViewInfo);
        }

        private ActionResult CreateOrEditADSyncChangesOperationResult()
        {
            var plugInViewInfo = new ADSyncChangesPlugInConfigurationViewInformation();
            this.TryUpdateModel(plugInViewInfo);
            if (this.ModelState.IsValid)
            {
                ICheckOperationConfigurationInformation operationToCreate =
                    this._ADSyncChangesPlugInConfigurationViewAdapter.Transform(plugInViewInfo);
                try
                {
                    // Only license violations are caught around the AD sync changes save.
                    SaveCheckOperation(plugInViewInfo, operationToCreate);
                }
                catch (FaultException<ElmerioLicenseViolationFault> e)
                {
                    this.TempData[TempDataMessageName] = e.Message;
                }

                return this.RedirectToAction(
                    OperationListActionName, new RouteValueDictionary { { "id", plugInViewInfo.OperationListId } });
            }
            // The AD agents are reloaded for the redisplayed AD sync changes form.
            plugInViewInfo.ApplicableAgents = this.EventServiceClient.GetAgents("Elmerio.EventBroker.Agent.AD");

            return this.View(CreateADSyncChangesPlugInOperationAction, plugInViewInfo);
        }

        private ActionResult CreateOrEditADSyncChangesCommitOperationResult()
        {
            var plugInViewInfo = new ADSyncCommitPlugInConfigurationViewInformation();
            this.TryUpdateModel(plugInViewInfo);
            if (this.ModelState.IsValid)
            {
                IOperationConfigurationInformation operationToCreate =
                    this._ADSyncCommitPlugInConfigurationViewAdapter.Transform(plugInViewInfo);
                // Adds or updates the AD sync commit operation through SaveOperation.
                this.SaveOperation(plugInViewInfo, operationToCreate);

                return this.RedirectToAction(
                    OperationListActionName, new RouteValueDictionary { { "id", plugInViewInfo.OperationListId } });
            }

            return this.View(CreateADSyncCommitPlugInOperationAction, plugInViewInfo);
        }

        private ActionResult CreateOrEditLDAPDirectoryChangesOperationResult()
        {
            var plugInViewInfo =
                new LDAPDirectoryChangesPlugInConfigurationViewInformation();
            this.TryUpdateModel(plugInViewInfo);
            if (this.ModelState.IsValid)
            {
                ICheckOperationConfigurationInformation operationToCreate =
                    this._LDAPDirectoryChangesPlugInConfigurationViewAdapter.Transform(plugInViewInfo);
                try
                {
                    // The OpenLDAP adapter builds the check configuration, including the Agent
                    // entry, before this save.
                    SaveCheckOperation(plugInViewInfo, operationToCreate);
                }
                catch (FaultException<ElmerioLicenseViolationFault> e)
                {
                    this.TempData[TempDataMessageName] = e.Message;
                }

                return this.RedirectToAction(
                    OperationListActionName, new RouteValueDictionary { { "id", plugInViewInfo.OperationListId } });
            }
            // The OpenLDAP agents are reloaded before the form is shown again.
            plugInViewInfo.ApplicableAgents = this.EventServiceClient.GetAgents("Elmerio.EventBroker.Agent.OpenLDAP");

            return this.View(CreateLDAPDirectoryChangesOperationAction, plugInViewInfo);
        }

        private ActionResult CreateOrEditLDAPDirectoryChangesCommitOperationResult()
        {
            var plugInViewInfo =
                new LDAPDirectoryCommitPlugInConfigurationViewInformation();
            this.TryUpdateModel(plugInViewInfo);
            if (this.ModelState.IsValid)
            {
                IOperationConfigurationInformation operationToCreate =
                    this._LDAPDirectoryCommitPlugInConfigurationViewAdapter.Transform(plugInViewInfo);
                // Adds or updates the OpenLDAP commit operation through SaveOperation.
                this.SaveOperation(plugInViewInfo, operationToCreate);

                return this.RedirectToAction(
                    OperationListActionName, new RouteValueDictionary { { "id", plugInViewInfo.OperationListId } });
            }

            return this.View(CreateLDAPDirectoryCommitPlugInOperationAction, plugInViewInfo);
        }

        private ActionResult CreateOrEditRunProfileOperationResult()
        {
            var plugInViewInfo = new RunProfilePlugInConfigurationViewInformation();
            this.TryUpdateModel(plugInViewInfo);
            if (this.ModelState.IsValid)
            {
                IOperationConfigurationInformation operationToCreate =
                    this._RunProfilePlugInConfigurationViewAdapter.Transform(plugInViewInfo);
                // Adds or updates the run profile operation through SaveOperation.
                this.SaveOperation(plugInViewInfo, operationToCreate);

                return this.RedirectToAction(
                    OperationListActionName, new RouteValueDictionary { { "id", plugInViewInfo.OperationListId } });
            }
            try
            {
                // An invalid post reloads the run profiles for the bound agent and management
                // agent; a bad ManagementAgentGuid or a service error ends in the FIM agent error
                // redirect.
                plugInViewInfo.ApplicableRunProfiles = this.EventServiceClient.GetManagementAgentRunProfiles(
                        plugInViewInfo.AgentId, new Guid(plugInViewInfo.ManagementAgentGuid));
            }
            catch (Exception)
            {
                return this.HandleFIMAgentException(plugInViewInfo);
            }

            return this.View(CreateRunProfileOperationAction, plugInViewInfo);
        }

        private ActionResult CreateOrEditOutgoingPendingOperationResult()
        {
            var plugInViewInfo = new OutgoingPendingPlugInConfigurationViewInformation();
            this.TryUpdateModel(plugInViewInfo);
            if (this.ModelState.IsValid)
            {
                ICheckOperationConfigurationInformation operationToCreate =
                    this._OutgoingPendingPlugInConfigurationViewAdapter.Transform(plugInViewInfo);
                try
                {
                    // Only license violations are caught around the outgoing pending save.
                    SaveCheckOperation(plugInViewInfo, operationToCreate);
                }
                catch (FaultException<ElmerioLicenseViolationFault> e)
                {
                    this.TempData[TempDataMessageName] = e.Message;
                }

                return this.RedirectToAction(
                    OperationListActionName, new RouteValueDictionary { { "id", plugInViewInfo.OperationListId } });
            }

            // An invalid post redisplays the management agent step view with the model as bound
            // from the request.
            return this.View(CreateOutgoingPendingPlugInOperationChooseManagementAgentAction, plugInViewInfo);
        }

        /// <summary>
        /// Static, so all controller instances share it; it maps each selectable view key to a
        /// plug-in name and is read only by CreatePlugInOperation to reject unknown selections. As
        /// a static field it is initialized before it is first read, wherever it sits in the class.
        /// </summary>
        private static readonly KnownPlugInOperationViewNamesDictionary KnownPlugInOperationViewNamesDictionary =
                new KnownPlugInOperationViewNamesDictionary();
        #endregion
    }
}

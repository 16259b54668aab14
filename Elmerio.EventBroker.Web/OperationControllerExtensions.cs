namespace Elmerio.EventBroker.Web
{
    using ZenmeDor.Extension;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Web;
    using System.Web.Mvc;
    using ZenmeDor;
    using Elmerio.Product.EventBroker;

    /// <summary>
    ///     Defines the OperationControllerExtensions type.
    /// </summary>
    public static class OperationControllerExtensions
    {
        /// <summary>
        ///     Defines the RunningBuffer field.
        /// </summary>
        private static readonly TimeSpan RunningBuffer = new TimeSpan(0, 0, 1);

        /// <summary>
        ///     Defines the RunProfileConfigurationFactory field.
        /// </summary>
        private static readonly RunProfileConfigurationFactory RunProfileConfigurationFactory =
            new RunProfileConfigurationFactory();

        /// <summary>
        ///     Defines the OperationDisplayNameDictionary field.
        /// </summary>
        private static readonly IDictionary<string, Func<IOperationConfigurationInformationBase, string>>
            OperationDisplayNameDictionary = new Dictionary<string, Func<IOperationConfigurationInformationBase, string>>
            {
                { "Elmerio.EventBroker.PlugIn.ADCommit", ADCommitChangesPlugInDisplayName }, 
                { "Elmerio.EventBroker.PlugIn.ADSyncCommit", ADSyncCommitPlugInDisplayName }, 
                { "Elmerio.EventBroker.PlugIn.ClearRunHistory", ClearRunHistoryPlugInDisplayName }, 
                { "Elmerio.EventBroker.PlugIn.FileCommit", FileCommitPlugInDisplayName }, 
                { "Elmerio.EventBroker.PlugIn.OpenLDAPCommit", OpenLDAPCommitPlugInDisplayName }, 
                { "Elmerio.EventBroker.PlugIn.PowerShell", PowerShellPlugInPlugInDisplayName }, 
                { "Elmerio.EventBroker.PlugIn.PowerShellFunction", PowerShellFunctionPlugInDisplayName }, 
                { "Elmerio.EventBroker.PlugIn.RunProfile", RunProfilePlugInDisplayName }, 
                { "Elmerio.EventBroker.PlugIn.SQLServerExecute", SQLServerExecutePlugInDisplayName }, 
                { "Elmerio.EventBroker.PlugIn.Test", TestPlugInDisplayName }
            };

        /// <summary>
        ///     Defines the CheckOperationDisplayNameDictionary field.
        /// </summary>
        private static readonly IDictionary<string, Func<ICheckOperationConfigurationInformation, string>>
            CheckOperationDisplayNameDictionary =
                new Dictionary<string, Func<ICheckOperationConfigurationInformation, string>>
                {
                    { "Elmerio.EventBroker.PlugIn.ADChanges", ADChangesPlugInDisplayName }, 
                    { "Elmerio.EventBroker.PlugIn.ADSyncChanges", ADSyncChangesPlugInDisplayName }, 
                    { "Elmerio.EventBroker.PlugIn.FileChanges", FileChangesPlugInDisplayName }, 
                    { "Elmerio.EventBroker.PlugIn.IdentityBroker", IdentityBrokerPlugInDisplayName }, 
                    { "Elmerio.EventBroker.PlugIn.OpenLDAPChanges", OpenLDAPChangesPlugInDisplayName }, 
                    { "Elmerio.EventBroker.PlugIn.SQLServerChanges", SQLServerChangesPlugInDisplayName }, 
                    { "Elmerio.EventBroker.PlugIn.Outgoing", OutgoingPendingPlugInDisplayName }
                };

        /// <summary>
        ///     Defines the _OutgoingPendingConfigurationFactory field.
        /// </summary>
        private static readonly OutgoingPendingConfigurationFactory _OutgoingPendingConfigurationFactory =
            new OutgoingPendingConfigurationFactory();

        /// <summary>
        ///     Defines the PrimaryAgentKey constant.
        /// </summary>
        private const string PrimaryAgentKey = "Agent";

        /// <summary>
        ///     Defines the PlugInHeadingTemplate constant.
        /// </summary>
        private const string PlugInHeadingTemplate = "{0} {1}";

        /// <summary>
        ///     Creates the plug in title.
        /// </summary>
        /// <param name="htmlHelper">
        ///     The html helper.
        /// </param>
        /// <param name="context">
        ///     The context.
        /// </param>
        /// <param name="pluginName">
        ///     The plugin name.
        /// </param>
        /// <returns>
        ///     The <see cref="IHtmlString" />.
        /// </returns>
        public static IHtmlString CreatePlugInTitle(this HtmlHelper htmlHelper, string context, string pluginName)
        {
            // The title text is the context and the plug-in name joined by one space. For example,
            // "Edit" and "File Commit" give "Edit File Commit".
            return htmlHelper.Title(string.Format(PlugInHeadingTemplate, context, pluginName));
        }

        /// <summary>
        ///     Creates the plug in message.
        /// </summary>
        /// <param name="context">
        ///     The context.
        /// </param>
        /// <param name="pluginName">
        ///     The plugin name.
        /// </param>
        /// <returns>
        ///     The <see cref="string" />.
        /// </returns>
        public static string CreatePlugInMessage(string context, string pluginName)
        {
            // This builds the same text as the title helper, but returns it as a plain string.
            return string.Format(PlugInHeadingTemplate, context, pluginName);
        }

        /// <summary>
        ///     The friendly next run.
        /// </summary>
        /// <param name="htmlHelper">
        ///     The html helper.
        /// </param>
        /// <param name="engineState">
        ///     The engine state.
        /// </param>
        /// <param name="status">
        ///     The status.
        /// </param>
        /// <returns>
        ///     The <see cref="MvcHtmlString" />.
        /// </returns>
        public static MvcHtmlString FriendlyNextRun(
            this HtmlHelper htmlHelper, EngineState engineState, IOperationListStatus status)
        {
            // An enabled list that is not running and has no timings falls through every branch
            // and renders as an empty string.
            string message = string.Empty;

            // A disabled engine takes precedence over everything on the list, so the list's own
            // state is not read at all in that case.
            if (engineState == EngineState.Stopped)
            {
                message = ExtensionResources.OperationListsStateEngineDisabledMessage;
            }
            else
            {
                bool enabled = status.Enabled;
                OperationListState state = status.State;
                // This sequence is lazy. Any and OrderBy each enumerate TimingStatuses again.
                IEnumerable<ITimingStatus> statuses = status.TimingStatuses.Select(item => item.Value);
                    
                int? currentStep = status.CurrentStep;
                int? numberOfSteps = status.NumberOfSteps;
                // The checks run in a fixed order: disabled list, then running list, then timings.
                // A disabled list that still reports Running shows as disabled.
                if (!enabled)
                {
                    message = ExtensionResources.DisabledMessage;
                }
                else if (state == OperationListState.Running)
                {
                    message = GetRunningMessage(currentStep, numberOfSteps);
                }
                else if (statuses.Any())
                {
                    // Only the earliest next run across all timings is shown. Ties keep the first
                    // timing in source order, because OrderBy is stable.
                    ITimingStatus timingStatus = statuses.OrderBy(item => item.NextRun).First();
                    DateTime nextRun = timingStatus.NextRun;
                    // A next run within two days of DateTime.MaxValue is treated as never
                    // scheduled, so any timing with a far-off sentinel value shows the "never"
                    // text rather than a countdown. Subtracting days from MaxValue is safe, while
                    // adding to a time near it would overflow.
                    if (nextRun > DateTime.MaxValue.AddDays(-2))
                    {
                        message = ExtensionResources.NeverMessage;
                    }
                    else
                    {
                        TimeSpan timeToNextRun = timingStatus.TimeToNextRun;
                        // A run due in under one second, or already flagged as running, is shown
                        // as running. This stops a countdown of zero or a negative time from
                        // flashing up just before the scheduler starts the list.
                        if (timingStatus.Running || timeToNextRun < RunningBuffer)
                        {
                            message = GetRunningMessage(currentStep, numberOfSteps);
                        }
                        else
                        {
                            message = string.Format(
                                ExtensionResources.NextRunTemplate, 
                                timeToNextRun.ToFriendlyString());
                        }
                    }
                }
            }

            return MvcHtmlString.Create(message);
        }

        /// <summary>
        ///     The style operation.
        /// </summary>
        /// <param name="htmlHelper">
        ///     The html helper.
        /// </param>
        /// <param name="operationId">
        ///     The operation id.
        /// </param>
        /// <param name="operationListStatus">
        ///     The operation list status.
        /// </param>
        /// <param name="currentExecutionStatus">
        ///     The current execution status.
        /// </param>
        /// <returns>
        ///     The <see cref="MvcHtmlString" />.
        /// </returns>
        public static MvcHtmlString StyleOperation(
            this HtmlHelper htmlHelper, 
            Guid operationId, 
            IOperationListStatus operationListStatus, 
            OperationListLastExecutionStatus currentExecutionStatus)
        {
            // "Stopped" is the default class when the list holds no status for this operation.
            // Otherwise the class is the operation state's enum name.
            string style = "Stopped";

            IOperationStatus operationStatus;
            if (operationListStatus.OperationStatuses.TryGetValue(operationId, out operationStatus))
            {
                style = operationStatus.State.ToString();
            }

            // At most one outcome class is appended, in this priority: failure, then warning, then
            // success. The result is a space-separated CSS class list such as "Stopped
            // OperationSuccess".
            if (currentExecutionStatus != null)
            {
                if (currentExecutionStatus.StoppedOperation != null
                    && currentExecutionStatus.StoppedOperation.Value.Equals(operationId))
                {
                    // Only the operation that stopped the last execution is marked as a failure,
                    // even if it also appears among the warnings.
                    style += " OperationFailure";
                }
                else if (currentExecutionStatus.OperationExecutionStatus.Keys.Contains(operationId))
                {
                    // Any operation with an entry in the execution status map counts as a warning,
                    // unless it is the stopped operation.
                    style += " OperationWarning";
                }
                else if (currentExecutionStatus.SuccessfulOperations.Contains(operationId))
                {
                    style += " OperationSuccess";
                }
            }

            return MvcHtmlString.Create(style);
        }

        /// <summary>
        ///     The operation running image.
        /// </summary>
        /// <param name="htmlHelper">
        ///     The html helper.
        /// </param>
        /// <param name="urlHelper">
        ///     The url helper.
        /// </param>
        /// <param name="operationId">
        ///     The operation id.
        /// </param>
        /// <param name="operationListStatus">
        ///     The operation list status.
        /// </param>
        /// <returns>
        ///     The <see cref="MvcHtmlString" />.
        /// </returns>
        public static MvcHtmlString OperationRunningImage(
            this HtmlHelper htmlHelper, UrlHelper urlHelper, Guid operationId, IOperationListStatus operationListStatus)
        {
            string image = string.Empty;

            IOperationStatus operationStatus;
            if (operationListStatus.OperationStatuses.TryGetValue(operationId, out operationStatus)
                && operationStatus.State == OperationState.Running)
            {
                // The image tag is built by hand and wrapped in MvcHtmlString, so the view writes
                // it out as markup without encoding it. The alt and title use the same resource
                // text.
                image = "<img src=\"" + urlHelper.Content("~/Content/Loader.gif") + "\" alt=\""
                        + OperationControllerResources.OperationRunningAlt + "\" title=\""
                        + OperationControllerResources.OperationRunningAlt + "\" />";
            }

            // An empty string renders nothing when the operation is not running or has no status.
            return new MvcHtmlString(image);
        }

        /// <summary>
        ///     Returns the specific plug-in display name if one exists in the dictionary, otherwise it returns the plug-in name.
        /// </summary>
        /// <param name="htmlHelper">
        ///     The html helper.
        /// </param>
        /// <param name="operation">
        ///     The operation.
        /// </param>
        /// <returns>
        ///     The <see cref="MvcHtmlString" />.
        /// </returns>
        public static MvcHtmlString OperationDisplayName(
            this HtmlHelper htmlHelper, IOperationConfigurationInformationBase operation)
        {
            string displayName;
            // Lookups use the dictionary's default ordinal comparer, so the plug-in name must
            // match a key exactly, including case. Unknown plug-ins show their raw plug-in name.
            if (OperationDisplayNameDictionary.TryGetValue(operation.PlugInName, out Func<IOperationConfigurationInformationBase, string> func))
            {
                displayName = func(operation);
            }
            else
            {
                displayName = operation.PlugInName;
            }

            return MvcHtmlString.Create(displayName);
        }

        /// <summary>
        /// The check operation display name.
        /// </summary>
        /// <param name="htmlHelper">
        /// The html helper.
        /// </param>
        /// <param name="operation">
        /// The operation.
        /// </param>
        /// <returns>
        /// The <see cref="MvcHtmlString"/>.
        /// </returns>
        public static MvcHtmlString CheckOperationDisplayName(
            this HtmlHelper htmlHelper, ICheckOperationConfigurationInformation operation)
        {
            string displayName;
            // Check operations use their own map. A plug-in name registered only in the operation
            // map falls back to its raw name here.
            if (CheckOperationDisplayNameDictionary.TryGetValue(operation.PlugInName, out Func<ICheckOperationConfigurationInformation, string> func))
            {
                displayName = func(operation);
            }
            else
            {
                displayName = operation.PlugInName;
            }

            return MvcHtmlString.Create(displayName);
        }

        /// <summary>
        ///     The get matching operation.
        /// </summary>
        /// <param name="htmlHelper">
        ///     The html helper.
        /// </param>
        /// <param name="operationList">
        ///     The operation list.
        /// </param>
        /// <param name="operationId">
        ///     The operation id.
        /// </param>
        /// <returns>
        ///     The <see cref="IOperationConfigurationInformationBase" />.
        /// </returns>
        public static IOperationConfigurationInformationBase GetMatchingOperation(
            this HtmlHelper htmlHelper, IOperationListInformation operationList, Guid operationId)
        {
            IOperationConfigurationInformationBase operation;
            // The check operation is tested first, and only when the list says it has one. After
            // that, the flattened operations are searched.
            if (operationList.HasCheckOperation && operationList.CheckOperation.OperationId == operationId)
            {
                operation = operationList.CheckOperation;
            }
            else
            {
                IEnumerable<IOperationConfigurationInformation> operations = operationList.Operations.Flatten();
                // Null is returned when no operation carries the id, so callers must handle a
                // missing match.
                operation = operations.Where(item => item.OperationId == operationId).FirstOrDefault();
            }

            return operation;
        }

        /// <summary>
        ///     The get running message.
        /// </summary>
        /// <param name="currentStep">
        ///     The current step.
        /// </param>
        /// <param name="numberOfSteps">
        ///     The number of steps.
        /// </param>
        /// <returns>
        ///     The <see cref="string" />.
        /// </returns>
        private static string GetRunningMessage(int? currentStep, int? numberOfSteps)
        {
            string message;
            // Step progress appears only when both values are present. For example, step 2 of 5
            // fills the template with 2 and 5. If either value is null, the generic running text
            // is used.
            if (currentStep.HasValue && numberOfSteps.HasValue)
            {
                message = string.Format(ExtensionResources.RunningCurrentOfTotalTemplate, currentStep, numberOfSteps);
            }
            else
            {
                message = ExtensionResources.RunningMessage;
            }

            return message;
        }

        /// <summary>
        ///     The run profile plugin display name.
        /// </summary>
        /// <param name="operation">
        ///     The operation.
        /// </param>
        /// <returns>
        ///     The <see cref="string" />.
        /// </returns>
        private static string RunProfilePlugInDisplayName(IOperationConfigurationInformationBase operation)
        {
            // The configuration is parsed outside the try block, so a parse failure reaches the
            // caller. Failures inside the block are swallowed and replaced by the id fallbacks
            // below. These include a missing "Agent" key, a service error and a missing run
            // profile.
            IRunProfileConfiguration configuration = RunProfileConfigurationFactory.CreateComponent(operation.XmlConfiguration);
            string managementAgentName = string.Empty;
            string runProfileName = string.Empty;

            try
            {
                IEventServiceClient client = EventServiceClientInstance.Create();

                Guid agentId = operation.Agents[PrimaryAgentKey];
                Dictionary<string, Guid> data = client.GetManagementAgentNames(agentId);
                managementAgentName =
                    data.Where(pair => pair.Value == configuration.ManagementAgentId)
                        .Select(pair => pair.Key)
                        .FirstOrDefault();

                data = client.GetManagementAgentRunProfiles(agentId, configuration.ManagementAgentId);
                // First throws when no profile id matches. The catch then leaves runProfileName
                // empty, but keeps the agent name already found on the line above.
                runProfileName =
                    data.Where(pair => pair.Value == configuration.RunProfileId).Select(pair => pair.Key).First();
            }
            catch
            {
            }

            // A blank or unmatched name falls back to the Guid's default string form, so the
            // display is never empty.
            if (string.IsNullOrWhiteSpace(managementAgentName))
            {
                managementAgentName = configuration.ManagementAgentId.ToString();
            }

            if (string.IsNullOrWhiteSpace(runProfileName))
            {
                runProfileName = configuration.RunProfileId.ToString();
            }

            return string.Format(ExtensionResources.RunProfileDisplayNameTemplate, managementAgentName, runProfileName);
        }

        /// <summary>
        /// The sql server changes plugin display name.
        /// </summary>
        /// <param name="operation">
        /// The operation.
        /// </param>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        private static string SQLServerChangesPlugInDisplayName(IOperationConfigurationInformationBase operation)
        {
            return "SQL Server Changes";
        }

        /// <summary>
        /// The sql server execute plugin display name.
        /// </summary>
        /// <param name="operation">
        /// The operation.
        /// </param>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        private static string SQLServerExecutePlugInDisplayName(IOperationConfigurationInformationBase operation)
        {
            return "SQL Server Execute";
        }

        /// <summary>
        /// The powershell function plugin display name.
        /// </summary>
        /// <param name="operation">
        /// The operation.
        /// </param>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        private static string PowerShellFunctionPlugInDisplayName(IOperationConfigurationInformationBase operation)
        {
            return "PowerShell Functions";
        }

        /// <summary>
        /// The powershell plugin display name.
        /// </summary>
        /// <param name="operation">
        /// The operation.
        /// </param>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        private static string PowerShellPlugInPlugInDisplayName(IOperationConfigurationInformationBase operation)
        {
            return "PowerShell Execute";
        }

        /// <summary>
        /// The outgoing plugin display name.
        /// </summary>
        /// <param name="operation">
        /// The operation.
        /// </param>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        private static string OutgoingPendingPlugInDisplayName(IOperationConfigurationInformationBase operation)
        {
            string managementAgentName = string.Empty;
            // As with run profiles, a configuration that cannot be parsed is not caught here. Only
            // the name lookup below is guarded.
            OutgoingPendingConfiguration configuration = _OutgoingPendingConfigurationFactory.CreateComponent(operation.XmlConfiguration);
            try
            {
                IEventServiceClient client = EventServiceClientInstance.Create();

                Guid agentId = operation.Agents[PrimaryAgentKey];
                Dictionary<string, Guid> data = client.GetManagementAgentNames(agentId);
                managementAgentName =
                    data.Where(pair => pair.Value == configuration.ManagementAgentId)
                        .Select(pair => pair.Key)
                        .FirstOrDefault();
            }
            catch
            {
            }

            // A name that cannot be resolved falls back to the management agent id as a string.
            if (string.IsNullOrWhiteSpace(managementAgentName))
            {
                managementAgentName = configuration.ManagementAgentId.ToString();
            }

            return string.Format(ExtensionResources.OutgoingPendingDisplayNameTemplate, managementAgentName);
        }

        /// <summary>
        /// The open ldap commit plugin display name.
        /// </summary>
        /// <param name="operation">
        /// The operation.
        /// </param>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        private static string OpenLDAPCommitPlugInDisplayName(IOperationConfigurationInformationBase operation)
        {
            return "LDAP Directory Commit";
        }

        /// <summary>
        /// The open ldap changes plugin display name.
        /// </summary>
        /// <param name="operation">
        /// The operation.
        /// </param>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        private static string OpenLDAPChangesPlugInDisplayName(IOperationConfigurationInformationBase operation)
        {
            return "LDAP Directory Changes";
        }

        /// <summary>
        /// The identity broker plugin display name.
        /// </summary>
        /// <param name="operation">
        /// The operation.
        /// </param>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        private static string IdentityBrokerPlugInDisplayName(IOperationConfigurationInformationBase operation)
        {
            return "Identity Broker Changes";
        }

        /// <summary>
        /// The file commit plugin display name.
        /// </summary>
        /// <param name="operation">
        /// The operation.
        /// </param>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        private static string FileCommitPlugInDisplayName(IOperationConfigurationInformationBase operation)
        {
            return "File Commit";
        }

        /// <summary>
        /// The file changes plugin display name.
        /// </summary>
        /// <param name="operation">
        /// The operation.
        /// </param>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        private static string FileChangesPlugInDisplayName(IOperationConfigurationInformationBase operation)
        {
            return "File Changes";
        }

        /// <summary>
        /// The clear run history plugin display name.
        /// </summary>
        /// <param name="operation">
        /// The operation.
        /// </param>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        private static string ClearRunHistoryPlugInDisplayName(IOperationConfigurationInformationBase operation)
        {
            var client = EventServiceClientInstance.Create();
            // Nothing is caught in this method. Service errors, and a missing "Agent" key in the
            // indexer inside the lambda, reach the caller. The indexer runs once for each agent
            // compared.
            var fimAgent = client.GetAgents("Elmerio.EventBroker.Agent.FIM").Where(agent => agent.Id == operation.Agents[PrimaryAgentKey])
                .FirstOrDefault();

            // When no agent of that type has the operation's primary agent id, only the plain name
            // is returned.
            if (fimAgent is null)
            {
                return "Clear Run History";
            }

            // The plain name and the agent name fill the resource template in that order.
            return string.Format(OperationControllerResources.ClearRunHistoryOperationNameTemplate, "Clear Run History", fimAgent.Name);
        }

        /// <summary>
        /// The adsync commit plugin display name.
        /// </summary>
        /// <param name="operation">
        /// The operation.
        /// </param>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        private static string ADSyncCommitPlugInDisplayName(IOperationConfigurationInformationBase operation)
        {
            return "Active Directory Sync Commit";
        }

        /// <summary>
        /// The ad sync changes plugin display name.
        /// </summary>
        /// <param name="operation">
        /// The operation.
        /// </param>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        private static string ADSyncChangesPlugInDisplayName(IOperationConfigurationInformationBase operation)
        {
            return "Active Directory Sync Changes";
        }

        /// <summary>
        /// The ad commit plugin display name.
        /// </summary>
        /// <param name="operation">
        /// The operation.
        /// </param>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        private static string ADCommitChangesPlugInDisplayName(IOperationConfigurationInformationBase operation)
        {
            return "Active Directory Commit";
        }

        /// <summary>
        /// The ad changes plugin display name.
        /// </summary>
        /// <param name="operation">
        /// The operation.
        /// </param>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        private static string ADChangesPlugInDisplayName(IOperationConfigurationInformationBase operation)
        {
            return "Active Directory Changes";
        }

        /// <summary>
        /// The test plugin display name.
        /// </summary>
        /// <param name="operation">
        /// The operation.
        /// </param>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        private static string TestPlugInDisplayName(IOperationConfigurationInformationBase operation)
        {
            return "Test";
        }
    }
}

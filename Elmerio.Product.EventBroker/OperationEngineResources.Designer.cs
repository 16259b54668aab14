namespace Elmerio.Product.EventBroker
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class OperationEngineResources
    {

        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal OperationEngineResources() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Elmerio.Product.EventBroker.OperationEngineResources", typeof(OperationEngineResources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        internal static string AddNewTimingSuccessMessage {
            get {
                return ResourceManager.GetString("AddNewTimingSuccessMessage", resourceCulture);
            }
        }

        internal static string AddOperationErrorMessage {
            get {
                return ResourceManager.GetString("AddOperationErrorMessage", resourceCulture);
            }
        }

        internal static string AddOperationListErrorMessage {
            get {
                return ResourceManager.GetString("AddOperationListErrorMessage", resourceCulture);
            }
        }

        internal static string AddOperationListSuccessMessage {
            get {
                return ResourceManager.GetString("AddOperationListSuccessMessage", resourceCulture);
            }
        }

        internal static string AddTimingErrorMessage {
            get {
                return ResourceManager.GetString("AddTimingErrorMessage", resourceCulture);
            }
        }

        internal static string AutoConfigureFIMAgentErrorMessage {
            get {
                return ResourceManager.GetString("AutoConfigureFIMAgentErrorMessage", resourceCulture);
            }
        }

        internal static string BaseliningOperationListNameTemplate {
            get {
                return ResourceManager.GetString("BaseliningOperationListNameTemplate", resourceCulture);
            }
        }

        internal static string CreateOperationSuccessMessage {
            get {
                return ResourceManager.GetString("CreateOperationSuccessMessage", resourceCulture);
            }
        }

        internal static string DeleteOperationErrorMessage {
            get {
                return ResourceManager.GetString("DeleteOperationErrorMessage", resourceCulture);
            }
        }

        internal static string DeleteOperationListErrorMessage {
            get {
                return ResourceManager.GetString("DeleteOperationListErrorMessage", resourceCulture);
            }
        }

        internal static string DeleteOperationListSuccessMesage {
            get {
                return ResourceManager.GetString("DeleteOperationListSuccessMesage", resourceCulture);
            }
        }

        internal static string DeleteOperationSuccessMessage {
            get {
                return ResourceManager.GetString("DeleteOperationSuccessMessage", resourceCulture);
            }
        }

        internal static string DeleteTimingErrorMessage {
            get {
                return ResourceManager.GetString("DeleteTimingErrorMessage", resourceCulture);
            }
        }

        internal static string DeleteTimingSuccessMessage {
            get {
                return ResourceManager.GetString("DeleteTimingSuccessMessage", resourceCulture);
            }
        }

        internal static string EditTimingErrorMessage {
            get {
                return ResourceManager.GetString("EditTimingErrorMessage", resourceCulture);
            }
        }

        internal static string FIMAgentConfiguredSuccessMessage {
            get {
                return ResourceManager.GetString("FIMAgentConfiguredSuccessMessage", resourceCulture);
            }
        }

        internal static string GeneralErrorMessage {
            get {
                return ResourceManager.GetString("GeneralErrorMessage", resourceCulture);
            }
        }

        internal static string GetGroupContentsErrorMessage {
            get {
                return ResourceManager.GetString("GetGroupContentsErrorMessage", resourceCulture);
            }
        }

        internal static string GetOperationListByIdErrorMessage {
            get {
                return ResourceManager.GetString("GetOperationListByIdErrorMessage", resourceCulture);
            }
        }

        internal static string GetOperationListExecutionStatusErrorMessage {
            get {
                return ResourceManager.GetString("GetOperationListExecutionStatusErrorMessage", resourceCulture);
            }
        }

        internal static string GetOperationListsByNameErrorMessage {
            get {
                return ResourceManager.GetString("GetOperationListsByNameErrorMessage", resourceCulture);
            }
        }

        internal static string GetOperationListsErrorMessage {
            get {
                return ResourceManager.GetString("GetOperationListsErrorMessage", resourceCulture);
            }
        }

        internal static string GetOperationListsInGroupErrorMessage {
            get {
                return ResourceManager.GetString("GetOperationListsInGroupErrorMessage", resourceCulture);
            }
        }

        internal static string GetOperationListStatuses {
            get {
                return ResourceManager.GetString("GetOperationListStatuses", resourceCulture);
            }
        }

        internal static string GetOperationPlugInsErrorMessage {
            get {
                return ResourceManager.GetString("GetOperationPlugInsErrorMessage", resourceCulture);
            }
        }

        internal static string IncomingOperationListNameTemplate {
            get {
                return ResourceManager.GetString("IncomingOperationListNameTemplate", resourceCulture);
            }
        }

        internal static string MoveOperationErrorMessage {
            get {
                return ResourceManager.GetString("MoveOperationErrorMessage", resourceCulture);
            }
        }

        internal static string NewGroupNameTemplate {
            get {
                return ResourceManager.GetString("NewGroupNameTemplate", resourceCulture);
            }
        }

        internal static string OperationListIdDoesNotExistErrorMessage {
            get {
                return ResourceManager.GetString("OperationListIdDoesNotExistErrorMessage", resourceCulture);
            }
        }

        internal static string OperationListNonExistantTemplate {
            get {
                return ResourceManager.GetString("OperationListNonExistantTemplate", resourceCulture);
            }
        }

        internal static string OutgoingOperationListNameTemplate {
            get {
                return ResourceManager.GetString("OutgoingOperationListNameTemplate", resourceCulture);
            }
        }

        internal static string PluginViolationMessageTemplate {
            get {
                return ResourceManager.GetString("PluginViolationMessageTemplate", resourceCulture);
            }
        }

        internal static string RemoveAgentFromOperation {
            get {
                return ResourceManager.GetString("RemoveAgentFromOperation", resourceCulture);
            }
        }

        internal static string RemoveCheckOperationErrorMessage {
            get {
                return ResourceManager.GetString("RemoveCheckOperationErrorMessage", resourceCulture);
            }
        }

        internal static string RemoveCheckOperationSuccessMessage {
            get {
                return ResourceManager.GetString("RemoveCheckOperationSuccessMessage", resourceCulture);
            }
        }

        internal static string RemoveGroupFromOperationListErrorMessage {
            get {
                return ResourceManager.GetString("RemoveGroupFromOperationListErrorMessage", resourceCulture);
            }
        }

        internal static string RemoveOperationAgents {
            get {
                return ResourceManager.GetString("RemoveOperationAgents", resourceCulture);
            }
        }

        internal static string RunOperationListErrorMessage {
            get {
                return ResourceManager.GetString("RunOperationListErrorMessage", resourceCulture);
            }
        }

        internal static string SetCheckOperationErrorMessage {
            get {
                return ResourceManager.GetString("SetCheckOperationErrorMessage", resourceCulture);
            }
        }

        internal static string SetCheckOperationSuccessMessage {
            get {
                return ResourceManager.GetString("SetCheckOperationSuccessMessage", resourceCulture);
            }
        }

        internal static string SetGroupOnOperationListErrorMessage {
            get {
                return ResourceManager.GetString("SetGroupOnOperationListErrorMessage", resourceCulture);
            }
        }

        internal static string StartSchedulerErrorMessage {
            get {
                return ResourceManager.GetString("StartSchedulerErrorMessage", resourceCulture);
            }
        }

        internal static string StartSchedulerLicenseExpiredMessage {
            get {
                return ResourceManager.GetString("StartSchedulerLicenseExpiredMessage", resourceCulture);
            }
        }

        internal static string StartSchedulerSuccessMessage {
            get {
                return ResourceManager.GetString("StartSchedulerSuccessMessage", resourceCulture);
            }
        }

        internal static string StopSchedulerErrorMessage {
            get {
                return ResourceManager.GetString("StopSchedulerErrorMessage", resourceCulture);
            }
        }

        internal static string StopSchedulerSuccessMessage {
            get {
                return ResourceManager.GetString("StopSchedulerSuccessMessage", resourceCulture);
            }
        }

        internal static string SynchronizationOperationsOperationListNameTemplate {
            get {
                return ResourceManager.GetString("SynchronizationOperationsOperationListNameTemplate", resourceCulture);
            }
        }

        internal static string ToggleOperationListEnabledErrorMessage {
            get {
                return ResourceManager.GetString("ToggleOperationListEnabledErrorMessage", resourceCulture);
            }
        }

        internal static string UpdateOperationErrorMessage {
            get {
                return ResourceManager.GetString("UpdateOperationErrorMessage", resourceCulture);
            }
        }

        internal static string UpdateOperationListErrorMessage {
            get {
                return ResourceManager.GetString("UpdateOperationListErrorMessage", resourceCulture);
            }
        }

        internal static string UpdateOperationListSuccessMessage {
            get {
                return ResourceManager.GetString("UpdateOperationListSuccessMessage", resourceCulture);
            }
        }

        internal static string UpdateOperationSuccessMessage {
            get {
                return ResourceManager.GetString("UpdateOperationSuccessMessage", resourceCulture);
            }
        }

        internal static string UpdateTimingSuccessMessage {
            get {
                return ResourceManager.GetString("UpdateTimingSuccessMessage", resourceCulture);
            }
        }
    }
}

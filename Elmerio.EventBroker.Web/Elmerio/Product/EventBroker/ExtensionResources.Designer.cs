namespace Elmerio.Product.EventBroker
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class ExtensionResources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal ExtensionResources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Elmerio.EventBroker.Web.Extensions.ExtensionResources", typeof(ExtensionResources).Assembly);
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
        
        internal static string AjaxFunctionDialog {
            get {
                return ResourceManager.GetString("AjaxFunctionDialog", resourceCulture);
            }
        }
        
        internal static string CancelButtonText {
            get {
                return ResourceManager.GetString("CancelButtonText", resourceCulture);
            }
        }
        
        internal static string CountOfTotalTemplate {
            get {
                return ResourceManager.GetString("CountOfTotalTemplate", resourceCulture);
            }
        }
        
        internal static string DisabledMessage {
            get {
                return ResourceManager.GetString("DisabledMessage", resourceCulture);
            }
        }
        
        internal static string MissingResourceTemplate {
            get {
                return ResourceManager.GetString("MissingResourceTemplate", resourceCulture);
            }
        }
        
        internal static string NeverMessage {
            get {
                return ResourceManager.GetString("NeverMessage", resourceCulture);
            }
        }
        
        internal static string NextRunTemplate {
            get {
                return ResourceManager.GetString("NextRunTemplate", resourceCulture);
            }
        }
        
        internal static string OkButtonText {
            get {
                return ResourceManager.GetString("OkButtonText", resourceCulture);
            }
        }
        
        internal static string OkCancelDialog {
            get {
                return ResourceManager.GetString("OkCancelDialog", resourceCulture);
            }
        }
        
        internal static string OperationListsStateEngineDisabledMessage {
            get {
                return ResourceManager.GetString("OperationListsStateEngineDisabledMessage", resourceCulture);
            }
        }
        
        internal static string OutgoingPendingDisplayNameTemplate {
            get {
                return ResourceManager.GetString("OutgoingPendingDisplayNameTemplate", resourceCulture);
            }
        }
        
        internal static string RunningCurrentOfTotalTemplate {
            get {
                return ResourceManager.GetString("RunningCurrentOfTotalTemplate", resourceCulture);
            }
        }
        
        internal static string RunningMessage {
            get {
                return ResourceManager.GetString("RunningMessage", resourceCulture);
            }
        }
        
        internal static string RunProfileDisplayNameTemplate {
            get {
                return ResourceManager.GetString("RunProfileDisplayNameTemplate", resourceCulture);
            }
        }
    }
}

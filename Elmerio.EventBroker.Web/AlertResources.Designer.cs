namespace Elmerio.EventBroker.Web {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class AlertResources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal AlertResources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Elmerio.EventBroker.Web.Extensions.AlertResources", typeof(AlertResources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static string AgentTestConnectionMessageTemplate {
            get {
                return ResourceManager.GetString("AgentTestConnectionMessageTemplate", resourceCulture);
            }
        }
        
        public static string LicenseExpiredMessageTemplate {
            get {
                return ResourceManager.GetString("LicenseExpiredMessageTemplate", resourceCulture);
            }
        }
        
        public static string LicenseTrialMessageTemplate {
            get {
                return ResourceManager.GetString("LicenseTrialMessageTemplate", resourceCulture);
            }
        }
        
        public static string NoFIMAgentMessageTemplate {
            get {
                return ResourceManager.GetString("NoFIMAgentMessageTemplate", resourceCulture);
            }
        }
        
        public static string OperationListFailedMessageTemplate {
            get {
                return ResourceManager.GetString("OperationListFailedMessageTemplate", resourceCulture);
            }
        }
    }
}

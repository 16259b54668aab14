namespace Elmerio.Product.EventBroker {
    

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class ClearRunHistoryPlugInResources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal ClearRunHistoryPlugInResources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Elmerio.Product.EventBroker.ClearRunHistoryPlugInResources", typeof(ClearRunHistoryPlugInResources).Assembly);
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
        
        internal static string CannotFindXSLStylesheetMessageTemplate {
            get {
                return ResourceManager.GetString("CannotFindXSLStylesheetMessageTemplate", resourceCulture);
            }
        }
        
        internal static string ClearRunHistoryPlugInFullName {
            get {
                return ResourceManager.GetString("ClearRunHistoryPlugInFullName", resourceCulture);
            }
        }
        
        internal static string GeneralExceptionMessageTemplate {
            get {
                return ResourceManager.GetString("GeneralExceptionMessageTemplate", resourceCulture);
            }
        }
        
        internal static string MIISRunHistory {
            get {
                return ResourceManager.GetString("MIISRunHistory", resourceCulture);
            }
        }
        
        internal static string MissingConfigurationElementTemplate {
            get {
                return ResourceManager.GetString("MissingConfigurationElementTemplate", resourceCulture);
            }
        }
        
        internal static string RunHistoriesNotRetrievedExceptionMessage {
            get {
                return ResourceManager.GetString("RunHistoriesNotRetrievedExceptionMessage", resourceCulture);
            }
        }
        
        internal static string RunHistoryFileNameTemplate {
            get {
                return ResourceManager.GetString("RunHistoryFileNameTemplate", resourceCulture);
            }
        }
        
        internal static string UnspecifiedErrorStatusMessage {
            get {
                return ResourceManager.GetString("UnspecifiedErrorStatusMessage", resourceCulture);
            }
        }
    }
}

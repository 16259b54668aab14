namespace Elmerio.Product.EventBroker {
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class RunProfilePlugInResources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal RunProfilePlugInResources() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Elmerio.Product.EventBroker.RunProfilePlugInResources", typeof(RunProfilePlugInResources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Looks up the localized string MissingElementTemplate.
        /// </summary>
        internal static string MissingElementTemplate {
            get {
                return ResourceManager.GetString("MissingElementTemplate", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up the localized string RunProfilePlugInDescription.
        /// </summary>
        internal static string RunProfilePlugInDescription {
            get {
                return ResourceManager.GetString("RunProfilePlugInDescription", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up the localized string RunProfilePlugInName.
        /// </summary>
        internal static string RunProfilePlugInName {
            get {
                return ResourceManager.GetString("RunProfilePlugInName", resourceCulture);
            }
        }
    }
}

namespace Elmerio.Product.IdentityBroker {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class ConfigParameterResources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal ConfigParameterResources() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Elmerio.Product.IdentityBroker.ConfigParameterResources", typeof(ConfigParameterResources).Assembly);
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
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unable to connect to LDAP server: The authentication type protocol is misconfigured..
        /// </summary>
        public static string ConfigErrorInvalidAuthenticationType {
            get {
                return ResourceManager.GetString("ConfigErrorInvalidAuthenticationType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unable to connect to LDAP server: The specified port number for remote URL connection is invalid..
        /// </summary>
        public static string ConfigErrorInvalidPortNumber {
            get {
                return ResourceManager.GetString("ConfigErrorInvalidPortNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unable to connect to LDAP server: The specified connection timeout is invalid..
        /// </summary>
        public static string ConfigErrorInvalidTimeout {
            get {
                return ResourceManager.GetString("ConfigErrorInvalidTimeout", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unable to connect to LDAP server: The remote URL does not exist or is unavailable..
        /// </summary>
        public static string ConfigErrorUnableToConnect {
            get {
                return ResourceManager.GetString("ConfigErrorUnableToConnect", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &amp;Authentication type:.
        /// </summary>
        public static string ConfigParameterAuthenticationType {
            get {
                return ResourceManager.GetString("ConfigParameterAuthenticationType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to none.
        /// </summary>
        public static string ConfigParameterAuthenticationTypeDefaultValue {
            get {
                return ResourceManager.GetString("ConfigParameterAuthenticationTypeDefaultValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &amp;This is an LDAPS (professional edition) connection.
        /// </summary>
        public static string ConfigParameterEnableTLS {
            get {
                return ResourceManager.GetString("ConfigParameterEnableTLS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Remote &amp;host:.
        /// </summary>
        public static string ConfigParameterHost {
            get {
                return ResourceManager.GetString("ConfigParameterHost", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to myhost.
        /// </summary>
        public static string ConfigParameterHostDefaultValue {
            get {
                return ResourceManager.GetString("ConfigParameterHostDefaultValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pa&amp;ssword:.
        /// </summary>
        public static string ConfigParameterPassword {
            get {
                return ResourceManager.GetString("ConfigParameterPassword", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Remote p&amp;ort:.
        /// </summary>
        public static string ConfigParameterPort {
            get {
                return ResourceManager.GetString("ConfigParameterPort", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 389.
        /// </summary>
        public static string ConfigParameterPortDefaultValue {
            get {
                return ResourceManager.GetString("ConfigParameterPortDefaultValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Synchronisation step s&amp;upervision time:.
        /// </summary>
        public static string ConfigParameterRunstepTimeout {
            get {
                return ResourceManager.GetString("ConfigParameterRunstepTimeout", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Connection times out after 10 minutes by default. Enter a different value until which the connection (and synchronisation runstep) times out..
        /// </summary>
        public static string ConfigParameterRunstepTimeoutDefaultValue {
            get {
                return ResourceManager.GetString("ConfigParameterRunstepTimeoutDefaultValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Remote host connection ti&amp;meout:.
        /// </summary>
        public static string ConfigParameterTimeout {
            get {
                return ResourceManager.GetString("ConfigParameterTimeout", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Connection times out after 1 minute by default. Enter a different value until which the actual endpoint connection times out..
        /// </summary>
        public static string ConfigParameterTimeoutDefaultValue {
            get {
                return ResourceManager.GetString("ConfigParameterTimeoutDefaultValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &amp;Username:.
        /// </summary>
        public static string ConfigParameterUsername {
            get {
                return ResourceManager.GetString("ConfigParameterUsername", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Basic Authentication.
        /// </summary>
        public static string ConfigParameterValueBasicAuthentication {
            get {
                return ResourceManager.GetString("ConfigParameterValueBasicAuthentication", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Transport Layer Security.
        /// </summary>
        public static string ConfigParameterValueTLSEnabled {
            get {
                return ResourceManager.GetString("ConfigParameterValueTLSEnabled", resourceCulture);
            }
        }
    }
}

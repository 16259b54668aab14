namespace Elmerio.Product.IdentityBroker
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal partial class LDAPEngineResources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal LDAPEngineResources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Elmerio.Product.IdentityBroker.LDAPEngineResources", typeof(LDAPEngineResources).Assembly);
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
        
        internal static string AdapterDisabedMessage {
            get {
                return ResourceManager.GetString("AdapterDisabedMessage", resourceCulture);
            }
        }
        
        internal static string AddRequestFailDNDoesntMatch {
            get {
                return ResourceManager.GetString("AddRequestFailDNDoesntMatch", resourceCulture);
            }
        }
        
        internal static string AddToNonMultiValueFieldErrorMessage {
            get {
                return ResourceManager.GetString("AddToNonMultiValueFieldErrorMessage", resourceCulture);
            }
        }
        
        internal static string BulkInvalidRequestTypeExceptionMessage {
            get {
                return ResourceManager.GetString("BulkInvalidRequestTypeExceptionMessage", resourceCulture);
            }
        }
        
        internal static string BulkRequestNoTransactionMessage {
            get {
                return ResourceManager.GetString("BulkRequestNoTransactionMessage", resourceCulture);
            }
        }
        
        internal static string BulkRequestTransactionAlreadyActive {
            get {
                return ResourceManager.GetString("BulkRequestTransactionAlreadyActive", resourceCulture);
            }
        }
        
        internal static string ClientCleanupFailureLogMessage {
            get {
                return ResourceManager.GetString("ClientCleanupFailureLogMessage", resourceCulture);
            }
        }
        
        internal static string ClientConnectedLogMessage {
            get {
                return ResourceManager.GetString("ClientConnectedLogMessage", resourceCulture);
            }
        }
        
        internal static string ClientFailureLogMessage {
            get {
                return ResourceManager.GetString("ClientFailureLogMessage", resourceCulture);
            }
        }
        
        internal static string CompareFalseMessage {
            get {
                return ResourceManager.GetString("CompareFalseMessage", resourceCulture);
            }
        }
        
        internal static string EndpointChangeFailureLogMessage {
            get {
                return ResourceManager.GetString("EndpointChangeFailureLogMessage", resourceCulture);
            }
        }
        
        internal static string EndpointFailureLogMessage {
            get {
                return ResourceManager.GetString("EndpointFailureLogMessage", resourceCulture);
            }
        }
        
        internal static string EndpointStartedLogMessage {
            get {
                return ResourceManager.GetString("EndpointStartedLogMessage", resourceCulture);
            }
        }
        
        internal static string EndpointStartupFailureLogMessage {
            get {
                return ResourceManager.GetString("EndpointStartupFailureLogMessage", resourceCulture);
            }
        }
        
        internal static string EntityGroupProcessorProcessGroupFailedErrorMessageTemplate {
            get {
                return ResourceManager.GetString("EntityGroupProcessorProcessGroupFailedErrorMessageTemplate", resourceCulture);
            }
        }
        
        internal static string EntryAlreadyExistsMessage {
            get {
                return ResourceManager.GetString("EntryAlreadyExistsMessage", resourceCulture);
            }
        }
        
        internal static string InvalidDNSuppliedMessage {
            get {
                return ResourceManager.GetString("InvalidDNSuppliedMessage", resourceCulture);
            }
        }
        
        internal static string InvalidPagedSearchCookieMessage {
            get {
                return ResourceManager.GetString("InvalidPagedSearchCookieMessage", resourceCulture);
            }
        }
        
        internal static string LdapEngineErrorResponseFailedMessage {
            get {
                return ResourceManager.GetString("LdapEngineErrorResponseFailedMessage", resourceCulture);
            }
        }
        
        internal static string LdapEngineModule {
            get {
                return ResourceManager.GetString("LdapEngineModule", resourceCulture);
            }
        }
        
        internal static string LdapServerInternalError {
            get {
                return ResourceManager.GetString("LdapServerInternalError", resourceCulture);
            }
        }
        
        internal static string ModDNRequestConverterConvertedDNDoesntMatch {
            get {
                return ResourceManager.GetString("ModDNRequestConverterConvertedDNDoesntMatch", resourceCulture);
            }
        }
        
        internal static string ModDNRequestDestinationTargetAlreadyExistsMessage {
            get {
                return ResourceManager.GetString("ModDNRequestDestinationTargetAlreadyExistsMessage", resourceCulture);
            }
        }
        
        internal static string ModDNRequestNewParentDoesNotExistMessage {
            get {
                return ResourceManager.GetString("ModDNRequestNewParentDoesNotExistMessage", resourceCulture);
            }
        }
        
        internal static string NamingContextFormat {
            get {
                return ResourceManager.GetString("NamingContextFormat", resourceCulture);
            }
        }
        
        internal static string NoSuchAttributeMessage {
            get {
                return ResourceManager.GetString("NoSuchAttributeMessage", resourceCulture);
            }
        }
        
        internal static string NoSuchObjectMessage {
            get {
                return ResourceManager.GetString("NoSuchObjectMessage", resourceCulture);
            }
        }
        
        internal static string NoSuchParentObjectMessage {
            get {
                return ResourceManager.GetString("NoSuchParentObjectMessage", resourceCulture);
            }
        }
        
        internal static string NotAllowedOnRDNMessage {
            get {
                return ResourceManager.GetString("NotAllowedOnRDNMessage", resourceCulture);
            }
        }
        
        internal static string PoorlyConstructedLdapMessageErrorMessage {
            get {
                return ResourceManager.GetString("PoorlyConstructedLdapMessageErrorMessage", resourceCulture);
            }
        }
        
        internal static string RequestNotSupportedMessage {
            get {
                return ResourceManager.GetString("RequestNotSupportedMessage", resourceCulture);
            }
        }
        
        internal static string RequiredAttributeMissingTemplate {
            get {
                return ResourceManager.GetString("RequiredAttributeMissingTemplate", resourceCulture);
            }
        }
        
        internal static string RootDSEGeneratorLastChangeNumberMissingMessage {
            get {
                return ResourceManager.GetString("RootDSEGeneratorLastChangeNumberMissingMessage", resourceCulture);
            }
        }
        
        internal static string UnavailableCriticalControlMessage {
            get {
                return ResourceManager.GetString("UnavailableCriticalControlMessage", resourceCulture);
            }
        }
        
        internal static string UncompletableModifyMessage {
            get {
                return ResourceManager.GetString("UncompletableModifyMessage", resourceCulture);
            }
        }
        
        internal static string UnparsableTagMessage {
            get {
                return ResourceManager.GetString("UnparsableTagMessage", resourceCulture);
            }
        }
        
        internal static string UnsupportedModifyOperationMessage {
            get {
                return ResourceManager.GetString("UnsupportedModifyOperationMessage", resourceCulture);
            }
        }
    }
}

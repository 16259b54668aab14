namespace Elmerio.Product.IdentityBroker
{
    /// <summary>
    ///   The strings of LDAPEngineResources that the request handlers use, looked up in LDAPEngineResources.resx.
    /// </summary>
    internal partial class LDAPEngineResources
    {
        /// <summary>
        ///   Looks up the localized string LDAPVersionNotSupported.
        /// </summary>
        internal static string LDAPVersionNotSupported {
            get {
                return ResourceManager.GetString("LDAPVersionNotSupported", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up the localized string ObjectAddSuccessful.
        /// </summary>
        internal static string ObjectAddSuccessful {
            get {
                return ResourceManager.GetString("ObjectAddSuccessful", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up the localized string ObjectDeletionSuccessful.
        /// </summary>
        internal static string ObjectDeletionSuccessful {
            get {
                return ResourceManager.GetString("ObjectDeletionSuccessful", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up the localized string ObjectModDNSuccessful.
        /// </summary>
        internal static string ObjectModDNSuccessful {
            get {
                return ResourceManager.GetString("ObjectModDNSuccessful", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up the localized string ObjectModSuccessful.
        /// </summary>
        internal static string ObjectModSuccessful {
            get {
                return ResourceManager.GetString("ObjectModSuccessful", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up the localized string SASLMechanismNotSupported.
        /// </summary>
        internal static string SASLMechanismNotSupported {
            get {
                return ResourceManager.GetString("SASLMechanismNotSupported", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up the localized string UnknownAuthenticationType.
        /// </summary>
        internal static string UnknownAuthenticationType {
            get {
                return ResourceManager.GetString("UnknownAuthenticationType", resourceCulture);
            }
        }
    }
}

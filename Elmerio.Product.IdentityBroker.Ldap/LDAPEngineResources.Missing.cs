namespace Elmerio.Product.IdentityBroker
{
    /// <summary>
    ///   The keys of LDAPEngineResources that the handlers use and the generated designer lacks.
    /// </summary>
    internal partial class LDAPEngineResources
    {
        /// <summary>
        ///   Looks up the localized string LDAPVersionNotSupported (its text is not in the first commit).
        /// </summary>
        internal static string LDAPVersionNotSupported {
            get {
                return ResourceManager.GetString("LDAPVersionNotSupported", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up the localized string ObjectAddSuccessful (its text is not in the first commit).
        /// </summary>
        internal static string ObjectAddSuccessful {
            get {
                return ResourceManager.GetString("ObjectAddSuccessful", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up the localized string ObjectDeletionSuccessful (its text is not in the first commit).
        /// </summary>
        internal static string ObjectDeletionSuccessful {
            get {
                return ResourceManager.GetString("ObjectDeletionSuccessful", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up the localized string ObjectModDNSuccessful (its text is not in the first commit).
        /// </summary>
        internal static string ObjectModDNSuccessful {
            get {
                return ResourceManager.GetString("ObjectModDNSuccessful", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up the localized string ObjectModSuccessful (its text is not in the first commit).
        /// </summary>
        internal static string ObjectModSuccessful {
            get {
                return ResourceManager.GetString("ObjectModSuccessful", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up the localized string SASLMechanismNotSupported (its text is not in the first commit).
        /// </summary>
        internal static string SASLMechanismNotSupported {
            get {
                return ResourceManager.GetString("SASLMechanismNotSupported", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up the localized string UnknownAuthenticationType (its text is not in the first commit).
        /// </summary>
        internal static string UnknownAuthenticationType {
            get {
                return ResourceManager.GetString("UnknownAuthenticationType", resourceCulture);
            }
        }
    }
}

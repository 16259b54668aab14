/*
 * Holds the XML attribute names used when network communicator settings are written as attributes
 * of a configuration element, along with their default values; the adapter uses these same names
 * for its attributes.
 */
using System;
using System.Xml.Linq;

namespace ZenmeDor.Communicator
{
    /// <summary>
    /// Defines constants used by the ZenmeDor.Communicator.Net framework in such contexts as validation.
    /// </summary>
    public struct NetCommunicatorConstants
    {
        public static readonly XName UriAttributeName = "uri";
        public static readonly XName CertificateAttributeName = "certificate";
        public static readonly XName PreauthenticateAttributeName = "preauthenticate";
        public static readonly XName UseDefaultTimeoutAttributeName = "useDefaultTimeout";
        public static readonly XName TimeoutAttributeName = "timeout";
        public static TimeSpan TimeoutAttributeDefault = TimeSpan.Zero;

        /// <summary>
        /// All three boolean defaults are false, so those options stay off unless a configuration
        /// turns them on.
        /// </summary>
        public const bool IgnoreCertificateErrorAttributeDefault = false;
        public const bool PreauthenticateAttributeDefault = false;
        public const bool UseDefaultTimeoutAttributeDefault = false;
    }
}

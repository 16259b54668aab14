using System.Xml.Linq;

namespace ZenmeDor.Communicator
{
    /// <summary>
    /// Defines the configuration names shared by the credentials communicator information factory and adapter.
    /// </summary>
    public struct CredentialsCommunicatorConstants
    {
        public static readonly XName CredentialsOptionsAttributeName = "credentialsOptions";
        public static readonly XName DomainAttributeName = "domain";
        public static readonly XName UserNameAttributeName = "userName";
        public static readonly XName PasswordAttributeName = "password";
        public static readonly XName IgnoreCertificateErrorAttributeName = "ignoreCertificateError";

        public const CredentialsOptions CredentialsOptionsAttributeDefault = CredentialsOptions.None;
    }
}

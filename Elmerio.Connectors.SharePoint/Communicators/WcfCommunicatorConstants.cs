namespace ZenmeDor.Communicator
{
    using System.Xml.Linq;

    /// <summary>
    /// The names of the WCF communicator attributes.
    /// </summary>
    public struct WcfCommunicatorConstants
    {
        /// <summary>The endpoint address attribute.</summary>
        public static readonly XName EndpointAddressAttributeName = "endpointAddress";

        /// <summary>The endpoint configuration name attribute.</summary>
        public static readonly XName EndpointConfigurationNameAttributeName = "endpointConfigurationName";

        /// <summary>The endpoint domain attribute.</summary>
        public static readonly XName EndpointDomainAttributeName = "endpointDomain";

        /// <summary>The endpoint user attribute.</summary>
        public static readonly XName EndpointUsernameAttributeName = "endpointUsername";

        /// <summary>The endpoint password attribute.</summary>
        public static readonly XName EndpointPasswordAttributeName = "endpointPassword";

        /// <summary>The impersonation level attribute.</summary>
        public static readonly XName EndpointTokenImpersonationLevelAttributeName = "endpointTokenImpersonationLevel";
    }
}

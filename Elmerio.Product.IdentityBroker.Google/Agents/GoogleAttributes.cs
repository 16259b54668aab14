namespace Elmerio.Product.IdentityBroker
{
    using System.Xml.Linq;

    /// <summary>
    /// The names of the Google agent's configuration element and its attributes.
    /// </summary>
    public static class GoogleAttributes
    {
        /// <summary>The element of the agent's extended configuration that holds its settings.</summary>
        public static readonly XName ConfigurationElementName = "googleAgent";

        /// <summary>The primary domain.</summary>
        public static readonly XName DomainAttributeName = "domain";

        /// <summary>The customer id.</summary>
        public static readonly XName CustomerAttributeName = "customer";

        /// <summary>The client id of the service account.</summary>
        public static readonly XName ClientIdAttributeName = "clientId";

        /// <summary>The administrator the service account acts as.</summary>
        public static readonly XName ServiceAccountNameAttributeName = "serviceAccountName";

        /// <summary>The path of the p12 key file.</summary>
        public static readonly XName KeyFileNameAttributeName = "keyFileName";

        /// <summary>The password of the key file.</summary>
        public static readonly XName KeyPasswordAttributeName = "keyPassword";

        /// <summary>The application name.</summary>
        public static readonly XName GoogleApplicationNameAttributeName = "applicationName";

        /// <summary>The page size of list requests.</summary>
        public static readonly XName PageSizeAttributeName = "pageSize";

        /// <summary>The number of entities written at once.</summary>
        public static readonly XName MaxDegreeOfParallelismAttributeName = "maxDegreeOfParallelism";
    }
}

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>
    ///   The messages of the LDAP engine configuration, read from LDAPConfigurationResources.resx.
    /// </summary>
    internal static class LDAPConfigurationResources
    {
        private static readonly global::System.Resources.ResourceManager ResourceManager =
            new global::System.Resources.ResourceManager("Elmerio.Product.IdentityBroker.LDAPConfigurationResources", typeof(LDAPConfigurationResources).Assembly);

        /// <summary>The message when the configuration document has no root element.</summary>
        internal static string MissingRootConfigurationTemplate
        {
            get { return ResourceManager.GetString("MissingRootConfigurationTemplate"); }
        }

        /// <summary>The message when an element is missing; {0} is its name.</summary>
        internal static string MissingElementLDAPConfigurationTemplate
        {
            get { return ResourceManager.GetString("MissingElementLDAPConfigurationTemplate"); }
        }
    }
}

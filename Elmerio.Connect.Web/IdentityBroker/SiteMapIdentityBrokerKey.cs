namespace Elmerio.Connect.Web
{
    /// <summary>
    /// The site map keys of the Identity Broker pages; each names the title ("…Title") and
    /// description ("…Description") of IdentityBrokerSiteMapResources.
    /// </summary>
    public static class SiteMapIdentityBrokerKey
    {
        /// <summary>The HomeAdapterProgress page.</summary>
        public const string HomeAdapterProgress = "HomeAdapterProgress";

        /// <summary>The HomeAdapters page.</summary>
        public const string HomeAdapters = "HomeAdapters";

        /// <summary>The HomeAlerts page.</summary>
        public const string HomeAlerts = "HomeAlerts";

        /// <summary>The HomeConnectorProgress page.</summary>
        public const string HomeConnectorProgress = "HomeConnectorProgress";

        /// <summary>The HomeConnectors page.</summary>
        public const string HomeConnectors = "HomeConnectors";

        /// <summary>The HomeDisableScheduler page.</summary>
        public const string HomeDisableScheduler = "HomeDisableScheduler";

        /// <summary>The HomeEnableScheduler page.</summary>
        public const string HomeEnableScheduler = "HomeEnableScheduler";

        /// <summary>The HomeIndex page.</summary>
        public const string HomeIndex = "HomeIndex";

        /// <summary>The HomeScheduler page.</summary>
        public const string HomeScheduler = "HomeScheduler";

        /// <summary>The LdapUserDetail page.</summary>
        public const string LdapUserDetail = "LdapUserDetail";

        /// <summary>The SettingEditCertificateAttributeSettings page.</summary>
        public const string SettingEditCertificateAttributeSettings = "SettingEditCertificateAttributeSettings";

        /// <summary>The SettingEditLdapSettings page.</summary>
        public const string SettingEditLdapSettings = "SettingEditLdapSettings";

        /// <summary>The SettingIndex page.</summary>
        public const string SettingIndex = "SettingIndex";

        /// <summary>The SettingRegisterLdapUser page.</summary>
        public const string SettingRegisterLdapUser = "SettingRegisterLdapUser";

        /// <summary>The SettingSaveCertificateAttributeSettings page.</summary>
        public const string SettingSaveCertificateAttributeSettings = "SettingSaveCertificateAttributeSettings";

        /// <summary>The SettingSaveLdapSettings page.</summary>
        public const string SettingSaveLdapSettings = "SettingSaveLdapSettings";
    }
}

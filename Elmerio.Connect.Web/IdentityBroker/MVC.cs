namespace Elmerio.Connect.Web
{
    /// <summary>
    /// The action and view names the controllers name through T4MVC's <c>MVC</c> class: only the names they use.
    /// </summary>
    public static class MVC
    {
        /// <summary>The names of <see cref="SettingController"/>.</summary>
        public static readonly SettingNames Setting = new SettingNames();

        /// <summary>The names of DefaultConnectorController.</summary>
        public static readonly DefaultConnectorNames DefaultConnector = new DefaultConnectorNames();

        /// <summary>The names of the setting controller.</summary>
        public class SettingNames
        {
            /// <summary>The action names.</summary>
            public readonly SettingActionNames ActionNames = new SettingActionNames();

            /// <summary>The views.</summary>
            public readonly SettingViews Views = new SettingViews();
        }

        /// <summary>The action names of the setting controller.</summary>
        public class SettingActionNames
        {
            /// <summary>The settings overview.</summary>
            public readonly string Index = "Index";
        }

        /// <summary>The views of the setting controller.</summary>
        public class SettingViews
        {
            /// <summary>The view names.</summary>
            public readonly SettingViewNames ViewNames = new SettingViewNames();
        }

        /// <summary>The view names of the setting controller.</summary>
        public class SettingViewNames
        {
            /// <summary>The LDAP user form.</summary>
            public readonly string AddOrUpdateLdapUser = "AddOrUpdateLdapUser";

            /// <summary>The certificate settings form.</summary>
            public readonly string EditCertificateSettings = "EditCertificateSettings";

            /// <summary>The LDAP settings form.</summary>
            public readonly string EditLdapSettings = "EditLdapSettings";
        }

        /// <summary>The names of the default connector controller.</summary>
        public class DefaultConnectorNames
        {
            /// <summary>The views.</summary>
            public readonly DefaultConnectorViews Views = new DefaultConnectorViews();
        }

        /// <summary>The views of the default connector controller.</summary>
        public class DefaultConnectorViews
        {
            /// <summary>The view names.</summary>
            public readonly DefaultConnectorViewNames ViewNames = new DefaultConnectorViewNames();
        }

        /// <summary>The view names of the default connector controller.</summary>
        public class DefaultConnectorViewNames
        {
            /// <summary>The create or edit form.</summary>
            public readonly string CreateOrEdit = "CreateOrEdit";

            /// <summary>The display page.</summary>
            public readonly string Display = "Display";
        }
    }
}

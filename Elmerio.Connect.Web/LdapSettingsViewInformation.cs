namespace Elmerio.Connect.Web
{
    using System;

    /// <summary>
    /// Represents the view information for LDAP settings.
    /// </summary>
    public class LdapSettingsViewInformation
    {
        /// <summary>
        /// Gets or sets a value indicating whether to enforce a single schema.
        /// </summary>
        public Boolean EnforceSingleSchema
        {
            // Whether the LDAP service allows only a single schema.
            get;
            set;
        }
    }
}

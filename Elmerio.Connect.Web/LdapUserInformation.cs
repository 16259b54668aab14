namespace Elmerio.Connect.Web
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using Elmerio.Connect.Web.Extensions;
    using ZenmeDor.Web;
    using Elmerio.Product.IdentityBroker;

    /// <summary>
    /// Represents the view model for creation and modification of an LDAP user.
    /// </summary>
    public class LdapUserInformation
    {
        /// <summary>
        /// Gets or sets the edit mode, set to true when in edit mode, or false when creating a new user.
        /// </summary>
        public Boolean EditMode
        {
            // True when editing an existing user, false when creating one.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the user.
        /// </summary>
        [Required]
        public String Username
        {
            // Must not be empty.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the access level.
        /// </summary>
        [Required]
        public LDAPAccessLevel AccessLevel
        {
            // An enum, so Required passes even on the default value.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets a value indicating whether to set a password for this user.
        /// </summary>
        [Required]
        public Boolean SetPassword
        {
            // Controls whether the two password fields below are validated at all.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the password.
        /// </summary>
        [RequiredIfTrueAttribute("SetPassword")]
        public String Password
        {
            // Required only when SetPassword is true; otherwise an empty value passes.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the confirm password.
        /// </summary>
        [RequiredIfTrueAttribute("SetPassword")]
        [CompareIfTrueAttribute("SetPassword", "Password", ErrorMessageResourceType = typeof(SettingControllerResources), ErrorMessageResourceName = "PasswordMismatchErrorMessage")]
        public String ConfirmPassword
        {
            // Checked against Password only when SetPassword is true; a mismatch shows the message
            // from the settings controller's resources.
            get;
            set;
        }
    }
}

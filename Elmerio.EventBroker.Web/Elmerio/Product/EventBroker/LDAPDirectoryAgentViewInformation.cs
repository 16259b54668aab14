namespace Elmerio.Product.EventBroker
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.DirectoryServices.Protocols;
    using System.IO;
    using System.Web.Mvc;

    /// <summary>
    ///  View presentation information for Agent Integration for <see cref="LDAPDirectoryAgentConfiguration"/>.
    /// </summary>
    public class LDAPDirectoryAgentViewInformation : AgentViewInformationBase, IValidatableObject
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LDAPDirectoryAgentViewInformation"/> class.
        /// </summary>
        public LDAPDirectoryAgentViewInformation()
        {
            // This plug-in name is kept as it stands, even though the class itself is named for
            // LDAP directories.
            PlugInName = "Elmerio.EventBroker.Agent.OpenLDAP";
        }

        /// <summary>
        /// Gets or sets the Id
        /// </summary>        
        public Guid Id { get; set; }

        /// <summary>
        /// Gets or sets the display name.
        /// </summary>
        [Required(ErrorMessageResourceName = "AgentNameRequiredErrorMessage", ErrorMessageResourceType = typeof(AgentsWebResources))]
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets server name or IP address.
        /// </summary>
        [Required(ErrorMessageResourceName = "OpenLDAPAgentServerNameRequiredErrorMessage", ErrorMessageResourceType = typeof(AgentsWebResources))]
        public string Server { get; set; }

        /// <summary>
        /// Gets or sets the windows authentication type.
        /// </summary>
        [Required(ErrorMessageResourceName = "OpenLDAPAgentAuthTypeRequiredErrorMessage", ErrorMessageResourceType = typeof(AgentsWebResources))]
        public AuthType AuthType { get; set; }


        /// <summary>
        /// Gets or sets the username.
        /// </summary>
        public string UserName { get; set; }

        /// <summary>
        /// Gets or sets the password.
        /// </summary>
        [DataType(DataType.Password)]
        public string Password { get; set; }

        /// <summary>
        /// Gets or sets password confirm.
        /// </summary>
        [System.Web.Mvc.Compare("Password", ErrorMessageResourceName = "OpenLDAPAgentInconsistentServerPasswordErrorMessage", ErrorMessageResourceType = typeof(AgentsWebResources))]
        [DataType(DataType.Password)]
        public string PasswordConfirm { get; set; }


        /// <summary>
        /// Gets or sets certificate file path.
        /// </summary>
        public string CertificateFilePath { get; set; }

        /// <summary>
        /// Gets or sets certificate password.
        /// </summary>
        [DataType(DataType.Password)]
        public string CertificatePassword { get; set; }

        /// <summary>
        /// Gets or sets certificate password confirm.
        /// </summary>
        [System.Web.Mvc.Compare("CertificatePassword", ErrorMessageResourceName = "OpenLDAPAgentInconsistentCertificatePasswordErrorMessage", ErrorMessageResourceType = typeof(AgentsWebResources))]
        [DataType(DataType.Password)]
        public string CertificatePasswordConfirm { get; set; }

        /// <summary>
        /// Validates the specified validation context.
        /// </summary>
        /// <param name="validationContext">The validation context.</param>
        /// <returns></returns>
        public IEnumerable<ValidationResult> Validate(ValidationContext validationContext)
        {
             var errors = new List<ValidationResult>();
             // Every bind type except Anonymous needs both a username and a password, and each
             // missing one is reported on its own field.
             if (AuthType != AuthType.Anonymous)
             {
                if (string.IsNullOrWhiteSpace(UserName))
                {
                    errors.Add(new ValidationResult(AgentsWebResources.OpenLDAPAgentUserNameErrorMessage, new[] { "UserName" }));
                }

                if (string.IsNullOrWhiteSpace(Password))
                {
                    errors.Add(new ValidationResult(AgentsWebResources.OpenLDAPAgentPasswordErrorMessage, new[] { "Password" }));
                }
            }

            // Only the form of the path is checked: creating a FileInfo throws on a malformed path
            // but does not require the file to exist. A null path is skipped, so the certificate
            // is optional.
            if (CertificateFilePath != null)
            {        
                try
                {
                    var fileInfo = new FileInfo(CertificateFilePath);
                }
                catch (Exception)
                {
                    errors.Add(new ValidationResult(AgentsWebResources.OpenLDAPAgentFilePathInvalidErrorMessage, new[] { "CertificateFilePath" }));
                }
            }

            return errors;
        }
    }
}

namespace Elmerio.Product.EventBroker
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.DirectoryServices;
    using System.Linq;
    using System.Web.Mvc;
    using ZenmeDor;

    /// <summary>
    /// The ADAgentViewInformation
    /// </summary>
    public class ADAgentViewInformation : AgentViewInformationBase, IValidatableObject
    {
        /// <summary>
        /// These names must match the model property names so that validation errors attach to the
        /// right form field; note the username property is spelled Username while this key is
        /// UserName.
        /// </summary>
        const string AuthenticationFieldName = "Authentication";
        const string PasswordFieldName = "Password";
        const string UserNameFieldName = "UserName";

        /// <summary>
        /// Initializes a new instance of the <see cref="ADAgentViewInformation"/> class.
        /// </summary>
        public ADAgentViewInformation()
        {
            PlugInName = "Elmerio.EventBroker.Agent.AD";
        }

        /// <summary>
        /// Gets or sets the id.
        /// </summary>        
        public Guid Id { get; set; }


        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        [Required(ErrorMessageResourceName = "AgentNameRequiredErrorMessage", ErrorMessageResourceType = typeof(AgentsWebResources))]
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the server.
        /// </summary>
        /// <value>
        /// The server.
        /// </value>
        [Required(ErrorMessageResourceName = "FieldNotSetErrorMessageTemplate", ErrorMessageResourceType = typeof(AgentsWebResources))]
        public string Server { get; set; }

        /// <summary>
        /// Gets or sets the username.
        /// </summary>
        /// <value>
        /// The username.
        /// </value>
        public string Username { get; set; }

        /// <summary>
        /// Gets or sets the password.
        /// </summary>
        /// <value>
        /// The password.
        /// </value>
        [DataType(DataType.Password)]
        public string Password { get; set; }

        /// <summary>
        /// Gets or sets the password confirm.
        /// </summary>
        [DataType(DataType.Password)]
        [System.Web.Mvc.Compare("Password")]
        public string ConfirmPassword { get; set; }

        /// <summary>
        /// Gets or sets the authentication.
        /// </summary>
        /// <value>
        /// The authentication.
        /// </value>
        public IEnumerable<AuthenticationTypes> Authentication { get; set; }

        /// <summary>
        /// Gets or sets the predefined selection.
        /// </summary>
        public StandardADAgentSelection PredefinedSelection { get; set; }

        /// <summary>
        /// Validates the specified validation context.
        /// </summary>
        /// <param name="validationContext">The validation context.</param>
        /// <returns></returns>
        public IEnumerable<ValidationResult> Validate(ValidationContext validationContext)
        {
            // Errors are collected rather than returned on the first one, so the form can show
            // every problem at once.
            var results = new List<ValidationResult>();
            if (PredefinedSelection == StandardADAgentSelection.Custom)
            {
                // In custom mode at least one authentication flag must be chosen; with none
                // selected the other checks are skipped.
                if (Authentication == null)
                {
                    results.Add(new ValidationResult(AgentsWebResources.ADAgentAuthenticationStandard, new[] { AuthenticationFieldName }));
                }    
                else
                { 
                    // Any custom combination without Anonymous binds with credentials, so both
                    // username and password are required.
                    if (!Authentication.Contains(AuthenticationTypes.Anonymous))
                    {
                        ValidateUsernamePassword(results);
                    }

                    // Sealing and Signing are each rejected unless Secure is also chosen; both
                    // checks can add an error for the same field.
                    if (Authentication.Contains(AuthenticationTypes.Sealing) && !Authentication.Contains(AuthenticationTypes.Secure))
                    {
                        results.Add(new ValidationResult(AgentsWebResources.ADAgentAuthenticationSealingWithSecureMessage, new[] { AuthenticationFieldName }));
                    }

                    if (Authentication.Contains(AuthenticationTypes.Signing) && !Authentication.Contains(AuthenticationTypes.Secure))
                    {
                        results.Add(new ValidationResult(AgentsWebResources.ADAgentAuthenticationSigningWithSecureMessage, new[] { AuthenticationFieldName }));
                    }
                }
            }
            else if (PredefinedSelection != StandardADAgentSelection.Anonymous)
            {
                ValidateUsernamePassword(results);
            }

            return results;
        }

        /// <summary>
        /// Whitespace-only values count as missing, so each blank field gets its own error.
        /// </summary>
        void ValidateUsernamePassword(List<ValidationResult> results)
        {
            if (String.IsNullOrWhiteSpace(Username))
            {
                results.Add(new ValidationResult(AgentsWebResources.ADAgentUserNameErrorMessage, new[] { UserNameFieldName }));
            }

            if (String.IsNullOrWhiteSpace(Password))
            {
                results.Add(new ValidationResult(AgentsWebResources.ADAgentPasswordErrorMessage, new[] { PasswordFieldName }));
            }
        }       
    }
}

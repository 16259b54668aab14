namespace Elmerio.Product.EventBroker
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.Data.SqlClient;
    using ZenmeDor;

    /// <summary>
    /// The FIMAgentViewInformation
    /// </summary>
    public class FIMAgentViewInformation : AgentViewInformationBase, IValidatableObject
    {        
        /// <summary>
        /// Default database name
        /// </summary>
        const string DefaultFIMDatabaseName = "FIMSynchronizationService";

        /// <summary>
        /// Initializes a new instance of the <see cref="FIMAgentViewInformation"/> class.
        /// </summary>
        public FIMAgentViewInformation()
        {
            // Defaults for a new agent: a local instance, the standard database view with SQL
            // logins, and the default database name.
            PlugInName = "Elmerio.EventBroker.Agent.FIM";
            FIMDatabaseName = DefaultFIMDatabaseName;
            IsLocalInstance = true;
            UseStandardView = true;
            UseSQLAuthentication = true;
        }

        /// <summary>
        /// Gets or sets the Id
        /// </summary>
        /// <value>
        /// The Id.
        /// </value>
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
        /// Gets or sets server name.
        /// </summary>
        /// <value>
        /// Server name.
        /// </value>
        [RequiredIfFalse("IsLocalInstance", ErrorMessageResourceName = "FieldNotSetErrorMessageTemplate", ErrorMessageResourceType = typeof(AgentsWebResources))]
        public string ServerName { get; set; }

        /// <summary>
        /// Gets or sets username.
        /// </summary>
        [RequiredIfFalse("IsLocalInstance", ErrorMessageResourceName = "FieldNotSetErrorMessageTemplate", ErrorMessageResourceType = typeof(AgentsWebResources))]
        public string UserName { get; set; }

        /// <summary>
        /// Gets or sets password.
        /// </summary>
        [RequiredIfFalse("IsLocalInstance", ErrorMessageResourceName = "FieldNotSetErrorMessageTemplate", ErrorMessageResourceType = typeof(AgentsWebResources))]
        [DataType(DataType.Password)]
        public string Password { get; set; }

        /// <summary>
        /// Gets or sets the password confirm.
        /// </summary>
        [DataType(DataType.Password)]
        [RequiredIfFalse("IsLocalInstance", ErrorMessageResourceName = "FieldNotSetErrorMessageTemplate", ErrorMessageResourceType = typeof(AgentsWebResources))]
        public string ConfirmPassword { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to use standard view.
        /// </summary>
        /// <value>
        ///   <c>true</c> if user wants to use standard view; otherwise, <c>false</c>.
        /// </value>
        public bool UseStandardView { get; set; }                    

        /// <summary>
        /// Gets or sets the connection string. It has a value when standard view is disabled.
        /// </summary>
        /// <value>
        /// The connection string.
        /// </value>
        public string ConnectionString { get; set; }

        /// <summary>
        /// Gets or sets the server name of the database.
        /// </summary>
        /// <value>
        /// The server.
        /// </value>
        [RequiredIfTrue("UseStandardView", ErrorMessageResourceName = "FieldNotSetErrorMessageTemplate", ErrorMessageResourceType = typeof(AgentsWebResources))]
        public string DatabaseServerName { get; set; }


        /// <summary>
        /// Gets or sets name of the database. It has a value when standard view is enabled.
        /// </summary>
        /// <value>
        /// Name of the database.
        /// </value>
        [RequiredIfTrue("UseStandardView", ErrorMessage = "Test message")]
        public string FIMDatabaseName { get; set; }

        /// <summary>
        /// Gets or sets the database username.
        /// </summary>
        /// <value>
        /// The database username.
        /// </value>
        public string DatabaseUserName { get; set; }

        /// <summary>
        /// Gets or sets the database password.
        /// </summary>
        /// <value>
        /// The database password.
        /// </value>
        [DataType(DataType.Password)]
        public string DatabasePassword { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [use SQL authentication].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [use SQL authentication]; otherwise, <c>false</c>.
        /// </value>
        public bool UseSQLAuthentication { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is local instance.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is local instance; otherwise, <c>false</c>.
        /// </value>
        public bool IsLocalInstance { get; set; }

        /// <summary>
        /// Gets or sets the success statuses.
        /// </summary>
        public string SuccessStatuses { get; set; }

        /// <summary>
        /// Validates the specified validation context.
        /// </summary>
        /// <param name="validationContext">The validation context.</param>
        /// <returns></returns>
        public IEnumerable<ValidationResult> Validate(ValidationContext validationContext)
        {
            var errors = new List<ValidationResult>();
            // SQL login credentials are only needed when the connection string is built from its
            // parts; with integrated security they are not checked.
            if (UseStandardView)
            {
                if (UseSQLAuthentication)
                {
                    if (string.IsNullOrWhiteSpace(DatabaseUserName))
                    {
                        errors.Add(new ValidationResult(AgentsWebResources.FieldNotSetErrorMessageTemplate, new[] { "DatabaseUserName" }));
                     }

                    if (string.IsNullOrWhiteSpace(DatabasePassword))
                    {
                        errors.Add(new ValidationResult(AgentsWebResources.FieldNotSetErrorMessageTemplate, new[] { "DatabasePassword" }));
                    }
                }            
            } 
            else
            {
                // A blank connection string gets the missing-field error, and the parse below can
                // add the invalid-string error as well.
                if (string.IsNullOrWhiteSpace(ConnectionString))
                {
                    errors.Add(new ValidationResult(AgentsWebResources.FieldNotSetErrorMessageTemplate, new[] { "ConnectionString" }));
                }
                
                // The builder is created only to see whether the string parses; any exception
                // counts as an invalid connection string.
                try
                {
                    var sqlBuilder = new SqlConnectionStringBuilder(ConnectionString);
                }
                catch (Exception)
                {
                    errors.Add(new ValidationResult(AgentsWebResources.FIMInvalidConnectionString, new[] { "ConnectionString" }));
                }
            }

            return errors;
        }
    }
}

using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Data.SqlClient;

namespace Elmerio.Product.EventBroker
{
    /// <summary>
    /// Defines all the members and properties needed to pass SQL Server agent configuration information from a view and aid in the validation.
    /// </summary>
    public class SQLServerAgentViewInformation : AgentViewInformationBase, IValidatableObject
    {
        /// <summary>
        /// Initialises a new instance of a <see cref="SQLServerAgentViewInformation"/>.
        /// </summary>
        public SQLServerAgentViewInformation()
        {
            PlugInName = "Elmerio.EventBroker.Agent.SQLServer";
        }

        /// <summary>
        /// Uniquely identifies the SQL server component whose configuration is represented by this instance
        /// </summary>
        /// <value>The default value is an <see cref="Guid.Empty"/></value>
        public Guid Id { get; set; }

        /// <summary>
        /// Identifies the more atomic SQL server component whose configuration is represented by this instance.
        /// </summary>
        /// <value>
        /// <para>Used as a label to identify the component being configured to support user interaction. There is no constraint requiring the Name to be unique.</para>
        /// <para>Cannot be <see langword="null"/>.</para>
        /// </value>
        [Required(ErrorMessageResourceName = "AgentNameRequiredErrorMessage", ErrorMessageResourceType = typeof(AgentsWebResources))]
        public string Name { get; set; }

        /// <summary>
        /// Defines the connection information used to connect to an database instance.
        /// </summary>
        /// <value>This value only has meaning when <see cref="UseStandardView"/> is <see langword="false"/></value>
        public string ConnectionString { get; set; }


        /// <summary>
        /// Used by the UI to check whether the user is using a advanced connection stirng.
        /// </summary>
        public bool UseStandardView { get; set; }

        /// <summary>
        /// Defines whether or Windows Authentication is being used or not.
        /// </summary>
        public bool UseWindowsAuthentication { get; set; }

        /// <summary>
        /// Provides the name of the instance of SQL Server to which the connection will be made.
        /// </summary>
        [RequiredIfTrue("UseStandardView", ErrorMessageResourceName = "SQLAgentConnectionErrorMessage", ErrorMessageResourceType = typeof(AgentsWebResources))]
        public string ServerName { get; set; }

        /// <summary>
        /// Provides the name of the database associated with the connection.
        /// </summary>
        [RequiredIfTrue("UseStandardView", ErrorMessageResourceName = "SQLAgentDatabaseRequiredErrorMessage", ErrorMessageResourceType = typeof(AgentsWebResources))]
        public string DatabaseName { get; set; }

        /// <summary>
        /// Identifies the name of the user ID for login when the security mode is not Windows Authentication.
        /// </summary>
        public string Username { get; set; }

        /// <summary>
        /// Identifies the password for login when the security mode is not Windows Authentication.
        /// </summary>
        [DataType(DataType.Password)]
        public string Password { get; set; }

        /// <summary>
        /// Determines whether the specified object is valid/invalid.
        /// </summary>
        /// <param name="validationContext">The validation context.</param>
        /// <returns>A collection that holds failed-validation information.</returns>
        public IEnumerable<ValidationResult> Validate(ValidationContext validationContext)
        {
            List<ValidationResult> results = new List<ValidationResult>();


            // Standard view validates the separate fields; otherwise only the raw connection
            // string is checked. With Windows authentication no credentials are required.
            if (UseStandardView)
            {
                if (!UseWindowsAuthentication)
                {
                    if (string.IsNullOrWhiteSpace(Username))
                    {
                        results.Add(new ValidationResult(AgentsWebResources.SQLAgentUserNameRequiredErrorMessage, new[] { "Username" }));
                    }

                    if (string.IsNullOrWhiteSpace(Password))
                    {
                        results.Add(new ValidationResult(AgentsWebResources.SQLAgentPasswordRequiredErrorMessage, new[] { "Password" }));
                    }
                }
            }
            else
            {
                // An empty connection string gets this error, and the parse below may add a second
                // one for the same field.
                if (string.IsNullOrWhiteSpace(ConnectionString))
                {
                    results.Add(new ValidationResult(AgentsWebResources.SQLAgentConnectionErrorMessage, new[] { "ConnectionString" }));
                }

                try
                {
                    // The builder is created only to parse the text; any exception it throws marks
                    // the connection string as invalid, and the instance is discarded.
                    new SqlConnectionStringBuilder(ConnectionString);
                }
                catch (Exception)
                {
                    results.Add(new ValidationResult(AgentsWebResources.SQLAgentConnectionErrorMessage, new[] { "ConnectionString" }));
                }
            }

            return results;
        }
    }
}

/*
 * Turns a FIM agent form model into a stored AgentInformation record. In standard view the
 * connection string is built from the separate database fields; otherwise the raw ConnectionString
 * text is used. The semicolon-separated success statuses are split into a sequence. Everything
 * goes into a FIMAgentConfiguration, which is serialized to XML and wrapped with the form's Id and
 * Name. FIMAgentViewInformationFactory reverses this by parsing the stored connection string back
 * into separate fields.
 */
namespace Elmerio.Product.EventBroker
{
    using System;
    using System.Data.SqlClient;
    using System.Linq;
    using ZenmeDor;

    /// <summary>
    /// Adapts <see cref="FIMAgentViewInformation"/> to/from <see cref="AgentInformation"/>. 
    /// </summary>
    public class FIMAgentViewInformationAdapter : FIMAgentAttributeBase, IValueAdapter<AgentInformation, FIMAgentViewInformation>
    {
        /// <summary>
        /// Transforms a value view of type <see cref="FIMAgentViewInformation"/> to an agent of type <see cref="AgentInformation"/>.
        /// </summary>
        /// <param name="sourceValue"><see cref="FIMAgentViewInformation" /> value to be converted.</param>
        /// <returns>
        /// A converted value.
        /// </returns>
        public AgentInformation Transform(FIMAgentViewInformation sourceValue)
        {
            string connectionString;

            // Standard view composes the string from the database server and catalog fields, and
            // the credential fields decide which login style it uses.
            if (sourceValue.UseStandardView)
            {
                var sqlconnectionBuilder = new SqlConnectionStringBuilder();
                sqlconnectionBuilder.DataSource = sourceValue.DatabaseServerName;
                sqlconnectionBuilder.InitialCatalog = sourceValue.FIMDatabaseName;
                if (sourceValue.UseSQLAuthentication)
                {
                    sqlconnectionBuilder.UserID = sourceValue.DatabaseUserName;
                    sqlconnectionBuilder.Password = sourceValue.DatabasePassword;
                }
                else
                {
                    // Without SQL authentication, DatabaseUserName and DatabasePassword are left
                    // out and integrated security is used instead.
                    sqlconnectionBuilder.IntegratedSecurity = true;
                }

                // ToString returns the builder's connection string, for example "Data
                // Source=db1;Initial Catalog=FIMSynchronizationService;Integrated Security=True".
                connectionString = sqlconnectionBuilder.ToString();
            }
            else
            {
                // In custom view the text is stored exactly as typed;
                // FIMAgentViewInformation.Validate is where it is checked for parsing.
                connectionString = sourceValue.ConnectionString;
            }

            // Null or empty text gives an empty sequence; otherwise the text is split on ';' and
            // empty pieces are dropped, so "0;;5;" yields "0" and "5".
            var statuses = sourceValue.SuccessStatuses != null && sourceValue.SuccessStatuses.Count() > 0 
                ? sourceValue.SuccessStatuses.Split(";".ToCharArray(), StringSplitOptions.RemoveEmptyEntries)
                : Enumerable.Empty<string>();

            // A null Password, ServerName or UserName is stored as an empty string, so the
            // configuration holds no nulls for these fields.
            var fimAgentConfiguration = new FIMAgentConfiguration()
            {
                ConnectionString = connectionString,
                Id = sourceValue.Id,
                Name = sourceValue.Name,
                Password = sourceValue.Password ?? String.Empty,
                ServerName = sourceValue.ServerName ?? String.Empty,
                UserName = sourceValue.UserName ?? String.Empty,
                UseStandardView = sourceValue.UseStandardView,
                SuccessStatuses = statuses,
                IsLocalInstance = sourceValue.IsLocalInstance
            };

            var configuration = new FIMAgentConfigurationToXmlAdapter().Transform(fimAgentConfiguration);
            // This is the same plug-in name string that FIMAgentViewInformation assigns to
            // PlugInName.
            var agentInformation = new AgentInformation(sourceValue.Id, "Elmerio.EventBroker.Agent.FIM", sourceValue.Name, configuration);
            return agentInformation;
        }
    }
}

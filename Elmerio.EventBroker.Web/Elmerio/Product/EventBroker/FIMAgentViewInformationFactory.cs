/*
 * Rebuilds a FIM agent form model from a stored agent record. The extended XML is parsed into a
 * FIMAgentConfiguration, and its plain fields are copied, with the success statuses joined by ';'.
 * The stored connection string is then parsed back into the database server, catalog and
 * credential fields that the standard view edits. The result is what
 * FIMAgentViewInformationAdapter consumes on the next save.
 */
namespace Elmerio.Product.EventBroker
{
    using System;
    using System.Data.SqlClient;
    using System.Linq;
    using ZenmeDor;

    /// <summary>
    /// Factory for <see cref="FIMAgentViewInformation"/>
    /// </summary>
    public class FIMAgentViewInformationFactory : FIMAgentAttributeBase, IPlugInFactory<FIMAgentViewInformation, IAgentInformation>
    {
        /// <summary>
        /// Creates a component of type <see cref="FIMAgentViewInformation" /> from factory information of type <see cref="AgentInformation" />.
        /// </summary>
        /// <param name="factoryInformation">Information that is to be converted to a component of type <see cref="FIMAgentViewInformation" /></param>
        /// <returns>
        /// A component.
        /// </returns>
        public FIMAgentViewInformation CreateComponent(IAgentInformation factoryInformation)
        {
            var xmlConfiguration = factoryInformation.ExtendedXmlConfiguration;
            // A new configuration factory is created on each call.
            var config = new FIMAgentConfigurationFactory().CreateComponent(xmlConfiguration);

            // These values replace the constructor defaults for IsLocalInstance and
            // UseStandardView, and the statuses are joined so that "0" and "5" become "0;5".
            var resultFIMAgentViewInformation = new FIMAgentViewInformation
            {
                Id = factoryInformation.Id,
                Name = factoryInformation.Name,
                IsLocalInstance = config.IsLocalInstance,
                ServerName = config.ServerName ?? String.Empty,
                UserName = config.UserName ?? String.Empty,
                Password = config.Password ?? String.Empty,
                ConnectionString = config.ConnectionString,
                UseStandardView = config.UseStandardView,
                SuccessStatuses = String.Join(";", config.SuccessStatuses)
            };

            // The string is parsed whichever view was saved, so a custom string also fills the
            // standard-view fields, and a string the builder cannot parse throws here.
            var connectionStringBuilder = new SqlConnectionStringBuilder(config.ConnectionString);
            // This replaces the constructor's default database name with the catalog from the
            // stored string.
            resultFIMAgentViewInformation.FIMDatabaseName = connectionStringBuilder.InitialCatalog;
            resultFIMAgentViewInformation.DatabaseServerName = connectionStringBuilder.DataSource;
            // Keys that are absent from the stored string read back as empty strings.
            resultFIMAgentViewInformation.DatabaseUserName = connectionStringBuilder.UserID ?? String.Empty;
            resultFIMAgentViewInformation.DatabasePassword = connectionStringBuilder.Password ?? String.Empty;

            // SQL authentication is ticked only when both a user and a password are present; a
            // stored "Integrated Security=True" gives false, which keeps the integrated choice on
            // the next save.
            resultFIMAgentViewInformation.UseSQLAuthentication = !String.IsNullOrEmpty(connectionStringBuilder.UserID) && !String.IsNullOrEmpty(connectionStringBuilder.Password);
            return resultFIMAgentViewInformation;
        }
    }
}

/*
 * Rebuilds an editable SQL Server agent view from stored agent information. The extended XML is
 * first parsed into a SQLServerAgentConfiguration, and its connection string is then split into
 * server, database, authentication and credential fields. The raw connection string is kept as
 * well, so the view can offer either the separate fields or the advanced string.
 */
using System.Data.SqlClient;
using ZenmeDor;

namespace Elmerio.Product.EventBroker
{
    /// <summary>
    /// Converts a <see cref="IAgentInformation"/> into a <see cref="SQLServerAgentViewInformation"/> instance.
    /// </summary>
    public class SQLServerAgentViewInformationFactory : SQLServerAgentAttributeBase, IPlugInFactory<SQLServerAgentViewInformation, IAgentInformation>
    {
        /// <summary>
        /// Creates an instance of <see cref="SQLServerAgentViewInformation"/> from the supplied <see cref="IAgentInformation"/>.
        /// </summary>
        /// <param name="factoryInformation">Cannot be <see langword="null"/></param>
        /// <returns>The new instance</returns>
        public SQLServerAgentViewInformation CreateComponent(IAgentInformation factoryInformation)
        {
            System.Xml.Linq.XElement xmlConfiguration = factoryInformation.ExtendedXmlConfiguration;

            SQLServerAgentConfiguration agentConfiguration = new SQLServerAgentConfigurationFactory().CreateComponent(xmlConfiguration);

            // A malformed stored string makes this constructor throw ArgumentException. For
            // example, "Data Source=srv;Initial Catalog=db;Integrated Security=True" gives
            // ServerName "srv", DatabaseName "db" and UseWindowsAuthentication true.
            SqlConnectionStringBuilder connectionStringBuilder = new SqlConnectionStringBuilder(agentConfiguration.ConnectionString);
            // UseStandardView comes from the stored configuration rather than from the string, and
            // the credentials fall back to empty strings instead of null.
            SQLServerAgentViewInformation connectionInformation = new SQLServerAgentViewInformation
            {
                Id = factoryInformation.Id,
                Name = factoryInformation.Name,
                ConnectionString = agentConfiguration.ConnectionString,
                DatabaseName = connectionStringBuilder.InitialCatalog,
                ServerName = connectionStringBuilder.DataSource,
                UseWindowsAuthentication = connectionStringBuilder.IntegratedSecurity,
                Username = connectionStringBuilder.UserID ?? string.Empty,
                Password = connectionStringBuilder.Password ?? string.Empty,
                UseStandardView = agentConfiguration.UseStandardView
            };

            return connectionInformation;
        }
    }
}

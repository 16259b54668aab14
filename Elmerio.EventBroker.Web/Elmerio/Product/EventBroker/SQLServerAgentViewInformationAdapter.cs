using System.Data.SqlClient;
using ZenmeDor;

namespace Elmerio.Product.EventBroker
{
    /// <summary>
    /// Converts a <see cref="SQLServerAgentViewInformation"/> to a <see cref="AgentInformation"/>.
    /// </summary>
    public class SQLServerAgentViewInformationAdapter : SQLServerAgentAttributeBase, IValueAdapter<AgentInformation, SQLServerAgentViewInformation>
    {
        /// <summary>
        /// The keyword to use when setting the authentication user name in the connection string.
        /// </summary>
        private const string UserIDConnectionStringKeyword = "UserID";

        /// <summary>
        /// The keyword to use when setting the authentication password in the connection string.
        /// </summary>
        private const string PasswordConnectionStringKeyword = "Password";

        /// <summary>
        /// Transforms SQL view configuration information.
        /// </summary>
        private readonly SQLServerAgentConfigurationToXmlAdapter _SQLServerAgentConfigurationToXmlAdapter;

        /// <summary>
        /// Initializes a new instance of the <see cref="SQLServerAgentViewInformationAdapter" /> class.
        /// </summary>
        public SQLServerAgentViewInformationAdapter()
        {
            _SQLServerAgentConfigurationToXmlAdapter = new SQLServerAgentConfigurationToXmlAdapter();
        }

        /// <summary>
        /// Converts a <see cref="SQLServerAgentViewInformation"/> into a <see cref="AgentInformation"/>
        /// </summary>
        /// <param name="sourceValue">Cannot be <see langword="null"/></param>
        /// <returns>The equivalent <see cref="AgentInformation"/> instance</returns>
        public AgentInformation Transform(SQLServerAgentViewInformation sourceValue)
        {
            string connectionString;

            // In standard view the stored connection string is always rebuilt from the separate
            // fields, so any text in ConnectionString is ignored.
            if (sourceValue.UseStandardView)
            {
                SqlConnectionStringBuilder connectionStringBuilder;
                if (sourceValue.UseWindowsAuthentication)
                {
                    connectionStringBuilder = new SqlConnectionStringBuilder
                    {
                        IntegratedSecurity = sourceValue.UseWindowsAuthentication,
                        InitialCatalog = sourceValue.DatabaseName,
                        DataSource = sourceValue.ServerName
                    };
                    // Removing these keywords keeps stale credentials out of the built string when
                    // Windows authentication is chosen, so only the server, database and
                    // integrated security remain.
                    connectionStringBuilder.Remove(UserIDConnectionStringKeyword);
                    connectionStringBuilder.Remove(PasswordConnectionStringKeyword);
                }
                else
                {
                    // With SQL authentication IntegratedSecurity is false here; for example server
                    // "db1", database "events" and user "svc" give data source, initial catalog,
                    // integrated security, user and password entries.
                    connectionStringBuilder = new SqlConnectionStringBuilder
                                              {
                                                  IntegratedSecurity = sourceValue.UseWindowsAuthentication,
                                                  InitialCatalog =
                                                  sourceValue.DatabaseName,
                                                  DataSource = sourceValue.ServerName,
                                                  UserID = sourceValue.Username,
                                                  Password = sourceValue.Password
                                              };
                }

                connectionString = connectionStringBuilder.ToString();
            }
            else
            {
                connectionString = sourceValue.ConnectionString;
            }

            // UseStandardView is stored with the connection string so the factory can restore the
            // same form mode on edit.
            SQLServerAgentConfiguration agentInformation = new SQLServerAgentConfiguration { ConnectionString = connectionString, UseStandardView = sourceValue.UseStandardView };

            System.Xml.Linq.XElement xmlConfiguration = _SQLServerAgentConfigurationToXmlAdapter.Transform(agentInformation);

            AgentInformation configuration = new AgentInformation(sourceValue.Id, "Elmerio.EventBroker.Agent.SQLServer", sourceValue.Name, xmlConfiguration);

            return configuration;
        }
    }
}

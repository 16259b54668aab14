/*
 * SQL Server agent settings: a connection string and a standard view flag.
 */
namespace Elmerio.Product.EventBroker
{
    public class SQLServerAgentConfiguration
    {

        public string ConnectionString { get; set; }
        public bool UseStandardView { get; set; }
    }
}

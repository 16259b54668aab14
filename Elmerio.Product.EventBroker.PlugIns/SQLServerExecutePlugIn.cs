/*
 * Runs a configured SQL statement for its side effects. A fresh connection is opened and closed on
 * each Execute call.
 */
namespace Elmerio.Product.EventBroker
{
    using System;
    using System.Data.SqlClient;

    public class SQLServerExecutePlugIn : SQLServerPlugInBase, IOperation
    {
        public SQLServerExecutePlugIn(String connectionString, String sqlQuery, Int32 timeout) : base(connectionString, sqlQuery, timeout) { }

        public void Execute()
        {
            using (SqlConnection connection = new SqlConnection(ConnectionString))
            using (SqlCommand command = new SqlCommand(SqlQuery, connection) { CommandTimeout = Timeout })
            {
                connection.Open();

                // The affected-row count is discarded, so a statement touching zero rows completes
                // like any other.
                command.ExecuteNonQuery();

                connection.Close();
            }
        }

        public void Dispose() { }
    }
}

/*
 * Reports whether a configured SQL query returns any rows. Each Check call opens its own
 * connection and closes it again, so between calls the plug-in holds only its strings and timeout.
 */
namespace Elmerio.Product.EventBroker
{
    using System;
    using System.Data.SqlClient;

    public class SQLServerChangesPlugIn : SQLServerPlugInBase, ICheckOperation
    {
        public SQLServerChangesPlugIn(String connectionString, String sqlQuery, Int32 timeout) : base(connectionString, sqlQuery, timeout) { }

        public Boolean Check()
        {
            Boolean hasRows = false;

            using (SqlConnection connection = new SqlConnection(ConnectionString))
            using (SqlCommand command = new SqlCommand(SqlQuery, connection) { CommandTimeout = Timeout })
            {
                connection.Open();

                SqlDataReader reader = command.ExecuteReader();

                // HasRows is read before any row is fetched, so a query that returns zero rows
                // yields false.
                hasRows = reader.HasRows;

                connection.Close();
            }

            return hasRows;
        }

        /// <summary>
        /// There is nothing to release here, because no connection outlives a Check call.
        /// </summary>
        public void Dispose() { }
    }
}

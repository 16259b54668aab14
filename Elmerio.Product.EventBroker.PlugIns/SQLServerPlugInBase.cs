/*
 * Holds the connection string, query text and command timeout that are shared by the SQL plug-ins.
 * All three are fixed at construction.
 */
namespace Elmerio.Product.EventBroker
{
    using System;

    public abstract class SQLServerPlugInBase
    {
        protected readonly String ConnectionString;
        protected readonly String SqlQuery;
        protected readonly Int32 Timeout;

        protected SQLServerPlugInBase(String connectionString, String sqlQuery, Int32 timeout)
        {
            // Empty strings pass this check; only null is rejected.
            if (connectionString is null) throw new ArgumentNullException("connectionString");
            if (sqlQuery is null) throw new ArgumentNullException("sqlQuery");

            ConnectionString = connectionString;
            SqlQuery = sqlQuery;
            // Timeout is stored unchecked and later assigned to SqlCommand.CommandTimeout, where 0
            // means wait indefinitely.
            Timeout = timeout;
        }
    }
}

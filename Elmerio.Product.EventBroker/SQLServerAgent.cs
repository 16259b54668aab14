/*
 * Wraps a SQL Server connection string in a SqlConnectionStringBuilder and checks it by opening a
 * connection.
 */
using System;
using System.Data.SqlClient;

namespace Elmerio.Product.EventBroker
{
	public class SQLServerAgent : ISQLServerAgent
	{
		public string ConnectionString 
		{
			// Returns the string rebuilt by the builder, so the value read back can differ in form
			// from the one assigned.
			get { return this.ConnectionStringWrapper.ToString(); }
			set { this.ConnectionStringWrapper.ConnectionString = value; }
		}

		private SqlConnectionStringBuilder ConnectionStringWrapper { get; set; }

		#region Base Override

		public SQLServerAgent(string connectionString)
		{
			if (connectionString == null)
			{
				throw new ArgumentNullException("connectionString");
			}

			this.ConnectionStringWrapper = new SqlConnectionStringBuilder(connectionString);
		}

		#endregion

		#region ISQLServerAgent Members

		public void TestConnection()
		{
			// Each test opens and closes its own connection, and any failure to connect propagates
			// as the exception thrown by Open.
			using (SqlConnection DBConnection = new SqlConnection(this.ConnectionString))
			{
				DBConnection.Open();
			}
		}

		#endregion

		#region IDisposable Members

		public void Dispose()
		{
		}

		#endregion
	}
}

/*
 * Validates that a value reads as a SQL Server connection string by letting
 * SqlConnectionStringBuilder parse it.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Data.SqlClient;

namespace Elmerio.Product.EventBroker
{
    public class ConnectionStringAttribute : ValidationAttribute
    {
        #region Methods
        #region Methods (2)

        // Public Methods (2) 

        public override bool IsValid(object value)
        {
            String connectionString = Convert.ToString(value);
            
            try
            {
                // The builder throws on malformed pairs or unknown keywords, and any exception
                // turns into a false result.
                new SqlConnectionStringBuilder(connectionString);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public override string FormatErrorMessage(string name)
        {
            // The display name is passed as the format argument of the resource message.
            return string.Format(WebStudioResources.InvalidConnectionStringErrorMessage, name);
        }

        #endregion Methods
        #endregion
    }
}

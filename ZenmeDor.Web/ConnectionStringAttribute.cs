/*
 * Validates a property or field by building a SqlConnectionStringBuilder from the value turned
 * into text; only whether the parse succeeds matters, and the builder is dropped at once.
 */
namespace ZenmeDor.Web
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.Data.SqlClient;

    /// <summary>
    /// Accepts only a value that parses as a database connection string.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false, Inherited = true)]
    public class ConnectionStringAttribute : ValidationAttribute
    {
        /// <inheritdoc/>
        public override bool IsValid(object value)
        {
            try
            {
                // Convert.ToString turns null into an empty string, which the builder accepts, so
                // a null value passes.
                new SqlConnectionStringBuilder(Convert.ToString(value));
                return true;
            }
            catch (ArgumentException)
            {
                // Only these three exception kinds mean invalid; any other exception propagates to
                // the caller.
                return false;
            }
            catch (FormatException)
            {
                return false;
            }
            catch (InvalidOperationException)
            {
                return false;
            }
        }
    }
}

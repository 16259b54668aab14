/*
 * Backs the SQL Server agent form, which takes either a raw connection string or, when
 * UseStandardView is set, server, database and credential fields. In that view the
 * ConnectionString getter rebuilds the string on every read, returning the stored value only in
 * raw mode or when building throws.
 */
using System;
using System.ComponentModel.DataAnnotations;
using ZenmeDor.Web;

namespace Elmerio.Connect.Web
{
  public partial class SqlServerAgentViewInformation : IAgentViewInformation
  {
    #region Constants

    private const String UserIdConnectionStringKeyword = "UserID";
    private const String PasswordConnectionStringKeyword = "Password";

    #endregion

    #region Private Members

    private String _ConnectionString;

    #endregion

    /// <summary>
    /// Reading back may not return what was written: the setter only stores the value, and in
    /// standard view the getter returns a freshly built string instead.
    /// </summary>
    [ConnectionString]
    [RequiredIfFalse("UseStandardView")]
    public String ConnectionString
    {
      get
      {
        return GetConnectionString();
      }
      set
      {
        _ConnectionString = value;
      }
    }

    public Boolean EnableTransactions
    {
      get;
      set;
    }

    public TimeSpan OperationTimeout
    {
      get;
      set;
    }

    public Boolean UseStandardView
    {
      get;
      set;
    }

    [RequiredIfTrue("UseStandardView", ErrorMessageResourceType = typeof(Extensions.AgentResources), ErrorMessageResourceName = "DatabaseAgentConnectionErrorMessage")]
    public String ServerName
    {
      get;
      set;
    }

    [RequiredIfTrue("UseStandardView", ErrorMessageResourceType = typeof(Extensions.AgentResources), ErrorMessageResourceName = "SQLAgentDatabaseRequiredErrorMessage")]
    public String DatabaseName
    {
      get;
      set;
    }

    [RequiredIfTrue("UseStandardView")]
    public bool UseSQLAuthentication
    {
      get;
      set;
    }

    [RequiredIfTrue("UseSQLAuthentication")]
    public String Username
    {
      get;
      set;
    }

    [DataType(DataType.Password)]
    [RequiredIfTrue("UseSQLAuthentication")]
    public String Password
    {
      get;
      set;
    }

    [DataType(DataType.Password)]
    [RequiredIfTrue("UseSQLAuthentication")]
    public String ConfirmationPassword
    {
      get;
      set;
    }

    private String GetConnectionString()
    {
      if (UseStandardView)
      {
        // Any exception from the builder, such as a field left null, makes the getter return the
        // stored string instead of throwing.
        try
        {
          // Integrated security is the inverse of SQL authentication; for example, SQL
          // authentication off with server S and database D gives Data Source=S;Initial
          // Catalog=D;Integrated Security=True.
          var builder = new System.Data.SqlClient.SqlConnectionStringBuilder
          {
            IntegratedSecurity = !UseSQLAuthentication,
            InitialCatalog = DatabaseName,
            DataSource = ServerName
          };

          if (UseSQLAuthentication)
          {
            // The password is copied as entered, so the returned string contains it.
            builder.UserID = Username;
            builder.Password = Password;
          }
          else
          {
            builder.Remove(UserIdConnectionStringKeyword);
            builder.Remove(PasswordConnectionStringKeyword);
          }

          return builder.ToString();
        }
        catch
        {
          // Return what was previously stored, be that a good connection string or a bad one.
          return _ConnectionString;
        }
      }

      // Raw mode: the value last set, or null if nothing was set.
      return _ConnectionString;
    }

    public AgentDetailsViewInformation AgentDetails
    {
      get;
      set;
    }

    public Boolean EditMode
    {
      get;
      set;
    }
  }
}

using System;
using System.ComponentModel.DataAnnotations;

namespace Elmerio.Connect.Web
{
  /// <summary>
  /// Agent view for oracle agents.
  /// </summary>
  /// <seealso cref="Elmerio.Connect.Web.IAgentViewInformation" />
  public partial class OracleDbAgentViewInformation : IAgentViewInformation
  {
    /// <summary>
    /// Gets or sets the connection string.
    /// </summary>
    /// <value>
    /// The connection string.
    /// </value>
    [Required]
    public String ConnectionString
    {
      get;
      set;
    }

    /// <summary>
    /// Gets or sets a value indicating whether transactions are enabled for the adapter.
    /// </summary>
    /// <value>
    ///   <c>true</c> if transactions are enabled; otherwise, <c>false</c>.
    /// </value>
    public Boolean EnableTransactions
    {
      get;
      set;
    }

    /// <summary>
    /// Gets or sets operation timeout.
    /// </summary>
    /// <value>
    /// The operation timeout.
    /// </value>
    public TimeSpan OperationTimeout
    {
      get;
      set;
    }

    /// <summary>
    /// Shared agent name and identity details, filled in by the caller.
    /// </summary>
    public AgentDetailsViewInformation AgentDetails
    {
      get;
      set;
    }

    /// <summary>
    /// True when the form edits an existing agent rather than creating one.
    /// </summary>
    public Boolean EditMode
    {
      get;
      set;
    }
  }
}

/*
 * View model for an OLE DB agent form: connection string, transaction and timeout settings, plus
 * agent details and an edit flag.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Elmerio.Connect.Web
{
  public partial class OleDbAgentViewInformation : IAgentViewInformation
  {
    /// <summary>
    /// Model validation rejects a null or empty value.
    /// </summary>
    [Required]
    public String ConnectionString
    {
      get;
      set;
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

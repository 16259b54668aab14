using System;
using System.Collections.Generic;

namespace Elmerio.Connect.Web
{
  /// <summary>
  /// Fallback agent model with no settings of its own beyond the shared details and the list of
  /// known agents.
  /// </summary>
  public class DefaultAgentViewInformation : IAgentViewInformation
  {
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

    /// <summary>
    /// Gets or sets the known agents.
    /// </summary>
    /// <value>
    /// The known agents.
    /// </value>
    public KeyValuePair<String, String>[] KnownAgents
    {
      get;
      set;
    }
  }
}

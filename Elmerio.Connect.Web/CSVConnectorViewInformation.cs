using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Elmerio.Connect.Web
{
  /// <summary>
  /// Form model for a CSV file connector. FilePath is always required; the agent is chosen from
  /// AvailableAgents by its id.
  /// </summary>
  public class CSVConnectorViewInformation : IConnectorViewInformation
  {
    /// <summary>
    /// Gets or sets a value indicating whether this instance is local.
    /// </summary>
    /// <value>
    ///   <c>true</c> if this instance is local; otherwise, <c>false</c>.
    /// </value>
    public Boolean Local
    {
      get;
      set;
    }

    /// <summary>
    /// Gets or sets the file path.
    /// </summary>
    /// <value>
    /// The file path.
    /// </value>
    [Required]
    public String FilePath
    {
      get;
      set;
    }

    /// <summary>
    /// Gets or sets the agent identifier.
    /// </summary>
    /// <value>
    /// The agent identifier.
    /// </value>
    public Guid AgentId
    {
      // No validation applies; a missing selection binds as Guid.Empty.
      get;
      set;
    }

    /// <summary>
    /// Gets or sets the available agents.
    /// </summary>
    /// <value>
    /// The available agents.
    /// </value>
    public IDictionary<String, Guid> AvailableAgents
    {
      // Display name mapped to agent id, used to fill the agent drop-down.
      get;
      set;
    }

    public Boolean EditMode
    {
      get;
      set;
    }

    public ConnectorDetailsViewInformation ConnectorDetails
    {
      get;
      set;
    }
  }
}

/*
 * Holds the PowerShell scripts a connector form collects, one per connector operation, with the
 * connector details and edit flag. PollingType picks which polling scripts validation demands,
 * while the script that fetches all entities is required whatever the polling type and the
 * remaining scripts are optional.
 */
using ZenmeDor.Web;
using Elmerio.IdentityBroker.Connector;
using System;
using System.ComponentModel.DataAnnotations;

namespace Elmerio.Connect.Web
{
  public class PowerShellConnectorViewInformation : IConnectorViewInformation
  {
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

    public PowerShellConnectorPollingType PollingType
    {
      get;
      set;
    }

    /// <summary>
    /// This and GetEntitiesScript are demanded only when PollingType is GetEntities; under
    /// EntityChanges either may be left empty.
    /// </summary>
    [RequiredIfEquals("PollingType", PowerShellConnectorPollingType.GetEntities)]
    public String PollIdChangesScript
    {
      get;
      set;
    }

    [RequiredIfEquals("PollingType", PowerShellConnectorPollingType.GetEntities)]
    public String GetEntitiesScript
    {
      get;
      set;
    }

    /// <summary>
    /// The EntityChanges counterpart of the two scripts above.
    /// </summary>
    [RequiredIfEquals("PollingType", PowerShellConnectorPollingType.EntityChanges)]
    public String PollEntityChangesScript
    {
      get;
      set;
    }

    public String SchemaGenerationScript
    {
      get;
      set;
    }

    public String DeleteEntitiesScript
    {
      get;
      set;
    }

    public String DeleteAllEntitiesScript
    {
      get;
      set;
    }

    public String UpdateEntitiesScript
    {
      get;
      set;
    }

    public String AddEntitiesScript
    {
      get;
      set;
    }

    [Required]
    public String GetAllEntitiesScript
    {
      get;
      set;
    }

    public String ChangePasswordScript
    {
      get;
      set;
    }
  }
}

namespace Elmerio.IdentityBroker.Connector
{
    /// <summary>
    /// How a PowerShell connector finds changes.
    /// </summary>
    public enum PowerShellConnectorPollingType
    {
        /// <summary>Only when asked (no polling scripts).</summary>
        OnDemand,

        /// <summary>A script reads the keys of changed entities, another reads those entities.</summary>
        GetEntities,

        /// <summary>A script reads the changed entities.</summary>
        EntityChanges
    }
}

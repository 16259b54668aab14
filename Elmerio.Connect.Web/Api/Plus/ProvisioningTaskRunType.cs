namespace Elmerio.Product.Plus
{
    /// <summary>
    /// When a provisioning task runs.
    /// </summary>
    public enum ProvisioningTaskRunType
    {
        /// <summary>Every time its step runs.</summary>
        Always,

        /// <summary>Only the first time its step runs for an entity.</summary>
        RunOnceOnly,
    }
}

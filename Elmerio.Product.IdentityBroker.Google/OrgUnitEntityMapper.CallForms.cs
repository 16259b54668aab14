namespace Elmerio.Product.IdentityBroker
{
    using Google.Apis.Admin.Directory.directory_v1.Data;

    /// <summary>
    /// The call form of the org unit mapper the agent's org unit jobs use.
    /// </summary>
    public partial class OrgUnitEntityMapper
    {
        /// <summary>
        /// The org unit to send for an entity.
        /// </summary>
        public OrgUnit Map(IConnectorEntity entity)
        {
            return MapEntity(entity);
        }
    }
}

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>
    /// The call form of the group settings mapper the agent's group jobs use.
    /// </summary>
    public partial class GroupSettingsEntityMapper
    {
        /// <summary>
        /// The settings an entity gives a group, typed; a setting the entity does not give is null.
        /// </summary>
        public GroupSettingsProfile Map(IConnectorEntity entity, IAdapterEntityPartitionUpdatableContextFactory adapterPartitionContextFactory)
        {
            return new GroupSettingsProfile(MapEntity(entity).Item1);
        }
    }
}

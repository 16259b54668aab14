namespace Elmerio.Product.IdentityBroker
{
    using Google.Apis.Admin.Directory.directory_v1.Data;

    using Event = Google.Apis.Calendar.v3.Data.Event;

    /// <summary>
    /// The call forms of the group mapper the agent's group jobs use.
    /// </summary>
    public partial class GroupEntityMapper
    {
        /// <summary>
        /// The group to send for an entity. No calendar event goes with a group, so the profile is
        /// always null.
        /// </summary>
        public Group Map(IConnectorEntity entity, IAdapterEntityPartitionUpdatableContextFactory adapterPartitionContextFactory, out Event profile)
        {
            profile = null;
            return MapEntity(entity).Item1;
        }

        /// <summary>
        /// The entity of a group read from Google.
        /// </summary>
        public IConnectorEntity Transform(Group group)
        {
            return new GroupEntityAdapter(_Schema).Transform(group);
        }
    }
}

namespace Elmerio.Product.IdentityBroker
{
    using System;
    using System.Globalization;

    using Google.Apis.Admin.Directory.directory_v1.Data;

    using ZenmeDor;

    using Event = Google.Apis.Calendar.v3.Data.Event;
    using GroupsSettingsData = Google.Apis.Groupssettings.v1.Data;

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

namespace Elmerio.Product.IdentityBroker
{
    using GroupsSettingsData = Google.Apis.Groupssettings.v1.Data;

    /// <summary>
    /// The call forms of the group settings adapter the agent's group reads use.
    /// </summary>
    public partial class GroupSettingsEntityAdapter
    {
        /// <summary>An entity holding only the settings of a group.</summary>
        public IConnectorEntity ToEntity(GroupsSettingsData.Groups groupSettings)
        {
            return UpdateEntity(groupSettings, new ConnectorEntity());
        }

        /// <summary>Puts the settings of a group into its entity and returns the entity.</summary>
        public IConnectorEntity UpdateEntity(GroupsSettingsData.Groups groupSettings, IConnectorEntity entity)
        {
            Merge(entity, groupSettings);
            return entity;
        }
    }
}

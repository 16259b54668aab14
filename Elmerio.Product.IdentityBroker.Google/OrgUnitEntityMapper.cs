namespace Elmerio.Product.IdentityBroker
{
    using System;
    using System.Globalization;

    using Google.Apis.Admin.Directory.directory_v1.Data;

    using ZenmeDor;

    using Event = Google.Apis.Calendar.v3.Data.Event;
    using GroupsSettingsData = Google.Apis.Groupssettings.v1.Data;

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

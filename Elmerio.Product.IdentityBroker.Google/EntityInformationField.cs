namespace Elmerio.Product.IdentityBroker
{
    using System;
    using System.Globalization;

    using Google.Apis.Admin.Directory.directory_v1.Data;

    using ZenmeDor;

    using Event = Google.Apis.Calendar.v3.Data.Event;
    using GroupsSettingsData = Google.Apis.Groupssettings.v1.Data;

    /// <summary>
    /// A field of an entity whose value is kept as the information the outside system sent.
    /// </summary>
    public class EntityInformationField
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="EntityInformationField"/> class.
        /// </summary>
        public EntityInformationField(GroupedNameValueCollectionKey informationKey)
        {
            InformationKey = informationKey ?? throw new ArgumentNullException(nameof(informationKey));
        }

        /// <summary>
        /// The key the information is kept under.
        /// </summary>
        public GroupedNameValueCollectionKey InformationKey { get; }
    }
}

namespace Elmerio.Product.IdentityBroker
{
    using System;
    using System.Globalization;

    using Google.Apis.Admin.Directory.directory_v1.Data;

    using ZenmeDor;

    using Event = Google.Apis.Calendar.v3.Data.Event;
    using GroupsSettingsData = Google.Apis.Groupssettings.v1.Data;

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

    /// <summary>
    /// The call forms of the user mapper the agent's user jobs use.
    /// </summary>
    public partial class UserEntityMapper
    {
        /// <summary>
        /// The user to send for an entity.
        /// </summary>
        public User Transform(IConnectorEntity entity)
        {
            return MapEntity(entity);
        }

        /// <summary>
        /// The entity of a user Google returned.
        /// </summary>
        public IConnectorEntity ChangeType(User user)
        {
            return new UserEntityAdapter(_Schema).Transform(user);
        }

        /// <summary>
        /// The field that holds the user's external ids as Google sent them.
        /// </summary>
        public EntityInformationField ExternalIdsField
        {
            get { return new EntityInformationField(GoogleUserFields.ExternalIdsField); }
        }
    }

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

    /// <summary>
    /// The settings an entity gives a group, typed: a flag or number the entity does not give is
    /// null, and so is a text.
    /// </summary>
    public class GroupSettingsProfile
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GroupSettingsProfile"/> class from the
        /// settings as the service spells them.
        /// </summary>
        public GroupSettingsProfile(GroupsSettingsData.Groups settings)
        {
            if (settings == null)
            {
                throw new ArgumentNullException(nameof(settings));
            }

            AllowExternalMembers = Flag(settings.AllowExternalMembers);
            AllowGoogleCommunication = Flag(settings.AllowGoogleCommunication);
            AllowWebPosting = Flag(settings.AllowWebPosting);
            ArchiveOnly = Flag(settings.ArchiveOnly);
            CustomFooterText = settings.CustomFooterText;
            CustomReplyTo = settings.CustomReplyTo;
            DefaultMessageDenyNotificationText = settings.DefaultMessageDenyNotificationText;
            IncludeCustomFooter = Flag(settings.IncludeCustomFooter);
            IncludeInGlobalAddressList = Flag(settings.IncludeInGlobalAddressList);
            IsArchived = Flag(settings.IsArchived);
            MaxMessageBytes = settings.MaxMessageBytes;
            MembersCanPostAsTheGroup = Flag(settings.MembersCanPostAsTheGroup);
            MessageDisplayFont = settings.MessageDisplayFont;
            MessageModerationLevel = settings.MessageModerationLevel;
            ReplyTo = settings.ReplyTo;
            SendMessageDenyNotification = Flag(settings.SendMessageDenyNotification);
            ShowInGroupDirectory = Flag(settings.ShowInGroupDirectory);
            SpamModerationLevel = settings.SpamModerationLevel;
            WhoCanAdd = settings.WhoCanAdd;
            WhoCanContactOwner = settings.WhoCanContactOwner;
            WhoCanInvite = settings.WhoCanInvite;
            WhoCanJoin = settings.WhoCanJoin;
            WhoCanLeaveGroup = settings.WhoCanLeaveGroup;
            WhoCanPostMessage = settings.WhoCanPostMessage;
            WhoCanViewGroup = settings.WhoCanViewGroup;
            WhoCanViewMembership = settings.WhoCanViewMembership;
            WhoCanModerateMembers = settings.WhoCanModerateMembers;
        }

        public bool? AllowExternalMembers { get; }
        public bool? AllowGoogleCommunication { get; }
        public bool? AllowWebPosting { get; }
        public bool? ArchiveOnly { get; }
        public string CustomFooterText { get; }
        public string CustomReplyTo { get; }
        public string DefaultMessageDenyNotificationText { get; }
        public bool? IncludeCustomFooter { get; }
        public bool? IncludeInGlobalAddressList { get; }
        public bool? IsArchived { get; }
        public int? MaxMessageBytes { get; }
        public bool? MembersCanPostAsTheGroup { get; }
        public string MessageDisplayFont { get; }
        public string MessageModerationLevel { get; }
        public string ReplyTo { get; }
        public bool? SendMessageDenyNotification { get; }
        public bool? ShowInGroupDirectory { get; }
        public string SpamModerationLevel { get; }
        public string WhoCanAdd { get; }
        public string WhoCanContactOwner { get; }
        public string WhoCanInvite { get; }
        public string WhoCanJoin { get; }
        public string WhoCanLeaveGroup { get; }
        public string WhoCanPostMessage { get; }
        public string WhoCanViewGroup { get; }
        public string WhoCanViewMembership { get; }
        public string WhoCanModerateMembers { get; }

        /// <summary>
        /// A flag as the service spells it ("true" or "false", any case); anything else is null.
        /// </summary>
        private static bool? Flag(string value)
        {
            return bool.TryParse(value, out bool flag) ? flag : (bool?)null;
        }
    }
}

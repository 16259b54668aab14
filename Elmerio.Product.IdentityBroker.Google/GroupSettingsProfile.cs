/*
 * Turns a Google group settings record, whose flags arrive as text, into typed values. Each flag
 * text is parsed by Flag into a nullable bool, so "true" or "false" become values and anything
 * else becomes null. Texts and the maximum message size are copied as given, with null kept. The
 * result is read-only after construction, so it can be compared or passed on without further
 * parsing.
 */
namespace Elmerio.Product.IdentityBroker
{
    using System;
    using GroupsSettingsData = Google.Apis.Groupssettings.v1.Data;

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

            // Every flag field of the service record is text; Flag converts each one the same way,
            // so an unset flag and an unreadable one both end up null.
            AllowExternalMembers = Flag(settings.AllowExternalMembers);
            AllowGoogleCommunication = Flag(settings.AllowGoogleCommunication);
            AllowWebPosting = Flag(settings.AllowWebPosting);
            ArchiveOnly = Flag(settings.ArchiveOnly);
            // Texts such as the footer, reply-to and the WhoCan... policies are copied verbatim,
            // without checking them against any set of allowed values.
            CustomFooterText = settings.CustomFooterText;
            CustomReplyTo = settings.CustomReplyTo;
            DefaultMessageDenyNotificationText = settings.DefaultMessageDenyNotificationText;
            IncludeCustomFooter = Flag(settings.IncludeCustomFooter);
            IncludeInGlobalAddressList = Flag(settings.IncludeInGlobalAddressList);
            IsArchived = Flag(settings.IsArchived);
            // The message size is already a number in the service record and is kept as is, null
            // included.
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

        /// <summary>
        /// Flags are nullable so a caller can tell "not given" (null) apart from an explicit false.
        /// </summary>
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
            // bool.TryParse also accepts surrounding whitespace, so " TRUE " gives true, while
            // "yes", "1" or null give null.
            return bool.TryParse(value, out bool flag) ? flag : (bool?)null;
        }
    }
}

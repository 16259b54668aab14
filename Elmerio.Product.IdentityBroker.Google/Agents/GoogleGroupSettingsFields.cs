namespace Elmerio.Product.IdentityBroker
{
    using ZenmeDor;

    /// <summary>
    /// The keys of the fields of a Google group's settings.
    /// </summary>
    public static class GoogleGroupSettingsFields
    {
        /// <summary>The field AllowExternalMembers.</summary>
        public static readonly GroupedNameValueCollectionKey AllowExternalMembersField = new GroupedNameValueCollectionKey("AllowExternalMembers");

        /// <summary>The field AllowGoogleCommunication.</summary>
        public static readonly GroupedNameValueCollectionKey AllowGoogleCommunicationField = new GroupedNameValueCollectionKey("AllowGoogleCommunication");

        /// <summary>The field AllowWebPosting.</summary>
        public static readonly GroupedNameValueCollectionKey AllowWebPostingField = new GroupedNameValueCollectionKey("AllowWebPosting");

        /// <summary>The field ArchiveOnly.</summary>
        public static readonly GroupedNameValueCollectionKey ArchiveOnlyField = new GroupedNameValueCollectionKey("ArchiveOnly");

        /// <summary>The field CustomReplyTo.</summary>
        public static readonly GroupedNameValueCollectionKey CustomReplyToField = new GroupedNameValueCollectionKey("CustomReplyTo");

        /// <summary>The field DefaultMessageDenyNotificationText.</summary>
        public static readonly GroupedNameValueCollectionKey DefaultMessageDenyNotificationTextField = new GroupedNameValueCollectionKey("DefaultMessageDenyNotificationText");

        /// <summary>The field IncludeInGlobalAddressList.</summary>
        public static readonly GroupedNameValueCollectionKey IncludeInGlobalAddressListField = new GroupedNameValueCollectionKey("IncludeInGlobalAddressList");

        /// <summary>The field IsArchived.</summary>
        public static readonly GroupedNameValueCollectionKey IsArchivedField = new GroupedNameValueCollectionKey("IsArchived");

        /// <summary>The field MaxMessageBytes.</summary>
        public static readonly GroupedNameValueCollectionKey MaxMessageBytesField = new GroupedNameValueCollectionKey("MaxMessageBytes");

        /// <summary>The field MembersCanPostAsTheGroup.</summary>
        public static readonly GroupedNameValueCollectionKey MembersCanPostAsTheGroupField = new GroupedNameValueCollectionKey("MembersCanPostAsTheGroup");

        /// <summary>The field MessageDisplayFont.</summary>
        public static readonly GroupedNameValueCollectionKey MessageDisplayFontField = new GroupedNameValueCollectionKey("MessageDisplayFont");

        /// <summary>The field MessageModerationLevel.</summary>
        public static readonly GroupedNameValueCollectionKey MessageModerationLevelField = new GroupedNameValueCollectionKey("MessageModerationLevel");

        /// <summary>The field PrimaryLanguage.</summary>
        public static readonly GroupedNameValueCollectionKey PrimaryLanguageField = new GroupedNameValueCollectionKey("PrimaryLanguage");

        /// <summary>The field ReplyTo.</summary>
        public static readonly GroupedNameValueCollectionKey ReplyToField = new GroupedNameValueCollectionKey("ReplyTo");

        /// <summary>The field SendMessageDenyNotification.</summary>
        public static readonly GroupedNameValueCollectionKey SendMessageDenyNotificationField = new GroupedNameValueCollectionKey("SendMessageDenyNotification");

        /// <summary>The field ShowInGroupDirectory.</summary>
        public static readonly GroupedNameValueCollectionKey ShowInGroupDirectoryField = new GroupedNameValueCollectionKey("ShowInGroupDirectory");

        /// <summary>The field SpamModerationLevel.</summary>
        public static readonly GroupedNameValueCollectionKey SpamModerationLevelField = new GroupedNameValueCollectionKey("SpamModerationLevel");

        /// <summary>The field WhoCanContactOwner.</summary>
        public static readonly GroupedNameValueCollectionKey WhoCanContactOwnerField = new GroupedNameValueCollectionKey("WhoCanContactOwner");

        /// <summary>The field WhoCanInvite.</summary>
        public static readonly GroupedNameValueCollectionKey WhoCanInviteField = new GroupedNameValueCollectionKey("WhoCanInvite");

        /// <summary>The field WhoCanJoin.</summary>
        public static readonly GroupedNameValueCollectionKey WhoCanJoinField = new GroupedNameValueCollectionKey("WhoCanJoin");

        /// <summary>The field WhoCanLeaveGroup.</summary>
        public static readonly GroupedNameValueCollectionKey WhoCanLeaveGroupField = new GroupedNameValueCollectionKey("WhoCanLeaveGroup");

        /// <summary>The field WhoCanPostMessage.</summary>
        public static readonly GroupedNameValueCollectionKey WhoCanPostMessageField = new GroupedNameValueCollectionKey("WhoCanPostMessage");

        /// <summary>The field WhoCanViewGroup.</summary>
        public static readonly GroupedNameValueCollectionKey WhoCanViewGroupField = new GroupedNameValueCollectionKey("WhoCanViewGroup");

        /// <summary>The field WhoCanViewMembership.</summary>
        public static readonly GroupedNameValueCollectionKey WhoCanViewMembershipField = new GroupedNameValueCollectionKey("WhoCanViewMembership");
    }
}

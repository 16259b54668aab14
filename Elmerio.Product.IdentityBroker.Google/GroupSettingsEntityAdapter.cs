/*
 * Copies a Groups settings response from the group settings API onto a connector entity, one
 * schema field per setting, through the schema held since construction. Merge makes one SetValue
 * call per setting, each passing the field key, a test of whether the response carries that
 * setting, and a lambda that builds the value. Because the value is passed as a lambda, the cast
 * to StringValue or IntegerValue is not evaluated at the call site but inside SetValue. Each call
 * names its own field, so a setting is added by adding one more call of the same shape.
 */
#region Using Directives

using System;
using Google.Apis.Groupssettings.v1.Data;
using ZenmeDor;

#endregion

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>
    /// Copies group settings onto a connector entity, one field per setting.
    /// </summary>
    public partial class GroupSettingsEntityAdapter
    {
        #region Constructors

        /// <summary>
        /// Constructor that takes a schema as a parameter.
        /// </summary>
        /// <param name="schema">IEntitySchema</param>
        public GroupSettingsEntityAdapter(IEntitySchema schema)
        {
            // The schema is required because every SetValue in Merge goes through it.
            if (schema == null) throw new ArgumentNullException("schema");
            // Assigned only after the null check, so _Schema is never null once construction
            // succeeds.
            _Schema = schema;
        }

        #endregion Constructors

        #region Fields

        /// <summary>
        /// The only state the adapter keeps; Merge takes the entity and settings as arguments and
        /// stores nothing about them, so one instance can serve successive groups.
        /// </summary>
        private readonly IEntitySchema _Schema;

        #endregion

        /// <summary>
        /// Each setting is written only when present in the response; a setting left out by the
        /// service is not cleared, but that field is left as the entity already had it.
        /// </summary>
        public void Merge(IConnectorEntity entity, Groups groupSettings)
        {
            #region WhoCanJoin

            // Settings such as this one are copied as strings exactly as the service returns them,
            // with no validation against allowed values.
            entity.SetValue(_Schema, GoogleGroupSettingsFields.WhoCanJoinField, groupSettings.WhoCanJoin != null,
                            () => (StringValue) groupSettings.WhoCanJoin);

            #endregion WhoCanJoin

            #region WhoCanViewMembership

            // A null property means the response left the setting out; an empty string is not null
            // and is therefore still written.
            entity.SetValue(_Schema, GoogleGroupSettingsFields.WhoCanViewMembershipField, groupSettings.WhoCanViewMembership != null,
                            () => (StringValue)groupSettings.WhoCanViewMembership);

            #endregion WhoCanViewMembership

            #region WhoCanViewGroup

            // The presence test and the lambda must read the same property; if they drifted apart,
            // a present setting could write another setting's value, or an absent one could be
            // cast from null.
            entity.SetValue(_Schema, GoogleGroupSettingsFields.WhoCanViewGroupField, groupSettings.WhoCanViewGroup != null,
                            () => (StringValue)groupSettings.WhoCanViewGroup);

            #endregion WhoCanViewGroup

            #region WhoCanInvite

            // The cast builds the StringValue from the response string, and because it sits inside
            // the lambda it is not evaluated at the call site.
            entity.SetValue(_Schema, GoogleGroupSettingsFields.WhoCanInviteField, groupSettings.WhoCanInvite != null,
                            () => (StringValue)groupSettings.WhoCanInvite);

            #endregion WhoCanInvite

            #region AllowExternalMembers

            // Yes/no settings are also typed as strings in the response, so they are stored as
            // strings and not booleans.
            entity.SetValue(_Schema, GoogleGroupSettingsFields.AllowExternalMembersField, groupSettings.AllowExternalMembers != null,
                            () => (StringValue)groupSettings.AllowExternalMembers);

            #endregion AllowExternalMembers

            #region WhoCanPostMessage

            entity.SetValue(_Schema, GoogleGroupSettingsFields.WhoCanPostMessageField, groupSettings.WhoCanPostMessage != null,
                            () => (StringValue)groupSettings.WhoCanPostMessage);

            #endregion WhoCanPostMessage

            #region AllowWebPosting

            // Another yes/no setting kept as text, so code that reads this field back has to
            // compare strings, not booleans.
            entity.SetValue(_Schema, GoogleGroupSettingsFields.AllowWebPostingField, groupSettings.AllowWebPosting != null,
                            () => (StringValue)groupSettings.AllowWebPosting);

            #endregion AllowWebPosting

            #region PrimaryLanguage

            // Stored as received; no check is made here that it is a valid language code.
            entity.SetValue(_Schema, GoogleGroupSettingsFields.PrimaryLanguageField, groupSettings.PrimaryLanguage != null,
                            () => (StringValue)groupSettings.PrimaryLanguage);

            #endregion PrimaryLanguage
            #region MaxMessageBytes

            // This is the one numeric setting; the nullable is checked with HasValue, and Value is
            // only read inside the factory, which runs only when a value is present.
            entity.SetValue(_Schema, GoogleGroupSettingsFields.MaxMessageBytesField, groupSettings.MaxMessageBytes.HasValue,
                            () => (IntegerValue)groupSettings.MaxMessageBytes.Value);

            #endregion MaxMessageBytes

            #region IsArchived

            // Archive state is spread over this field and ArchiveOnly below, each with its own
            // presence test, so one may be written while the other keeps the entity's existing
            // value.
            entity.SetValue(_Schema, GoogleGroupSettingsFields.IsArchivedField, groupSettings.IsArchived != null,
                            () => (StringValue)groupSettings.IsArchived);

            #endregion IsArchived

            #region ArchiveOnly

            entity.SetValue(_Schema, GoogleGroupSettingsFields.ArchiveOnlyField, groupSettings.ArchiveOnly != null,
                            () => (StringValue)groupSettings.ArchiveOnly);

            #endregion ArchiveOnly

            #region MessageModerationLevel

            // The message and spam moderation levels are written independently; one being absent
            // does not stop the other being copied.
            entity.SetValue(_Schema, GoogleGroupSettingsFields.MessageModerationLevelField, groupSettings.MessageModerationLevel != null,
                            () => (StringValue)groupSettings.MessageModerationLevel);

            #endregion MessageModerationLevel

            #region SpamModerationLevel

            entity.SetValue(_Schema, GoogleGroupSettingsFields.SpamModerationLevelField, groupSettings.SpamModerationLevel != null,
                            () => (StringValue)groupSettings.SpamModerationLevel);

            #endregion SpamModerationLevel

            #region ReplyTo

            // ReplyTo and CustomReplyTo are copied with no check between them; each is written
            // whenever it is present, whatever the other holds.
            entity.SetValue(_Schema, GoogleGroupSettingsFields.ReplyToField, groupSettings.ReplyTo != null,
                            () => (StringValue)groupSettings.ReplyTo);

            #endregion ReplyTo

            #region CustomReplyTo

            entity.SetValue(_Schema, GoogleGroupSettingsFields.CustomReplyToField, groupSettings.CustomReplyTo != null,
                            () => (StringValue)groupSettings.CustomReplyTo);

            #endregion CustomReplyTo

            #region SendMessageDenyNotification

            // The deny-notification flag and its text are written independently, so the text below
            // is stored even when this flag is absent from the response.
            entity.SetValue(_Schema, GoogleGroupSettingsFields.SendMessageDenyNotificationField, groupSettings.SendMessageDenyNotification != null,
                            () => (StringValue)groupSettings.SendMessageDenyNotification);

            #endregion SendMessageDenyNotification

            #region DefaultMessageDenyNotificationText

            entity.SetValue(_Schema, GoogleGroupSettingsFields.DefaultMessageDenyNotificationTextField, groupSettings.DefaultMessageDenyNotificationText != null,
                            () => (StringValue)groupSettings.DefaultMessageDenyNotificationText);

            #endregion DefaultMessageDenyNotificationText

            #region ShowInGroupDirectory

            entity.SetValue(_Schema, GoogleGroupSettingsFields.ShowInGroupDirectoryField, groupSettings.ShowInGroupDirectory != null,
                            () => (StringValue)groupSettings.ShowInGroupDirectory);

            #endregion ShowInGroupDirectory

            #region AllowGoogleCommunication

            entity.SetValue(_Schema, GoogleGroupSettingsFields.AllowGoogleCommunicationField, groupSettings.AllowGoogleCommunication != null,
                            () => (StringValue)groupSettings.AllowGoogleCommunication);

            #endregion AllowGoogleCommunication

            #region MembersCanPostAsTheGroup

            entity.SetValue(_Schema, GoogleGroupSettingsFields.MembersCanPostAsTheGroupField, groupSettings.MembersCanPostAsTheGroup != null,
                            () => (StringValue)groupSettings.MembersCanPostAsTheGroup);

            #endregion MembersCanPostAsTheGroup

            #region MessageDisplayFont

            entity.SetValue(_Schema, GoogleGroupSettingsFields.MessageDisplayFontField, groupSettings.MessageDisplayFont != null,
                            () => (StringValue)groupSettings.MessageDisplayFont);

            #endregion MessageDisplayFont

            #region IncludeInGlobalAddressList

            entity.SetValue(_Schema, GoogleGroupSettingsFields.IncludeInGlobalAddressListField, groupSettings.IncludeInGlobalAddressList != null,
                            () => (StringValue)groupSettings.IncludeInGlobalAddressList);

            #endregion IncludeInGlobalAddressList

            #region WhoCanLeaveGroup

            entity.SetValue(_Schema, GoogleGroupSettingsFields.WhoCanLeaveGroupField, groupSettings.WhoCanLeaveGroup != null,
                            () => (StringValue)groupSettings.WhoCanLeaveGroup);

            #endregion WhoCanLeaveGroup

            #region WhoCanContactOwner

            // Last setting copied; Merge returns nothing, so the entity passed in is its only
            // output, and if any SetValue throws, the fields written by earlier calls stay on the
            // entity.
            entity.SetValue(_Schema, GoogleGroupSettingsFields.WhoCanContactOwnerField, groupSettings.WhoCanContactOwner != null,
                            () => (StringValue)groupSettings.WhoCanContactOwner);

            #endregion WhoCanContactOwner
        }
    }
}

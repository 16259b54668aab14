/*
 * Builds a Google Groups settings patch from Elmerio connector entities. PatchEntity walks a fixed
 * list of group-settings fields. For each one it calls the schema's CheckPatchValue with the
 * original entity, the changed entity, a callback that copies the value onto a fresh Groups object
 * and a callback that nulls that property. The boolean results are combined into one flag, and the
 * Groups object and that flag are returned together as a tuple. MapEntity reuses the same path by
 * patching against a newly constructed Entity, and the schema given to the constructor is the only
 * state the calls share.
 */
using System;
using Elmerio.IdentityBroker;
using ZenmeDor;
using Google.Apis.Groupssettings.v1.Data;


namespace Elmerio.Product.IdentityBroker
{
    public partial class GroupSettingsEntityMapper : IEntityPatchMapper<Tuple<Google.Apis.Groupssettings.v1.Data.Groups, bool>>
    {
        #region Fields

        /// <summary>
        /// Schema that supplies CheckPatchValue for every field comparison; it is set once in the
        /// constructor and is never null after it.
        /// </summary>
        private readonly IEntitySchema _Schema;

        #endregion

        #region Constructors

        public GroupSettingsEntityMapper(IEntitySchema schema)
        {
            // Rejecting null here means PatchEntity can call _Schema without a check of its own.
            if (schema == null)
                throw new ArgumentNullException("schema");

            _Schema = schema;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets whether to update the connector entity after a creation or not.
        /// </summary>
        public bool UpdateEntity
        {
            // Always false: the getter returns a constant, whatever the entity or schema.
            get { return false; }
        }

        #endregion

        #region Methods

        public Tuple<Google.Apis.Groupssettings.v1.Data.Groups, bool> MapEntity(IConnectorEntity entity)
        {
            // A creation has no stored original, so a newly constructed Entity is passed as the
            // original. Every field of the connector entity is then compared against it by the
            // same code an update uses.
            return PatchEntity(new Entity(), entity);
        }

        public Tuple<Google.Apis.Groupssettings.v1.Data.Groups, bool> PatchEntity(IEntity originalEntity, IConnectorEntity changedEntity)
        {
            // Every call starts from a new Groups object, so properties no callback touches stay
            // at their defaults and nothing carries over from an earlier call.
            var groupSettings = new Google.Apis.Groupssettings.v1.Data.Groups();
            // Each CheckPatchValue call gets the field, a setter that copies the value onto
            // groupSettings and a clearer that sets the property to null. The schema decides from
            // the original and changed entities which of the two it invokes and what it returns.
            var hasChanges = _Schema.CheckPatchValue(originalEntity, changedEntity, GoogleGroupSettingsFields.WhoCanJoinField, value => groupSettings.WhoCanJoin = value, () => groupSettings.WhoCanJoin = null);
            // The non-short-circuit | runs the CheckPatchValue call on every line even once
            // hasChanges is true; with || and the operands swapped, the remaining fields would
            // never be copied onto groupSettings. For example, if only WhoCanJoin differs,
            // hasChanges is true after the first line and stays true while the later calls still
            // run.
            hasChanges = _Schema.CheckPatchValue(originalEntity, changedEntity, GoogleGroupSettingsFields.WhoCanViewMembershipField, value => groupSettings.WhoCanViewMembership = value, () => groupSettings.WhoCanViewMembership = null) | hasChanges;
            hasChanges = _Schema.CheckPatchValue(originalEntity, changedEntity, GoogleGroupSettingsFields.WhoCanViewGroupField, value => groupSettings.WhoCanViewGroup = value, () => groupSettings.WhoCanViewGroup = null) | hasChanges;
            hasChanges = _Schema.CheckPatchValue(originalEntity, changedEntity, GoogleGroupSettingsFields.WhoCanInviteField, value => groupSettings.WhoCanInvite = value, () => groupSettings.WhoCanInvite = null) | hasChanges;
            hasChanges = _Schema.CheckPatchValue(originalEntity, changedEntity, GoogleGroupSettingsFields.AllowExternalMembersField, value => groupSettings.AllowExternalMembers = value, () => groupSettings.AllowExternalMembers = null) | hasChanges;
            hasChanges = _Schema.CheckPatchValue(originalEntity, changedEntity, GoogleGroupSettingsFields.WhoCanPostMessageField, value => groupSettings.WhoCanPostMessage = value, () => groupSettings.WhoCanPostMessage = null) | hasChanges;
            hasChanges = _Schema.CheckPatchValue(originalEntity, changedEntity, GoogleGroupSettingsFields.AllowWebPostingField, value => groupSettings.AllowWebPosting = value, () => groupSettings.AllowWebPosting = null) | hasChanges;
            hasChanges = _Schema.CheckPatchValue(originalEntity, changedEntity, GoogleGroupSettingsFields.PrimaryLanguageField, value => groupSettings.PrimaryLanguage = value, () => groupSettings.PrimaryLanguage = null) | hasChanges;
            // This is the only setter here with an explicit cast, converting the value to int? to
            // match the nullable int MaxMessageBytes property.
            hasChanges = _Schema.CheckPatchValue(originalEntity, changedEntity, GoogleGroupSettingsFields.MaxMessageBytesField, value => groupSettings.MaxMessageBytes = (int?)value, () => groupSettings.MaxMessageBytes = null) | hasChanges;
            hasChanges = _Schema.CheckPatchValue(originalEntity, changedEntity, GoogleGroupSettingsFields.IsArchivedField, value => groupSettings.IsArchived = value, () => groupSettings.IsArchived = null) | hasChanges;
            hasChanges = _Schema.CheckPatchValue(originalEntity, changedEntity, GoogleGroupSettingsFields.ArchiveOnlyField, value => groupSettings.ArchiveOnly = value, () => groupSettings.ArchiveOnly = null) | hasChanges;
            hasChanges = _Schema.CheckPatchValue(originalEntity, changedEntity, GoogleGroupSettingsFields.MessageModerationLevelField, value => groupSettings.MessageModerationLevel = value, () => groupSettings.MessageModerationLevel = null) | hasChanges;
            hasChanges = _Schema.CheckPatchValue(originalEntity, changedEntity, GoogleGroupSettingsFields.SpamModerationLevelField, value => groupSettings.SpamModerationLevel = value, () => groupSettings.SpamModerationLevel = null) | hasChanges;
            hasChanges = _Schema.CheckPatchValue(originalEntity, changedEntity, GoogleGroupSettingsFields.ReplyToField, value => groupSettings.ReplyTo = value, () => groupSettings.ReplyTo = null) | hasChanges;
            hasChanges = _Schema.CheckPatchValue(originalEntity, changedEntity, GoogleGroupSettingsFields.CustomReplyToField, value => groupSettings.CustomReplyTo = value, () => groupSettings.CustomReplyTo = null) | hasChanges;
            hasChanges = _Schema.CheckPatchValue(originalEntity, changedEntity, GoogleGroupSettingsFields.SendMessageDenyNotificationField, value => groupSettings.SendMessageDenyNotification = value, () => groupSettings.SendMessageDenyNotification = null) | hasChanges;
            hasChanges = _Schema.CheckPatchValue(originalEntity, changedEntity, GoogleGroupSettingsFields.DefaultMessageDenyNotificationTextField, value => groupSettings.DefaultMessageDenyNotificationText = value, () => groupSettings.DefaultMessageDenyNotificationText = null) | hasChanges;
            hasChanges = _Schema.CheckPatchValue(originalEntity, changedEntity, GoogleGroupSettingsFields.ShowInGroupDirectoryField, value => groupSettings.ShowInGroupDirectory = value, () => groupSettings.ShowInGroupDirectory = null) | hasChanges;
            hasChanges = _Schema.CheckPatchValue(originalEntity, changedEntity, GoogleGroupSettingsFields.AllowGoogleCommunicationField, value => groupSettings.AllowGoogleCommunication = value, () => groupSettings.AllowGoogleCommunication = null) | hasChanges;
            hasChanges = _Schema.CheckPatchValue(originalEntity, changedEntity, GoogleGroupSettingsFields.MembersCanPostAsTheGroupField, value => groupSettings.MembersCanPostAsTheGroup = value, () => groupSettings.MembersCanPostAsTheGroup = null) | hasChanges;
            hasChanges = _Schema.CheckPatchValue(originalEntity, changedEntity, GoogleGroupSettingsFields.MessageDisplayFontField, value => groupSettings.MessageDisplayFont = value, () => groupSettings.MessageDisplayFont = null) | hasChanges;
            hasChanges = _Schema.CheckPatchValue(originalEntity, changedEntity, GoogleGroupSettingsFields.IncludeInGlobalAddressListField, value => groupSettings.IncludeInGlobalAddressList = value, () => groupSettings.IncludeInGlobalAddressList = null) | hasChanges;
            hasChanges = _Schema.CheckPatchValue(originalEntity, changedEntity, GoogleGroupSettingsFields.WhoCanLeaveGroupField, value => groupSettings.WhoCanLeaveGroup = value, () => groupSettings.WhoCanLeaveGroup = null) | hasChanges;
            hasChanges = _Schema.CheckPatchValue(originalEntity, changedEntity, GoogleGroupSettingsFields.WhoCanContactOwnerField, value => groupSettings.WhoCanContactOwner = value, () => groupSettings.WhoCanContactOwner = null) | hasChanges;
            // The flag reports whether any field call returned true; callers get the partly filled
            // Groups object even when the flag is false.
            return new Tuple<Google.Apis.Groupssettings.v1.Data.Groups, bool>(groupSettings, hasChanges);
        }
        #endregion
    }
}

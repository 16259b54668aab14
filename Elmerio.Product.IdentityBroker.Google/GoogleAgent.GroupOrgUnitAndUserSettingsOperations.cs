/*
 * Adds group, org unit, user and user settings operations to GoogleAgent. The batch methods build
 * a mapper from the schema and run their entities or keys through Parallel.ForEach. Worker
 * iterations draw API services from a shared ConcurrentBag through a factory closure, and the
 * finally block disposes that bag after the loop, even when an iteration throws. Each remote call
 * goes through Backoff or BackoffRetry, often with an action that swaps in a fresh service;
 * because the request lambdas capture the service variable, later attempts use the replacement.
 * Group add and update write the directory group, then read, merge and patch its settings, then
 * handle aliases and members, in that order. User settings calls go through the mail settings
 * service instead of the directory service.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Xml;
using Google.Apis.Admin.Directory.directory_v1;
using Google.Apis.Admin.Directory.directory_v1.Data;
using Google.Apis.Auth.OAuth2;
using Google.Apis.Groupssettings.v1;
using Google.Apis.Services;
using Google.Apis.Util;
using Google.GData.Apps.GoogleMailSettings;
using Google.GData.Client;
using Google.GData.Contacts;
using Google.GData.Extensions;
using ZenmeDor;
using ZenmeDor.Collections;
using DirectoryData = Google.Apis.Admin.Directory.directory_v1.Data;
using GroupsSettingsData = Google.Apis.Groupssettings.v1.Data;
using Event = Google.Apis.Calendar.v3.Data.Event;

namespace Elmerio.Product.IdentityBroker
{
  public partial class GoogleAgent : IGoogleAgent
  {
    #region Group Operations

    /// <summary>
    /// Creates one directory group per entity. The created group then feeds the optional settings
    /// patch, the alias step and the member step for that same entity.
    /// </summary>
    public void GroupAdd(
      IConnectorEntity[] entities,
      IEntitySchema schema,
      bool manageGroupSettings,
      bool manageGroupMembers,
      GroupMembersSaveMethod membersSaveMethod,
      IAdapterEntityPartitionUpdatableContextFactory adapterPartitionContextFactory,
      Guid? userAdapterId,
      Guid? groupAdapterId,
      AdapterEntityValueCollectionKey emailGroupAdapterField,
      AdapterEntityValueCollectionKey primaryEmailUserAdapterField,
      ISaveEntityResults<IConnectorEntity, GroupedNameValueCollectionKey> results)
    {
      // Both mappers are built once from the schema and shared by every parallel iteration below.
      var mapper = new GroupEntityMapper(schema);
      var settingsMapper = new GroupSettingsEntityMapper(schema);
      // Aliases are managed only when the schema has an aliases field and that field is writable;
      // otherwise the alias step below is skipped for every entity.
      var manageAliases = schema.ContainsKey(GoogleGroupFields.AliasesField) && !schema[GoogleGroupFields.AliasesField].ReadOnly;
      // The member-management scope is requested only when members are managed, so the token asks
      // for group access alone in the other case.
      var groupScopes = new List<string>(new[] {DirectoryService.Scope.AdminDirectoryGroup});
      if (manageGroupMembers)
        groupScopes.Add(DirectoryService.Scope.AdminDirectoryGroupMember);

      // The factory calls groupScopes.ToArray() on each call, so every service it creates gets the
      // scope list as it was finally built above.
      Func<DirectoryService> getDirectoryService = () => GetDirectoryService(groupScopes.ToArray());
      Func<GroupssettingsService> getGroupsSettingsService = () => GetGroupsSettingsService(GroupssettingsService.Scope.AppsGroupsSettings);
      // These bags hold the services handed out to the parallel iterations, which lets the finally
      // block dispose all of them in one place.
      var directoryServices = new ConcurrentBag<DirectoryService>();
      var groupsSettingsServices = new ConcurrentBag<GroupssettingsService>();
      try
      {
        // Parallel.ForEach wraps any exception thrown by an iteration in an AggregateException.
        // After such a failure no new iterations start, so entities not yet reached are not
        // created.
        Parallel.ForEach(entities, _ParallelOptions, entity =>
          {
            var key = entity.Key.ToString();
            Event profile;
            // The mapper returns the directory group profile sent to Insert and also fills the out
            // Event, which this method does not read again.
            var baseProfile = mapper.Map(entity, adapterPartitionContextFactory, out profile);
            var settingsProfile = settingsMapper.Map(entity, adapterPartitionContextFactory);
            // The group is addressed by the original value of the email field when there is one,
            // and by the entity key otherwise. For example, an empty original value makes userKey
            // equal to key.
            var originalUserKey = entity.KeyOriginalValue<GroupedNameValueCollectionKey, string>(emailGroupAdapterField);
            var userKey = string.IsNullOrEmpty(originalUserKey) ? key : originalUserKey;
            
            var directoryService = directoryServices.GetOrAdd(getDirectoryService);

            var groupService = directoryService.Groups;

            // A missing image resource length counts as zero. Zero selects the skip-profile
            // resource string as Insert's second argument, and any positive length selects an
            // empty string.
            var imageResourceLength = entity.ImageResourceLength ?? 0;
            var includeGoogleGroupProfile = imageResourceLength > 0;
            var strinclude = includeGoogleGroupProfile ? "" : GoogleAgentResources.GoogleGroupSkipProfile;

            // Add group
            CreateCallback createBaseGroupCallback = () => groupService.Insert(baseProfile, strinclude).Execute();
            var baseExecuteCallback = GoogleCommunicatorResources.GroupsCreateExecuteCallName;
            DirectoryData.Group createdBaseGroup;
            // The created group comes back through the out argument. A null is passed where
            // GroupUpdate passes an action that re-reads the groups resource.
            BackoffRetry(baseExecuteCallback, createBaseGroupCallback, null, out createdBaseGroup);
            // Records the assumed creation with a five-placeholder format. The key is not used as
            // the primary email in this log.
            SaveAssumedCreatedId("ETag: '{0}', Id: '{1}', Email: '{2}', Name: '{3}', Description: '{4}'.", ExtractGoogleGroupToLdifLog, createdBaseGroup, entity, primaryEmailUserAdapterField, useKeyAsLogKeyUsageAsPrimaryEmail: false);
            // completedEntity merges the entity with the created group. The settings log, the
            // alias step and the member step below all take it, so it must exist before any of
            // them run.
            var completedEntity = CreateCompletedGroupEntity(entity, primaryEmailUserAdapterField, createdBaseGroup);
            
            // The settings service is drawn from its bag even when manageGroupSettings is false.
            var groupSettingsService = groupsSettingsServices.GetOrAdd(getGroupsSettingsService);

            if (manageGroupSettings)
            {
              // The settings are read first and edited in place through Delegate, so fields the
              // profile leaves unset keep their stored values when the object is patched back.
              var getGroupSettingsCallback = new GetCallback<GroupsSettingsData.Groups>(() => groupSettingsService.Groups.Get(userKey));
              var settingsExecuteCallback = GoogleCommunicatorResources.GroupsGetExecuteCallName;
              // Fetch the original object first
              BackoffRetry<GroupsSettingsData.Groups>(settingsExecuteCallback, getGroupSettingsCallback, null);

              // Apply the new values onto the original values
              if (settingsProfile.AllowExternalMembers.HasValue)
                getGroupSettingsCallback.Delegate.AllowExternalMembers = settingsProfile.AllowExternalMembers == true ? "true" : "false";
              // Each nullable boolean is written as the string "true" or "false", and a null
              // leaves the fetched value alone. For example, AllowWebPosting null keeps the stored
              // value, while false writes "false".
              if (settingsProfile.AllowGoogleCommunication.HasValue)
                getGroupSettingsCallback.Delegate.AllowGoogleCommunication = settingsProfile.AllowGoogleCommunication == true ? "true" : "false";
              if (settingsProfile.AllowWebPosting.HasValue)
                getGroupSettingsCallback.Delegate.AllowWebPosting = settingsProfile.AllowWebPosting == true ? "true" : "false";
              if (settingsProfile.ArchiveOnly.HasValue)
                getGroupSettingsCallback.Delegate.ArchiveOnly = settingsProfile.ArchiveOnly == true ? "true" : "false";
              if (settingsProfile.CustomFooterText != null)
                getGroupSettingsCallback.Delegate.CustomFooterText = settingsProfile.CustomFooterText;
              if (settingsProfile.CustomReplyTo != null)
                getGroupSettingsCallback.Delegate.CustomReplyTo = settingsProfile.CustomReplyTo;
              if (settingsProfile.DefaultMessageDenyNotificationText != null)
                getGroupSettingsCallback.Delegate.DefaultMessageDenyNotificationText = settingsProfile.DefaultMessageDenyNotificationText;
              if (settingsProfile.IncludeCustomFooter.HasValue)
                getGroupSettingsCallback.Delegate.IncludeCustomFooter = settingsProfile.IncludeCustomFooter == true ? "true" : "false";
              if (settingsProfile.IncludeInGlobalAddressList.HasValue)
                getGroupSettingsCallback.Delegate.IncludeInGlobalAddressList = settingsProfile.IncludeInGlobalAddressList == true ? "true" : "false";
              if (settingsProfile.IsArchived.HasValue)
                getGroupSettingsCallback.Delegate.IsArchived = settingsProfile.IsArchived == true ? "true" : "false";
              // MaxMessageBytes is copied as a number rather than converted to a string like the
              // boolean settings.
              if (settingsProfile.MaxMessageBytes.HasValue)
                getGroupSettingsCallback.Delegate.MaxMessageBytes = settingsProfile.MaxMessageBytes;
              if (settingsProfile.MembersCanPostAsTheGroup.HasValue)
                getGroupSettingsCallback.Delegate.MembersCanPostAsTheGroup = settingsProfile.MembersCanPostAsTheGroup == true ? "true" : "false";
              if (settingsProfile.MessageDisplayFont != null)
                getGroupSettingsCallback.Delegate.MessageDisplayFont = settingsProfile.MessageDisplayFont;
              if (settingsProfile.MessageModerationLevel != null)
                getGroupSettingsCallback.Delegate.MessageModerationLevel = settingsProfile.MessageModerationLevel;
              if (settingsProfile.ReplyTo != null)
                getGroupSettingsCallback.Delegate.ReplyTo = settingsProfile.ReplyTo;
              if (settingsProfile.SendMessageDenyNotification.HasValue)
                getGroupSettingsCallback.Delegate.SendMessageDenyNotification = settingsProfile.SendMessageDenyNotification == true ? "true" : "false";
              if (settingsProfile.ShowInGroupDirectory.HasValue)
                getGroupSettingsCallback.Delegate.ShowInGroupDirectory = settingsProfile.ShowInGroupDirectory == true ? "true" : "false";
              if (settingsProfile.SpamModerationLevel != null)
                getGroupSettingsCallback.Delegate.SpamModerationLevel = settingsProfile.SpamModerationLevel;
              if (settingsProfile.WhoCanAdd != null)
                getGroupSettingsCallback.Delegate.WhoCanAdd = settingsProfile.WhoCanAdd;
              if (settingsProfile.WhoCanContactOwner != null)
                getGroupSettingsCallback.Delegate.WhoCanContactOwner = settingsProfile.WhoCanContactOwner;
              if (settingsProfile.WhoCanInvite != null)
                getGroupSettingsCallback.Delegate.WhoCanInvite = settingsProfile.WhoCanInvite;
              if (settingsProfile.WhoCanJoin != null)
                getGroupSettingsCallback.Delegate.WhoCanJoin = settingsProfile.WhoCanJoin;
              if (settingsProfile.WhoCanLeaveGroup != null)
                getGroupSettingsCallback.Delegate.WhoCanLeaveGroup = settingsProfile.WhoCanLeaveGroup;
              if (settingsProfile.WhoCanPostMessage != null)
                getGroupSettingsCallback.Delegate.WhoCanPostMessage = settingsProfile.WhoCanPostMessage;
              if (settingsProfile.WhoCanViewGroup != null)
                getGroupSettingsCallback.Delegate.WhoCanViewGroup = settingsProfile.WhoCanViewGroup;
              if (settingsProfile.WhoCanViewMembership != null)
                getGroupSettingsCallback.Delegate.WhoCanViewMembership = settingsProfile.WhoCanViewMembership;
              if (settingsProfile.WhoCanModerateMembers != null)
                getGroupSettingsCallback.Delegate.WhoCanModerateMembers = settingsProfile.WhoCanModerateMembers;

              // The check runs on the merged object, so an archive flag that is already stored
              // also triggers it. It overrides seven settings after the merge: a profile
              // WhoCanPostMessage on an archived group is replaced by NONE_CAN_POST.
              if (getGroupSettingsCallback.Delegate.IsArchived == "true")
              {
                getGroupSettingsCallback.Delegate.WhoCanLeaveGroup = "NONE_CAN_LEAVE";
                getGroupSettingsCallback.Delegate.WhoCanContactOwner = "ALL_OWNERS_CAN_CONTACT";
                getGroupSettingsCallback.Delegate.WhoCanPostMessage = "NONE_CAN_POST";
                getGroupSettingsCallback.Delegate.WhoCanModerateMembers = "NONE";
                getGroupSettingsCallback.Delegate.ShowInGroupDirectory = "false";
                getGroupSettingsCallback.Delegate.AllowExternalMembers = "false";
                getGroupSettingsCallback.Delegate.MakeTopicsPublic = "false";
              }

              // Save the modified settings
              var patchGroupSettingsCallback = new PatchCallback<GroupsSettingsData.Groups>(userKey, () => groupSettingsService.Groups.Patch(getGroupSettingsCallback.Delegate, userKey));
              // The patch sends the whole merged object under userKey and returns the saved
              // settings for the log.
              var resettingsExecuteCallback = GoogleCommunicatorResources.GroupsPatchExecuteCallName;
              GroupsSettingsData.Groups groupSettings;
              // A null is passed again where GroupUpdate supplies a service-replacing action.
              BackoffRetry(resettingsExecuteCallback, patchGroupSettingsCallback, null, out groupSettings);
              // The format fills indices 0 through 27 from the saved settings and from
              // completedEntity, and it shows the primary email.
              SaveAssumedChange("AllowExternalMembers: '{0}', AllowGoogleCommunication: '{1}', AllowWebPosting: '{2}', ArchiveOnly: '{3}', CustomFooterText: '{4}', CustomReplyTo: '{5}', DefaultMessageDenyNotificationText: '{6}', IncludeCustomFooter: '{7}', IncludeInGlobalAddressList: '{8}', IsArchived: '{9}', MaxMessageBytes: '{10}', MembersCanPostAsTheGroup: '{11}', MessageDisplayFont: '{12}', MessageModerationLevel: '{13}', ReplyTo: '{14}', SendMessageDenyNotification: '{15}', ShowInGroupDirectory: '{16}', SpamModerationLevel: '{17}', WhoCanAdd: '{18}', WhoCanContactOwner: '{19}', WhoCanInvite: '{20}', WhoCanJoin: '{21}', WhoCanLeaveGroup: '{22}', WhoCanPostMessage: '{23}', WhoCanViewMembership: '{24}' on group with Id: '{25}', Email: '{26}', Name: '{27}'.", showPrimaryEmail: true, updatedMultiKeyValue: null, updatedEntity: completedEntity, groupSettings: groupSettings);
            }

            // The alias step runs only when aliases are managed and the entity's alias collection
            // has at least one entry.
            if (manageAliases && entity.FieldValue<ReadOnlyCollection<string>>(schema[GoogleGroupFields.AliasesField].Name).Any())
            {
              // Add group aliases
              AssumeBasicAliasMatching(this, entity, key, createdBaseGroup, userKey, schema, completedEntity);
            }

            // The member step runs only when members are managed and the save method is not Skip.
            // It is keyed by the created group's Id, and externalDomainGroup is fixed to false
            // here.
            if (manageGroupMembers && membersSaveMethod != GroupMembersSaveMethod.Skip)
            {
              // Add group members
              var externalDomainGroup = false;
              var groupMemberOperation = new MemberOperation(this, createdBaseGroup.Id, completedEntity, adapterPartitionContextFactory, externalDomainGroup, membersSaveMethod);
              groupMemberOperation.Run();
            }
          });
      }
      finally
      {
        // Runs whether or not an iteration threw, so services from both bags are disposed either
        // way.
        directoryServices.DisposeAll();
        groupsSettingsServices.DisposeAll();
      }
    }

    /// <summary>
    /// Patches existing groups using the same per-entity sequence as GroupAdd: directory group,
    /// settings read-merge-patch, aliases, then members. Here each step addresses the group by its
    /// current or original email, and the matching original entity is used for the update log.
    /// </summary>
    public void GroupUpdate(
      IConnectorEntity[] entities,
      IEntitySchema schema,
      IDictionary<MultiKeyValue<GroupedNameValueCollectionKey>, IEntity> matchingEntities,
      bool manageGroupSettings,
      bool manageGroupMembers,
      GroupMembersSaveMethod membersSaveMethod,
      IAdapterEntityPartitionUpdatableContextFactory adapterPartitionContextFactory,
      Guid? userAdapterId,
      Guid? groupAdapterId,
      AdapterEntityValueCollectionKey emailAdapterField,
      AdapterEntityValueCollectionKey primaryEmailAdapterField,
      ISaveEntityResults<IConnectorEntity, GroupedNameValueCollectionKey> results)
    {
      var mapper = new GroupEntityMapper(schema);
      var settingsMapper = new GroupSettingsEntityMapper(schema);
      var manageAliases = schema.ContainsKey(GoogleGroupFields.AliasesField) && !schema[GoogleGroupFields.AliasesField].ReadOnly;
      var groupScopes = new List<string>(new[] {DirectoryService.Scope.AdminDirectoryGroup});
      if (manageGroupMembers)
        groupScopes.Add(DirectoryService.Scope.AdminDirectoryGroupMember);

      Func<DirectoryService> getDirectoryService = () => GetDirectoryService(groupScopes.ToArray());
      Func<GroupssettingsService> getGroupsSettingsService = () => GetGroupsSettingsService(GroupssettingsService.Scope.AppsGroupsSettings);
      var directoryServices = new ConcurrentBag<DirectoryService>();
      var groupsSettingsServices = new ConcurrentBag<GroupssettingsService>();
      try
      {
        Parallel.ForEach(entities, _ParallelOptions, entity =>
          {
            var key = entity.Key.ToString();
            // The entity key must be present in matchingEntities; a missing key makes the indexer
            // throw, which fails this iteration and, through Parallel.ForEach, the batch.
            var original = matchingEntities[entity.Key];
            Event profileEvent;
            var profile = mapper.Map(entity, adapterPartitionContextFactory, out profileEvent);
            var settingsProve = settingsMapper.Map(entity, adapterPartitionContextFactory);
            var originalUserKey = entity.KeyOriginalValue<GroupedNameValueCollectionKey, string>(emailAdapterField);
            // Preferring the original email lets a group whose email is changing be addressed by
            // its old value while the profile carries the new one. Example: with original value
            // "old" and key "new", the patch goes to "old".
            var userKey = string.IsNullOrEmpty(originalUserKey) ? key : originalUserKey;

            var directoryService = directoryServices.GetOrAdd(getDirectoryService);

            var groupService = directoryService.Groups;

            var imageResourceLength = entity.ImageResourceLength ?? 0;
            var includeGoogleGroupProfile = imageResourceLength > 0;
            var strinclude = includeGoogleGroupProfile ? "" : GoogleAgentResources.GoogleGroupSkipProfile;

            // Update group
            CreateCallback updateGroupCallback = () => groupService.Patch(profile, userKey, strinclude).Execute();
            var updateExecuteCallback = GoogleCommunicatorResources.GroupsPatchExecuteCallName;
            DirectoryData.Group updatedGroup;
            // The retry action reassigns groupService. The update lambda captures that variable,
            // so a retried attempt reads the Groups resource again from directoryService.
            BackoffRetry(updateExecuteCallback, updateGroupCallback, () => groupService = directoryService.Groups, out updatedGroup);
            // The update log is written against original, with the same five-placeholder format as
            // the create log.
            SaveAssumedUpdate(original, "ETag: '{0}', Id: '{1}', Email: '{2}', Name: '{3}', Description: '{4}'.", ExtractGoogleGroupToLdifLog, updatedGroup, entity, primaryEmailAdapterField, useKeyAsLogKeyUsageAsPrimaryEmail: false);
            var completedEntity = CreateCompletedGroupEntity(entity, primaryEmailAdapterField, updatedGroup);
            
            // Unlike the directory service, this one can be replaced during retries below through
            // AddAndGet on the same bag, so the finally block still disposes the replacements.
            var groupSettingsService = groupsSettingsServices.GetOrAdd(getGroupsSettingsService);

            if (manageGroupSettings)
            {
              // Fetch the original object first
              var getGroupSettingsCallback = new GetCallback<GroupsSettingsData.Groups>(() => groupSettingsService.Groups.Get(userKey));
              var settingsExecuteCallback = GoogleCommunicatorResources.GroupsGetExecuteCallName;
              // On retry, groupSettingsService is replaced with a newly added service. Both the
              // Get lambda and the Patch lambda capture this variable, so later attempts use the
              // replacement.
              BackoffRetry<GroupsSettingsData.Groups>(settingsExecuteCallback, getGroupSettingsCallback, () => groupSettingsService = groupsSettingsServices.AddAndGet(getGroupsSettingsService));

              // Apply the new values onto the original values
              if (settingsProve.AllowExternalMembers.HasValue)
                getGroupSettingsCallback.Delegate.AllowExternalMembers = settingsProve.AllowExternalMembers == true ? "true" : "false";
              // The merge below follows the same rules as in GroupAdd: null values keep the
              // fetched value, and booleans become the strings "true" or "false".
              if (settingsProve.AllowGoogleCommunication.HasValue)
                getGroupSettingsCallback.Delegate.AllowGoogleCommunication = settingsProve.AllowGoogleCommunication == true ? "true" : "false";
              if (settingsProve.AllowWebPosting.HasValue)
                getGroupSettingsCallback.Delegate.AllowWebPosting = settingsProve.AllowWebPosting == true ? "true" : "false";
              if (settingsProve.ArchiveOnly.HasValue)
                getGroupSettingsCallback.Delegate.ArchiveOnly = settingsProve.ArchiveOnly == true ? "true" : "false";
              if (settingsProve.CustomFooterText != null)
                getGroupSettingsCallback.Delegate.CustomFooterText = settingsProve.CustomFooterText;
              if (settingsProve.CustomReplyTo != null)
                getGroupSettingsCallback.Delegate.CustomReplyTo = settingsProve.CustomReplyTo;
              if (settingsProve.DefaultMessageDenyNotificationText != null)
                getGroupSettingsCallback.Delegate.DefaultMessageDenyNotificationText = settingsProve.DefaultMessageDenyNotificationText;
              if (settingsProve.IncludeCustomFooter.HasValue)
                getGroupSettingsCallback.Delegate.IncludeCustomFooter = settingsProve.IncludeCustomFooter == true ? "true" : "false";
              if (settingsProve.IncludeInGlobalAddressList.HasValue)
                getGroupSettingsCallback.Delegate.IncludeInGlobalAddressList = settingsProve.IncludeInGlobalAddressList == true ? "true" : "false";
              if (settingsProve.IsArchived.HasValue)
                getGroupSettingsCallback.Delegate.IsArchived = settingsProve.IsArchived == true ? "true" : "false";
              if (settingsProve.MaxMessageBytes.HasValue)
                getGroupSettingsCallback.Delegate.MaxMessageBytes = settingsProve.MaxMessageBytes;
              if (settingsProve.MembersCanPostAsTheGroup.HasValue)
                getGroupSettingsCallback.Delegate.MembersCanPostAsTheGroup = settingsProve.MembersCanPostAsTheGroup == true ? "true" : "false";
              if (settingsProve.MessageDisplayFont != null)
                getGroupSettingsCallback.Delegate.MessageDisplayFont = settingsProve.MessageDisplayFont;
              if (settingsProve.MessageModerationLevel != null)
                getGroupSettingsCallback.Delegate.MessageModerationLevel = settingsProve.MessageModerationLevel;
              if (settingsProve.ReplyTo != null)
                getGroupSettingsCallback.Delegate.ReplyTo = settingsProve.ReplyTo;
              if (settingsProve.SendMessageDenyNotification.HasValue)
                getGroupSettingsCallback.Delegate.SendMessageDenyNotification = settingsProve.SendMessageDenyNotification == true ? "true" : "false";
              if (settingsProve.ShowInGroupDirectory.HasValue)
                getGroupSettingsCallback.Delegate.ShowInGroupDirectory = settingsProve.ShowInGroupDirectory == true ? "true" : "false";
              if (settingsProve.SpamModerationLevel != null)
                getGroupSettingsCallback.Delegate.SpamModerationLevel = settingsProve.SpamModerationLevel;
              if (settingsProve.WhoCanAdd != null)
                getGroupSettingsCallback.Delegate.WhoCanAdd = settingsProve.WhoCanAdd;
              if (settingsProve.WhoCanContactOwner != null)
                getGroupSettingsCallback.Delegate.WhoCanContactOwner = settingsProve.WhoCanContactOwner;
              if (settingsProve.WhoCanInvite != null)
                getGroupSettingsCallback.Delegate.WhoCanInvite = settingsProve.WhoCanInvite;
              if (settingsProve.WhoCanJoin != null)
                getGroupSettingsCallback.Delegate.WhoCanJoin = settingsProve.WhoCanJoin;
              if (settingsProve.WhoCanLeaveGroup != null)
                getGroupSettingsCallback.Delegate.WhoCanLeaveGroup = settingsProve.WhoCanLeaveGroup;
              if (settingsProve.WhoCanPostMessage != null)
                getGroupSettingsCallback.Delegate.WhoCanPostMessage = settingsProve.WhoCanPostMessage;
              if (settingsProve.WhoCanViewGroup != null)
                getGroupSettingsCallback.Delegate.WhoCanViewGroup = settingsProve.WhoCanViewGroup;
              if (settingsProve.WhoCanViewMembership != null)
                getGroupSettingsCallback.Delegate.WhoCanViewMembership = settingsProve.WhoCanViewMembership;
              if (settingsProve.WhoCanModerateMembers != null)
                getGroupSettingsCallback.Delegate.WhoCanModerateMembers = settingsProve.WhoCanModerateMembers;

              // The archive override runs on the merged object exactly as in GroupAdd, so the
              // stored archive flag also triggers it.
              if (getGroupSettingsCallback.Delegate.IsArchived == "true")
              {
                getGroupSettingsCallback.Delegate.WhoCanLeaveGroup = "NONE_CAN_LEAVE";
                getGroupSettingsCallback.Delegate.WhoCanContactOwner = "ALL_OWNERS_CAN_CONTACT";
                getGroupSettingsCallback.Delegate.WhoCanPostMessage = "NONE_CAN_POST";
                getGroupSettingsCallback.Delegate.WhoCanModerateMembers = "NONE";
                getGroupSettingsCallback.Delegate.ShowInGroupDirectory = "false";
                getGroupSettingsCallback.Delegate.AllowExternalMembers = "false";
                getGroupSettingsCallback.Delegate.MakeTopicsPublic = "false";
              }

              // Save the modified settings
              var patchGroupSettingsCallback = new PatchCallback<GroupsSettingsData.Groups>(userKey, () => groupSettingsService.Groups.Patch(getGroupSettingsCallback.Delegate, userKey));
              var patchExecuteCallback = GoogleCommunicatorResources.GroupsPatchExecuteCallName;
              GroupsSettingsData.Groups result;
              // The patch uses the same service-replacing retry action as the Get above.
              BackoffRetry(patchExecuteCallback, patchGroupSettingsCallback, () => groupSettingsService = groupsSettingsServices.AddAndGet(getGroupsSettingsService), out result);
              SaveAssumedChange("AllowExternalMembers: '{0}', AllowGoogleCommunication: '{1}', AllowWebPosting: '{2}', ArchiveOnly: '{3}', CustomFooterText: '{4}', CustomReplyTo: '{5}', DefaultMessageDenyNotificationText: '{6}', IncludeCustomFooter: '{7}', IncludeInGlobalAddressList: '{8}', IsArchived: '{9}', MaxMessageBytes: '{10}', MembersCanPostAsTheGroup: '{11}', MessageDisplayFont: '{12}', MessageModerationLevel: '{13}', ReplyTo: '{14}', SendMessageDenyNotification: '{15}', ShowInGroupDirectory: '{16}', SpamModerationLevel: '{17}', WhoCanAdd: '{18}', WhoCanContactOwner: '{19}', WhoCanInvite: '{20}', WhoCanJoin: '{21}', WhoCanLeaveGroup: '{22}', WhoCanPostMessage: '{23}', WhoCanViewMembership: '{24}' on group with Id: '{25}', Email: '{26}', Name: '{27}'.", showPrimaryEmail: true, updatedMultiKeyValue: null, updatedEntity: completedEntity, groupSettings: result);
            }

            if (manageAliases && entity.FieldValue<ReadOnlyCollection<string>>(schema[GoogleGroupFields.AliasesField].Name).Any())
            {
              // Update group aliases
              AssumeBasicAliasMatching(this, entity, key, updatedGroup, userKey, schema, completedEntity);
            }

            // Members are saved against updatedGroup.Id from the patch response, not against
            // userKey.
            if (manageGroupMembers && membersSaveMethod != GroupMembersSaveMethod.Skip)
            {
              // Update group members
              var externalDomainGroup = false;
              var groupMemberOperation = new MemberOperation(this, updatedGroup.Id, completedEntity, adapterPartitionContextFactory, externalDomainGroup, membersSaveMethod);
              groupMemberOperation.Run();
            }
          });
      }
      finally
      {
        // Disposes every service in both bags, including any added by the retry actions.
        directoryServices.DisposeAll();
        groupsSettingsServices.DisposeAll();
      }
    }

    /// <summary>
    /// Deletes one directory group per key in parallel, asking only for the group scope.
    /// </summary>
    public void GroupDelete(
      MultiKeyValue<GroupedNameValueCollectionKey>[] keys,
      ISaveKeyedResults<MultiKeyValue<GroupedNameValueCollectionKey>> results)
    {
      Func<DirectoryService> getDirectoryService = () => GetDirectoryService(DirectoryService.Scope.AdminDirectoryGroup);
      var directoryServices = new ConcurrentBag<DirectoryService>();
      try
      {
        Parallel.ForEach(keys, _ParallelOptions, key =>
          {
            // Wrapping the service in a Lazy means a service is taken from the bag only when the
            // delete callback first reads Value.
            var directoryService = new Lazy<DirectoryService>(() => directoryServices.GetOrAdd(getDirectoryService));
            var callbackKey = key.ToString();
            var executeDeleteCallback = new DeleteCallback(callbackKey, () => directoryService.Value.Groups.Delete(callbackKey));
            // The retry action replaces the Lazy with one that adds a new service. The callback
            // reads the captured variable, so the next attempt uses the replacement.
            Backoff(GoogleCommunicatorResources.GroupsDeleteExecuteCallName, executeDeleteCallback,
              () => directoryService = new Lazy<DirectoryService>(() => directoryServices.AddAndGet(getDirectoryService)));
            // This line is reached only after Backoff returns. If Backoff throws, the key is not
            // recorded as deleted.
            SaveDeleted("Deleted group with Id: '{0}'.", key);
          });
      }
      finally
      {
        directoryServices.DisposeAll();
      }
    }

    /// <summary>
    /// Flattens the pages into a single sequence. SelectMany is deferred, so reading the pages
    /// happens as the caller enumerates the result.
    /// </summary>
    public IEnumerable<IConnectorEntity> GroupGet(string connectorName, IEntitySchema schema, ListRequestType requestType, bool manageGroupSettings, GroupMembersReadMethod groupMembersReadMethod, IAdapterEntityPartitionUpdatableContextFactory adapterPartitionContextFactory, Guid? userAdapterId, AdapterEntityValueCollectionKey userIdField, Guid? groupAdapterId, AdapterEntityValueCollectionKey groupIdField, string[] groupNameSuffixWhitelistFilter, bool manageExternalGroupMembers, HashSet<string> internalGroupEmailSuffixes)
    {
      var items = InternalGetGroupPages(connectorName, schema, requestType, manageGroupSettings, groupMembersReadMethod, adapterPartitionContextFactory, userAdapterId, userIdField, groupAdapterId, groupIdField, groupNameSuffixWhitelistFilter, manageExternalGroupMembers, internalGroupEmailSuffixes);
      return items.SelectMany(page => page);
    }

    #endregion

    #region Org Unit Operations

    /// <summary>
    /// Creates org units in parallel, looking up each path first. An org unit that already exists
    /// is skipped and not logged as created.
    /// </summary>
    public void OrgUnitAdd(
      IConnectorEntity[] entities,
      IEntitySchema schema,
      ISaveEntityResults<IConnectorEntity, GroupedNameValueCollectionKey> results)
    {
      var mapper = new OrgUnitEntityMapper(schema);
      Func<DirectoryService> getDirectoryService = () => GetDirectoryService(DirectoryService.Scope.AdminDirectoryOrgunit);
      var directoryServices = new ConcurrentBag<DirectoryService>();
      try
      {
        Parallel.ForEach(entities, _ParallelOptions, entity =>
          {
            var profile = mapper.Map(entity);
            var directoryService = new Lazy<DirectoryService>(() => directoryServices.GetOrAdd(getDirectoryService));

            // The lookup passes the profile path without its leading slash, under the customer
            // from _AgentInformation.
            Func<DirectoryData.OrgUnit> createLookupCallback = () =>
              {
                var status = directoryService.Value.Orgunits.Get(_AgentInformation.Customer, new Repeatable<string>(new[] { profile.OrgUnitPathWithoutLeadingSlash() }))
                  .Execute();
                return status;
              };
            DirectoryData.OrgUnit lookUpOrgUnit;
            // This lookup uses Backoff with a predicate that accepts every result. A non-null
            // lookUpOrgUnit is treated as proof that the org unit already exists.
            Backoff(GoogleCommunicatorResources.OrgunitsGetExecuteCallName, createLookupCallback, null, x => true, out lookUpOrgUnit);
            if (lookUpOrgUnit != null)
            {
              // The return ends only this entity's lambda. The other entities in the loop carry
              // on.
              return;
            }

            Func<DirectoryData.OrgUnit> createOrgUnitCallback = () => directoryService.Value.Orgunits.Insert(profile, _AgentInformation.Customer).Execute();
            var orgExecuteCallback = GoogleCommunicatorResources.OrgunitsInsertExecuteCallName;
            DirectoryData.OrgUnit createdOrgUnit;
            // The retry action swaps in a Lazy over a newly added service. The insert lambda
            // captures directoryService, so a retry builds its request on the replacement.
            BackoffRetry(orgExecuteCallback, createOrgUnitCallback, () => directoryService = new Lazy<DirectoryService>(() => directoryServices.AddAndGet(getDirectoryService)), out createdOrgUnit);
            // Unlike the group methods, org unit creations are recorded against results.
            SaveAssumedCreate(results, entity, createdOrgUnit, "ETag: '{0}', Path: '{1}'.");
          });
      }
      finally
      {
        directoryServices.DisposeAll();
      }
    }

    /// <summary>
    /// Updates org units in parallel, addressing each one by its own mapped path. The ETag read
    /// from the matching stored entity goes with every attempt.
    /// </summary>
    public void OrgUnitUpdate(
      IConnectorEntity[] entities,
      IEntitySchema schema,
      IDictionary<MultiKeyValue<GroupedNameValueCollectionKey>, IEntity> matchingEntities,
      ISaveEntityResults<IConnectorEntity, GroupedNameValueCollectionKey> results)
    {
      var mapper = new OrgUnitEntityMapper(schema);
      Func<DirectoryService> getDirectoryService = () => GetDirectoryService(DirectoryService.Scope.AdminDirectoryOrgunit);
      var directoryServices = new ConcurrentBag<DirectoryService>();
      try
      {
        Parallel.ForEach(entities, _ParallelOptions, entity =>
          {
            var profile = mapper.Map(entity);
            var directoryService = new Lazy<DirectoryService>(() => directoryServices.GetOrAdd(getDirectoryService));

            Func<DirectoryData.OrgUnit> createOrgUnitCallback = () =>
              {
                // The ETag is set inside the callback, so every retried attempt sends it. A key
                // missing from matchingEntities throws here, inside the retried call.
                profile.ETag = (string)matchingEntities[entity.Key].FieldValue("Data-ETag");
                return directoryService.Value.Orgunits.Update(profile, _AgentInformation.Customer, new Repeatable<string>(new[]
                    {
                      profile.OrgUnitPathWithoutLeadingSlash()
                    })).Execute();
              };
            DirectoryData.OrgUnit updatedOrgUnit;
            // Uses the same service-replacing retry action as OrgUnitAdd.
            BackoffRetry(GoogleCommunicatorResources.OrgunitsUpdateExecuteCallName, createOrgUnitCallback, () => directoryService = new Lazy<DirectoryService>(() => directoryServices.AddAndGet(getDirectoryService)), out updatedOrgUnit);
            SaveAssumedUpdate(results, entity, updatedOrgUnit, "ETag: '{0}'.");
          });
      }
      finally
      {
        directoryServices.DisposeAll();
      }
    }

    /// <summary>
    /// Deletes org units in parallel. Unlike the group delete, a failure is caught per key and
    /// recorded with results.SetFailed, so one failing key does not stop the others.
    /// </summary>
    public void OrgUnitDelete(
      MultiKeyValue<GroupedNameValueCollectionKey>[] keys,
      ISaveKeyedResults<MultiKeyValue<GroupedNameValueCollectionKey>> results)
    {
      Func<DirectoryService> getDirectoryService = () => GetDirectoryService(DirectoryService.Scope.AdminDirectoryOrgunit);
      var directoryServices = new ConcurrentBag<DirectoryService>();
      try
      {
        Parallel.ForEach(keys, _ParallelOptions, key =>
          {
            Exception baseException = null;
            var directoryService = new Lazy<DirectoryService>(() => directoryServices.GetOrAdd(getDirectoryService));

            // The org unit path given to Delete is the key's Name value.
            var executeDeleteCallback1 = new DeleteCallback(key.ToString(), () => directoryService.Value.Orgunits.Delete(_AgentInformation.Customer, key.Name<string>()).Execute());
            try
            {
              // This overload is passed no retry action, so all attempts go through the same Lazy
              // service.
              BackoffRetry(GoogleCommunicatorResources.OrgunitsDeleteExecuteCallName, executeDeleteCallback1);
              SaveDeleted("Deleted org unit with Path: '{0}'.", key);
            }
            catch (Exception e)
            {
              baseException = e;
            }

            // The failure is recorded after the try block. A key whose delete threw therefore
            // never reaches SaveDeleted.
            if (baseException != null)
            {
              results.SetFailed(key, baseException);
            }
          });
      }
      finally
      {
        directoryServices.DisposeAll();
      }
    }

    /// <summary>
    /// This is an iterator, so nothing runs until the caller enumerates it. The using block
    /// disposes the service when enumeration completes or the enumerator is disposed early.
    /// </summary>
    public IEnumerable<IEnumerable<IConnectorEntity>> OrgUnitGetPages(IEntitySchema schema, string rootOrgUnitPath, OrgUnitSearchType searchType)
    {
      Func<DirectoryService> getDirectoryService = () => GetDirectoryService(DirectoryService.Scope.AdminDirectoryOrgunitReadonly);
      using (var directoryService = getDirectoryService())
      {
        // The root path is normalised by OrgUnitPathFixer before paging. Both the open service and
        // the factory are passed down, so the inner pager can obtain further services.
        var pages = InnerOrgUnitGetPages(directoryService, getDirectoryService, OrgUnitPathFixer.Transform(rootOrgUnitPath), searchType, new OrgUnitEntityAdapter(schema));
        foreach (var page in pages)
        {
          yield return page;
        }
      }
    }

    /// <summary>
    /// Renames or moves an org unit, and the entity with it, when its anchor changes. It works out
    /// the name and parent parts of the old and new anchors and sends only the parts that differ.
    /// No retry wraps these calls, so any failure propagates to the caller.
    /// </summary>
    public void OrgUnitModifyAnchor(IEntitySchema schema, IConnectorEntity entity, MultiKeyValue<GroupedNameValueCollectionKey> oldKey, MultiKeyValue<GroupedNameValueCollectionKey> newKey)
    {
      if (entity == null) throw new ArgumentNullException("entity");
      if (oldKey == null) throw new ArgumentNullException("oldKey");
      if (newKey == null) throw new ArgumentNullException("newKey");

      // Only the first key value is used for the old and for the new anchor.
      var oldValueKey = oldKey.KeyValues[0].ToString();
      var newValueKey = newKey.KeyValues[0].ToString();

      var oldName = OrgUnitNameAdapter.Transform(oldValueKey);
      var newName = OrgUnitNameAdapter.Transform(newValueKey);
      var oldPath = OrgUnitParentAdapter.Transform(oldValueKey);
      var newPath = OrgUnitParentAdapter.Transform(newValueKey);

      // The unit is fetched by its old path. The fetched object is edited and sent back, so fields
      // this method does not touch keep their stored values.
      using (var directoryService = GetDirectoryService(DirectoryService.Scope.AdminDirectoryOrgunit))
      {
        var orgUnit = directoryService.Orgunits.Get(_AgentInformation.Customer, new Repeatable<string>(new[] { OrgUnitPathFixer.Transform(oldValueKey) })).Execute();

        // InvariantCulture comparison is case-sensitive, so a change of case alone still counts as
        // a rename.
        if (!string.Equals(oldName, newName, StringComparison.InvariantCulture))
        {
          orgUnit.Name = newName;
          // The entity is updated together with the org unit, so later steps see the new name.
          entity.SetValue<StringValue>(schema, GoogleOrgUnitFields.NameField, true, () => (StringValue)newName);
        }

        // The parent is changed only when the parent part differs. If only the name differs,
        // ParentOrgUnitPath stays as fetched.
        if (!string.Equals(oldPath, newPath, StringComparison.InvariantCulture))
        {
          orgUnit.ParentOrgUnitPath = newPath;
          entity.SetValue<StringValue>(schema, GoogleOrgUnitFields.ParentOrgUnitPathField, true, () => (StringValue)newPath);
        }

        // The changed org unit is sent back under its old path, which renames or moves it.
        directoryService.Orgunits.Update(orgUnit, _AgentInformation.Customer, new Repeatable<string>(new[] { OrgUnitPathFixer.Transform(oldValueKey) })).Execute();
      }
    }

    #endregion

    #region User Operations

    /// <summary>
    /// Sets one user's password through a patch that carries only the hashed password and its hash
    /// function. Other user fields are not sent.
    /// </summary>
    public void SetUserPassword(MultiKeyValue<GroupedNameValueCollectionKey> key, string password)
    {
      var keyValue = key.KeyValues[0].ToString();
      // The password passes through Sha1HashAdapter first, and HashFunction labels that hash.
      var profile = new DirectoryData.User { Password = Sha1HashAdapter.Transform(password), HashFunction = "SHA-1" };
      using (var service = GetDirectoryService(DirectoryService.Scope.AdminDirectoryUser))
      {
        var request = service.Users.Patch(profile, keyValue);
        // The method group binds to this one request, and the retry action does nothing, so every
        // attempt re-executes the same request object.
        Func<DirectoryData.User> executeCallback = request.Execute;
        var execute = GoogleCommunicatorResources.UsersPatchExecuteCallName;
        DirectoryData.User result;
        BackoffRetry(execute, executeCallback, () => { }, out result);
      }
    }

    /// <summary>
    /// Changes a user's primary email from the old anchor to the new one. It fetches the user under
    /// the old key and updates it under the same old key.
    /// </summary>
    public void UserModifyAnchor(IEntitySchema schema, IConnectorEntity entity, MultiKeyValue<GroupedNameValueCollectionKey> oldKey, MultiKeyValue<GroupedNameValueCollectionKey> newKey)
    {
      if (entity == null) throw new ArgumentNullException("entity");
      if (oldKey == null) throw new ArgumentNullException("oldKey");
      if (newKey == null) throw new ArgumentNullException("newKey");

      var oldValueKey = oldKey.KeyValues[0].ToString();
      var newValueKey = newKey.KeyValues[0].ToString();

      var directoryService = GetDirectoryService(DirectoryService.Scope.AdminDirectoryUser);
      // The user is fetched outside any retry, so a failure here propagates to the caller.
      var user = UserGet(directoryService, oldValueKey);
      user.PrimaryEmail = newValueKey; // Set the new email

      // A new Update request is built on each attempt from the current directoryService. Fields
      // limits the response to five properties.
      var updateCallback = new UpdateCallback<DirectoryData.User>(oldValueKey, () => { var request = directoryService.Users.Update(user, oldValueKey); request.Fields = "creationTime,deletionTime,id,lastLoginTime,primaryEmail"; return request; });

      DirectoryData.User result;
      // The retry action replaces directoryService with a new service, and the captured variable
      // makes the next attempt use it.
      BackoffRetry(GoogleCommunicatorResources.UsersUpdateExecuteCallName, updateCallback, () => directoryService = GetDirectoryService(DirectoryService.Scope.AdminDirectoryUser), out result);
    }

    #endregion

    #region UserSettings Operations

    /// <summary>
    /// Fetches mail settings for each username concurrently. Which kinds of settings are read
    /// depends on which fields the schema contains.
    /// </summary>
    public async Task<IEnumerable<UserSettings>> UserSettingsGet(IEntitySchema schema, IEnumerable<string> usernames)
    {
#pragma warning disable 4014
      // The method is async, so a null usernames argument surfaces as a faulted task when awaited
      // rather than at the call itself.
      if (usernames == null) throw new ArgumentNullException("usernames");
#pragma warning restore 4014

      // A setting group is fetched when the schema has its single field or any field from its
      // group list. Absent fields mean that group is not requested for any user.
      var getLabels = schema.ContainsKey(GoogleUserSettingsFields.LabelsField);
      var getSendAs = schema.ContainsKey(GoogleUserSettingsFields.SendAsField);
      var getForwarding = GoogleUserSettingsFields.ForwardingFields.Any(schema.ContainsKey);
      var getPop = GoogleUserSettingsFields.PopFields.Any(schema.ContainsKey);
      var getImap = schema.ContainsKey(GoogleUserSettingsFields.ImapEnabledField);
      var getVacation = GoogleUserSettingsFields.VacationFields.Any(schema.ContainsKey);
      var getSignature = schema.ContainsKey(GoogleUserSettingsFields.SignatureField);
      var getDelegation = schema.ContainsKey(GoogleUserSettingsFields.DelegatesField);

      // The service is passed on as a factory rather than as one shared instance.
      Func<Task<GoogleMailSettingsService>> getClient = async () => await GetUsersSettingsService();

      // Settings fetched in parallel
      var cachedResults = await Task.WhenAll(usernames.Select(async username => await InnerUserSettingsGet(getLabels, getClient, username, getSendAs, getForwarding, getPop, getImap, getVacation, getSignature, getDelegation)));

      return cachedResults;
    }

    /// <summary>
    /// Applies settings changes one user at a time over a single client. The first call that throws
    /// abandons the rest of that user's changes and records the user as failed. Changes already
    /// applied for that user stay in place, and the next user still runs.
    /// </summary>
    public async Task UserSettingsUpdate(Tuple<IConnectorEntity, UserSettingsChange>[] users, ISaveEntityResults<IConnectorEntity, GroupedNameValueCollectionKey> results)
    {
      var client = await GetUsersSettingsService();
      foreach (var userPair in users)
      {
        var user = userPair.Item2;
        try
        {
          var username = user.Username;

          // Remove Labels
          foreach (var label in user.RemoveLabels)
          {
            // Removals run before additions, so removing and adding the same label leaves it
            // present. The delegate steps below follow the same order.
            client.DeleteLabel(username, label);
          }

          // Add Labels
          foreach (var label in user.Labels)
          {
            client.CreateLabel(username, label);
          }

          // SendAs
          foreach (var sendAs in user.SendAs)
          {
            // XmlConvert.ToString turns booleans into the lowercase strings "true" and "false"
            // that the settings calls take.
            client.CreateSendAs(username, sendAs.Name, sendAs.Address, sendAs.ReplyTo, XmlConvert.ToString(sendAs.Default));
          }

          // WebClip
          if (user.UpdateWebClipEnabled)
          {
            client.UpdateWebclip(username, XmlConvert.ToString(user.WebClipEnabled));
          }

          // Forwarding
          if (user.UpdateForwarding)
          {
            // The enabled flag and the forwarding target and action are all sent whenever
            // UpdateForwarding is set.
            client.UpdateForwarding(username, XmlConvert.ToString(user.ForwardingEnabled), user.ForwardTo, user.ForwardAction);
          }

          // Pop
          if (user.UpdatePop)
          {
            client.UpdatePop(username, XmlConvert.ToString(user.PopEnabled), user.PopEnableFor, user.PopAction);
          }

          // Imap
          if (user.UpdateImap)
          {
            client.UpdateImap(username, XmlConvert.ToString(user.ImapEnabled));
          }

          // Vacation
          if (user.UpdateVacation)
          {
            // Start and end dates are formatted as a four-digit year, month and day joined by
            // hyphens, using the current culture's calendar. They are sent only when vacation is
            // enabled and the date has a value; otherwise null is passed.
            client.UpdateVacation(username, XmlConvert.ToString(user.VacationEnabled), user.VacationSubject, user.VacationMessage, XmlConvert.ToString(user.VacationContactsOnly), XmlConvert.ToString(user.VacationDomainOnly),
              user.VacationEnabled && user.VacationStartDate.HasValue ? user.VacationStartDate.Value.ToString("yyyy-MM-dd") : null,
              user.VacationEnabled && user.VacationEndDate.HasValue ? user.VacationEndDate.Value.ToString("yyyy-MM-dd") : null);
          }
          
          // Signature
          if (user.UpdateSignature)
          {
            client.UpdateSignature(username, user.Signature);
          }

          // Language
          if (user.UpdateLanguage)
          {
            client.UpdateLanguage(username, user.Language);
          }

          // Remove Delegates
          foreach (var removeDelegate in user.RemoveDelegates)
          {
            // Delegate removals run before additions, for the same reason as the label steps.
            client.DeleteDelegate(username, removeDelegate);
          }

          // Add Delegates
          foreach (var addDelegate in user.Delegates)
          {
            client.CreateDelegate(username, addDelegate);
          }

          // General Settings
          if (user.UpdateGeneralSettings)
          {
            // PageSize is passed as is, while the four display flags are converted to "true" or
            // "false" strings.
            client.UpdateGeneralSettings(username, user.PageSize, XmlConvert.ToString(user.Shortcuts), XmlConvert.ToString(user.Arrows), XmlConvert.ToString(user.Snippets), XmlConvert.ToString(user.Unicode));
          }
        }
        catch (Exception e)
        {
          // The failure is recorded against the entity paired with this change, and the loop
          // continues with the next user.
          results.SetFailed(userPair.Item1, e);
        }
      }
    }

    #endregion
  }
}

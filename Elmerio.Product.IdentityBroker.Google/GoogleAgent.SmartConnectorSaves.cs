/*
 * Pushes identity broker changes into Google Workspace for calendar resources, groups and
 * organizational units, with separate private methods for each entity kind and operation. Each
 * method reads its settings once, builds shared mappers and factory delegates, and then handles
 * the entities of its results concurrently with Parallel.ForEach. Google clients and adapter
 * repositories are drawn from ConcurrentBag pools for each iteration and put back in finally
 * blocks, so later iterations can reuse them. Calls go through retry helpers that get a lambda for
 * rebuilding the client, and an exception for one entity is recorded with results.SetFailed rather
 * than stopping the batch.
 */
#region

using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.XPath;
using Google.Apis.Admin.Directory.directory_v1;
using Google.Apis.Admin.Directory.directory_v1.Data;
using Google.Apis.Auth.OAuth2;
using Google.Apis.Calendar.v3;
using Google.Apis.Calendar.v3.Data;
using Google.Apis.Groupssettings.v1.Data;
using Google.GData.Client;
using Google.GData.Extensions;
using ZenmeDor;
using ZenmeDor.Collections;
using ZenmeDor.IO;
using ZenmeDor.Security;
using Elmerio.IdentityBroker.Connector.Google.Shared;
using Elmerio.IdentityBroker.Elements;
using Elmerio.IdentityBroker.Settings;
using Directory = Google.Apis.Admin.Directory.directory_v1;
using Gdata = Google.GData.Extensions;
using Settings = Google.Apis.Groupssettings.v1.Data;

#endregion

namespace Elmerio.Product.IdentityBroker
{
    public partial class GoogleAgent : IGoogleAgent
    {
        /// <summary>
        /// Creates a calendar resource for each entity, reads it back to get its resource email,
        /// and then applies calendar ACLs with the configured method. It keeps four pools: calendar
        /// clients for the ACL work, directory clients for the resource calls, and user and group
        /// adapter repositories, which in this code only the DN ACL method receives.
        /// </summary>
        private void SaveCalendarItems(ISaveEntityResults<IConnectorEntity, GroupedNameValueCollectionKey> results)
        {
            var calendarServices = new ConcurrentBag<CalendarService>();
            // The factory unwraps Value, so the pool holds CalendarService instances directly. The
            // same delegate is handed to the ACL routines so they can build a replacement client
            // themselves.
            Func<CalendarService> getCalendarService = () => GetCalendarService(EventScopes).Value;

            var calendarResourceServices = new ConcurrentBag<DirectoryService>();
            // Calendar resources are managed through the Admin Directory API, so these resource
            // calls use DirectoryService clients built with CurrentEnvironmentScopes rather than
            // calendar clients.
            Func<DirectoryService> getCalendarResourceService = () => GetDirectoryService(CurrentEnvironmentScopes);

            var userAdapterRepositories = new ConcurrentBag<IAdapterEntityPartitionUpdatableContext>();
            IAdapterEntityPartitionUpdatableContextFactory adapterEntityPartitionContextFactory = new AdapterEntityPartitionUpdatableContextFactory();
            // When the setting yields no Guid, the user adapter falls back to
            // UserAdapterDefaults.Identifier. The group adapter below follows the same rule with
            // GroupAdapterDefaults.
            Guid? userAdapterId = this._Settings.Setting(GoogleAgentSmartConnectorSettingNames.UserAdapterIdSetting).AsNullableGuid();
            if (userAdapterId == null)
                userAdapterId = UserAdapterDefaults.Identifier;

            var groupAdapterRepositories = new ConcurrentBag<IAdapterEntityPartitionUpdatableContext>();
            Guid? groupAdapterId = this._Settings.Setting(GoogleAgentSmartConnectorSettingNames.GroupAdapterIdSetting).AsNullableGuid();
            if (groupAdapterId == null)
                groupAdapterId = GroupAdapterDefaults.Identifier;

            // All parallel iterations share this one mapper. It turns each connector entity into
            // the Directory CalendarResource that is sent in the insert.
            var mapper = new CalendarEntityMapper(this._AgentInformation.VendorBaseAdapterId);
            // Selects the ACL routine that runs after each resource is created. XmlAcls is used
            // when the setting gives no enum value.
            var manageAclMethod = this._Settings.Setting(GoogleAgentSmartConnectorSettingNames.ManageAclMethodSetting).AsEnumOrDefault(ManageAclMethod.XmlAcls);

            // These two field names are passed only to the DN method. When no value is configured
            // they default to the AdapterDataValues primary-email and email identifiers.
            var primaryEmailUserAdapterField = this._Settings.Setting(GoogleAgentSmartConnectorSettingNames.PrimaryEmailUserAdapterFieldSetting, AdapterDataValues.PrimaryEmailIdentifier);
            var emailGroupAdapterField = this._Settings.Setting(GoogleAgentSmartConnectorSettingNames.EmailGroupAdapterFieldSetting, AdapterDataValues.EmailIdentifier);

            // Each iteration takes its own clients and repositories from the pools. The finally
            // block gives them back even when the entity fails, so a failed entity does not drain
            // the pools.
            Parallel.ForEach(results, calendarEntity =>
                {
                    var calendarService = calendarServices.TryTakeOrCreate(getCalendarService);
                    var calendarResourceService = calendarResourceServices.TryTakeOrCreate(getCalendarResourceService);
                    // Both repositories are taken for every entity, whatever the ACL method. The
                    // pool step runs before the switch that decides whether they are used.
                    var userAdapterRepository = userAdapterRepositories.TryTakeOrCreate(() => GetAdapterRepository(adapterEntityPartitionContextFactory, userAdapterId));
                    var groupAdapterRepository = groupAdapterRepositories.TryTakeOrCreate(() => GetAdapterRepository(adapterEntityPartitionContextFactory, groupAdapterId));
                    try
                    {
                        var mappedResourceEntity = mapper.MapEntity(calendarEntity);
                        // Customer names the Workspace customer that the resource is created
                        // under. The request is bound to the client held at this moment.
                        var insertRequest = calendarResourceService.Resources.Calendars.Insert(mappedResourceEntity, this._AgentInformation.Customer);
                        // The insert response is discarded. The reset lambda assigns the captured
                        // local variable, so a rebuilt client is the one used for the Get below
                        // and the one returned to the pool.
                        this.BackoffRetryNoResult(GoogleCommunicatorResources.CalendarResourcesInsertCallName, true, () => insertRequest.Execute(), () => calendarResourceService = getCalendarResourceService(), 6);
                        // The resource id is read from the mapped object that was sent, not from a
                        // response. It therefore has to be set by the mapper before the insert for
                        // the read-back to find the resource.
                        var resourceId = mappedResourceEntity.ResourceId;
                        var getRequest = calendarResourceService.Resources.Calendars.Get(this._AgentInformation.Customer, resourceId);
                        // A failure during read-back is tracked in this flag instead of being
                        // rethrown. The catch swallows it and the ACL step is skipped, but the
                        // entity is not marked failed even though the resource was already
                        // inserted.
                        bool failed = false;
                        CalendarResource result = null;
                        this.ThrowIfPrimaryCall(false, () =>
                            {
                                try
                                {
                                    // The read-back exists to obtain ResourceEmail, which is taken
                                    // from the stored resource rather than from the mapped object.
                                    this.BackoffRetry(GoogleCommunicatorResources.CalendarResourcesRetrieveCalendarResourceCallName, true, () => getRequest.Execute(), () => calendarResourceService = getCalendarResourceService(), out result, 6);
                                }
                                catch
                                {
                                    failed = true;
                                }
                            });
                        if (!failed)
                        {
                            var resourceEmail = result.ResourceEmail;
                            //perform acl management.
                            IEntity emptyEntity = new Entity();
                            // An enum value without a case leaves the ACLs untouched and raises no
                            // error. emptyEntity goes with the new entity in the same way that
                            // SaveGroups passes a new Entity to SaveGroupAliases, where
                            // UpdateGroups passes the stored matching entity.
                            switch (manageAclMethod)
                            {
                                case ManageAclMethod.XmlAcls:
                                    this.UpdateGroupAclXmlMethod(calendarEntity, emptyEntity, calendarService, getCalendarService, resourceEmail, false);
                                    break;
                                case ManageAclMethod.DN:
                                    // Only this method receives the user and group adapter
                                    // repositories and the two email field names. The other two
                                    // ACL methods work from the entity, the calendar client and
                                    // the resource email alone.
                                    this.UpdateGroupAclDNMethod(calendarEntity, emptyEntity, calendarService, getCalendarService, resourceEmail, userAdapterRepository, groupAdapterRepository, false, primaryEmailUserAdapterField, emailGroupAdapterField);
                                    break;
                                case ManageAclMethod.Email:
                                    this.UpdateGroupAclEmailMethod(calendarEntity, emptyEntity, calendarService, getCalendarService, resourceEmail, false);
                                    break;
                            }
                        }
                    }
                    catch (Exception exception)
                    {
                        // Any exception from mapping, insert or ACL work marks only this calendar
                        // entity failed, while the other iterations keep running.
                        results.SetFailed(calendarEntity, exception);
                    }
                    finally
                    {
                        // Every object is returned, including a client swapped in by a retry
                        // reset, so the pools stay filled for the iterations that follow.
                        calendarServices.Add(calendarService);
                        calendarResourceServices.Add(calendarResourceService);
                        userAdapterRepositories.Add(userAdapterRepository);
                        groupAdapterRepositories.Add(groupAdapterRepository);
                    }
                }
            );
        }

        /// <summary>
        /// Creates Google groups from entities and stores the new Google id on each entity. It then
        /// optionally applies group settings, aliases and members, each guarded by its own setting,
        /// and all three settings default to false.
        /// </summary>
        private void SaveGroups(ISaveEntityResults<IConnectorEntity, GroupedNameValueCollectionKey> results)
        {
            // When SenderEmail is set, the directory clients are built with the Gmail scopes added
            // to the group scopes. Otherwise only GroupScopes is requested.
            var groupScopes = SenderEmail != null ? GmailScopes.Concat(GroupScopes).ToList() : GroupScopes;
            var directoryServices = new ConcurrentBag<DirectoryService>();
            Func<DirectoryService> getDirectoryService = () => this.GetDirectoryService(groupScopes);

            var groupsSettingsServices = new ConcurrentBag<Google.Apis.Groupssettings.v1.GroupssettingsService>();
            Func<Google.Apis.Groupssettings.v1.GroupssettingsService> getGroupsSettingsService = () => this.GetGroupsSettingsService();

            var mapper = new GroupEntityMapper(this._AgentInformation.VendorBaseAdapterId, this._UserDirectoryEntitySchemaEngine);
            // With all three manage flags left at false, a group is only inserted and gets its id
            // recorded.
            var manageGroupSettings = this._Settings.Setting(GoogleAgentSmartConnectorSettingNames.ManageGroupSettingsSetting).AsBool(false);
            var settingsMapper = new GroupSettingsEntityMapper(this._AgentInformation.VendorBaseAdapterId);

            var manageAliases = this._Settings.Setting(GoogleAgentSmartConnectorSettingNames.ManageAliasesSetting).AsBool(false);
            var manageGroupMembers = this._Settings.Setting(GoogleAgentSmartConnectorSettingNames.ManageGroupMembersSetting).AsBool(false);
            // Delta is used when the setting gives no member save method.
            var membersSaveMethod = this._Settings.Setting(GoogleAgentSmartConnectorSettingNames.GroupMembersSaveMethodSetting).AsEnumOrDefault(GroupMembersSaveMethod.Delta);

            IAdapterEntityPartitionUpdatableContextFactory adapterPartitionContextFactory = new AdapterEntityPartitionUpdatableContextFactory();
            Guid? userAdapterId = this._Settings.Setting(GoogleAgentSmartConnectorSettingNames.UserAdapterIdSetting).AsNullableGuid();
            if (userAdapterId == null)
                userAdapterId = UserAdapterDefaults.Identifier;

            Guid? groupAdapterId = this._Settings.Setting(GoogleAgentSmartConnectorSettingNames.GroupAdapterIdSetting).AsNullableGuid();
            if (groupAdapterId == null)
                groupAdapterId = GroupAdapterDefaults.Identifier;

            var emailGroupAdapterField = this._Settings.Setting(GoogleAgentSmartConnectorSettingNames.EmailGroupAdapterFieldSetting, AdapterDataValues.EmailIdentifier);
            var primaryEmailUserAdapterField = this._Settings.Setting(GoogleAgentSmartConnectorSettingNames.PrimaryEmailUserAdapterFieldSetting, AdapterDataValues.PrimaryEmailIdentifier);

            // Each entity goes through these steps in order: insert, settings, aliases, then
            // members. An exception stops the later steps, but the earlier ones stay in effect in
            // Google, because nothing here undoes them.
            Parallel.ForEach(results, entity =>
                {
                    var directoryService = directoryServices.TryTakeOrCreate(getDirectoryService);
                    var groupsSettingsService = groupsSettingsServices.TryTakeOrCreate(getGroupsSettingsService);
                    try
                    {
                        // Item1 of the mapping result is the Directory Group body used for the
                        // insert.
                        var mappingResults = mapper.MapEntity(entity);
                        var insertRequest = directoryService.Groups.Insert(mappingResults.Item1);
                        // Partial-response selection asks Google to return only id and email, the
                        // two values read afterwards.
                        insertRequest.Fields = "id,email";
                        Directory.Data.Group group;
                        this.BackoffRetry(GoogleCommunicatorResources.GroupsInsertExecuteCallName, true, insertRequest.Execute, () => directoryService = getDirectoryService(), out group, 6);
                        var email = group.Email;
                        var id = group.Id;
                        // The id is written onto the entity, so it travels with the results, and
                        // it is also passed directly to every member call below.
                        entity.SetValue(GoogleSharedFields.IdField, id);
                        if (manageGroupSettings)
                        {
                            var settingsMappingResults = settingsMapper.MapEntity(entity);
                            // The Groups Settings API addresses a group by its email, so the email
                            // from the insert response is the key. The request is an Update with
                            // the full mapped settings body, not a Patch.
                            var updateRequest = groupsSettingsService.Groups.Update(settingsMappingResults.Item1, email);
                            // The request passes through FixGroupsSettingRequest before it is
                            // sent, and the patch in UpdateGroups goes through the same step.
                            GoogleAgent.FixGroupsSettingRequest(updateRequest);
                            Settings.Groups updateResult;
                            this.BackoffRetry(GoogleCommunicatorResources.GroupsSettingsUpdateExecuteCallName, false, updateRequest.Execute, () => groupsSettingsService = getGroupsSettingsService(), out updateResult, 6);
                        }
                        // A fresh Entity is passed where UpdateGroups passes the stored matching
                        // entity. The final flag is false here and true there.
                        if (manageAliases)
                            this.SaveGroupAliases(new Entity(), entity, directoryService, getDirectoryService, email, false);
                        if (manageGroupMembers)
                        {
                            // Members are saved one role at a time in the order MANAGER, OWNER,
                            // MEMBER, each read from its own field and keyed by the new group id.
                            // The external-member fields then follow in the same role order, and
                            // no matching entity is passed, unlike in UpdateGroups.
                            this.SaveGroupMembers(directoryService, getDirectoryService, entity, membersSaveMethod, GoogleGroupMembersFields.ManagerMembersField, "MANAGER", id, adapterPartitionContextFactory, userAdapterId, groupAdapterId, false, emailGroupAdapterField, primaryEmailUserAdapterField);
                            this.SaveGroupMembers(directoryService, getDirectoryService, entity, membersSaveMethod, GoogleGroupMembersFields.OwnerMembersField, "OWNER", id, adapterPartitionContextFactory, userAdapterId, groupAdapterId, false, emailGroupAdapterField, primaryEmailUserAdapterField);
                            this.SaveGroupMembers(directoryService, getDirectoryService, entity, membersSaveMethod, GoogleGroupMembersFields.MemberMembersField, "MEMBER", id, adapterPartitionContextFactory, userAdapterId, groupAdapterId, false, emailGroupAdapterField, primaryEmailUserAdapterField);
                            this.SaveExternalGroupMembers(directoryService, getDirectoryService, entity, GoogleGroupMembersFields.ExternalManagerMembersField, "MANAGER", id, false);
                            this.SaveExternalGroupMembers(directoryService, getDirectoryService, entity, GoogleGroupMembersFields.ExternalOwnerMembersField, "OWNER", id, false);
                            this.SaveExternalGroupMembers(directoryService, getDirectoryService, entity, GoogleGroupMembersFields.ExternalMemberMembersField, "MEMBER", id, false);
                        }
                    }
                    catch (Exception exception)
                    {
                        // The failure covers the insert and every follow-up step, so a group
                        // inserted before a settings or member error still exists in Google.
                        results.SetFailed(entity, exception);
                    }
                    finally
                    {
                        // Both clients go back to their pools, including any that a retry reset
                        // replaced.
                        directoryServices.Add(directoryService);
                        groupsSettingsServices.Add(groupsSettingsService);
                    }
                }
            );
        }

        /// <summary>
        /// Applies changes to existing groups by pairing each incoming entity with its stored match
        /// from results.MatchingEntities. The group and its settings are patched only when their
        /// mappers report a change, while aliases and members are processed whenever their flags
        /// are set.
        /// </summary>
        private void UpdateGroups(ISaveEntityResults<IConnectorEntity, GroupedNameValueCollectionKey> results)
        {
            var groupScopes = SenderEmail != null ? GmailScopes.Concat(GroupScopes).ToList() : GroupScopes;
            var directoryServices = new ConcurrentBag<DirectoryService>();
            Func<DirectoryService> getDirectoryService = () => this.GetDirectoryService(groupScopes);

            var groupsSettingsServices = new ConcurrentBag<Google.Apis.Groupssettings.v1.GroupssettingsService>();
            Func<Google.Apis.Groupssettings.v1.GroupssettingsService> getGroupsSettingsService = () => this.GetGroupsSettingsService();

            var schema = _UserDirectoryEntitySchemaEngine;
            // Stored entities are indexed by schema key so that each incoming entity can find its
            // previous state. ToDictionary throws on a duplicate key, which aborts the whole
            // method before any entity is processed.
            var matchingEntities = (from matchingEntity in results.MatchingEntities
                                    let key = matchingEntity.GetMultiKeyValue(schema.SchemaKey)
                                    select new
                                               {
                                                   key,
                                                   matchingEntity
                                               }).ToDictionary(mke => mke.key, mke => mke.matchingEntity);

            var mapper = new GroupEntityMapper(this._AgentInformation.VendorBaseAdapterId, this._UserDirectoryEntitySchemaEngine);
            var manageGroupSettings = this._Settings.Setting(GoogleAgentSmartConnectorSettingNames.ManageGroupSettingsSetting).AsBool(false);
            var settingsMapper = new GroupSettingsEntityMapper(this._AgentInformation.VendorBaseAdapterId);

            var manageAliases = this._Settings.Setting(GoogleAgentSmartConnectorSettingNames.ManageAliasesSetting).AsBool(false);
            var manageGroupMembers = this._Settings.Setting(GoogleAgentSmartConnectorSettingNames.ManageGroupMembersSetting).AsBool(false);
            var membersSaveMethod = this._Settings.Setting(GoogleAgentSmartConnectorSettingNames.GroupMembersSaveMethodSetting).AsEnumOrDefault(GroupMembersSaveMethod.Delta);

            IAdapterEntityPartitionUpdatableContextFactory adapterPartitionContextFactory = new AdapterEntityPartitionUpdatableContextFactory();
            Guid? userAdapterId = this._Settings.Setting(GoogleAgentSmartConnectorSettingNames.UserAdapterIdSetting).AsNullableGuid();
            if (userAdapterId == null)
                userAdapterId = UserAdapterDefaults.Identifier;

            Guid? groupAdapterId = this._Settings.Setting(GoogleAgentSmartConnectorSettingNames.GroupAdapterIdSetting).AsNullableGuid();
            if (groupAdapterId == null)
                groupAdapterId = GroupAdapterDefaults.Identifier;

            var emailAdapterField = this._Settings.Setting(GoogleAgentSmartConnectorSettingNames.EmailGroupAdapterFieldSetting, AdapterDataValues.EmailIdentifier);
            var primaryEmailAdapterField = this._Settings.Setting(GoogleAgentSmartConnectorSettingNames.PrimaryEmailUserAdapterFieldSetting, AdapterDataValues.PrimaryEmailIdentifier);

            Parallel.ForEach(results, entity =>
                {
                    var directoryService = directoryServices.TryTakeOrCreate(getDirectoryService);
                    var groupsSettingsService = groupsSettingsServices.TryTakeOrCreate(getGroupsSettingsService);
                    try
                    {
                        var matchingEntityKey = entity.GetMultiKeyValue(schema.SchemaKey);
                        IEntity matchingEntity;
                        // An entity whose key has no stored match fails on its own, with the
                        // not-found message formatted around its key.
                        if (!matchingEntities.TryGetValue(matchingEntityKey, out matchingEntity)) throw new Exception(string.Format(GoogleCommunicatorResources.UpdateMatchingEntityNotFoundTemplate, matchingEntityKey));
                        var oldEntityKey = matchingEntity.GetMultiKeyValue(schema.SchemaKey);
                        // PatchEntity compares the stored entity with the incoming one. Item1 is
                        // the patch body, and Item2 decides whether a patch request is sent at
                        // all.
                        var mappingResults = mapper.PatchEntity(matchingEntity, entity);
                        Directory.Data.Group group = null;
                        if (mappingResults.Item2)
                        {
                            // The group is addressed by the first value of the stored entity's
                            // key, converted with ToString.
                            var patchRequest = directoryService.Groups.Patch(mappingResults.Item1, oldEntityKey.KeyValues[0].ToString());
                            patchRequest.Fields = "id,email";
                            this.BackoffRetry(GoogleCommunicatorResources.GroupsPatchExecuteCallName, true, patchRequest.Execute, () => directoryService = getDirectoryService(), out group, 6);
                        }
                        string id, email;
                        // When no patch was sent, group stays null and id and email come from the
                        // incoming entity instead. For example, with Item2 false and no id field
                        // on the entity, id is null for every member call below.
                        if (group != null)
                        {
                            id = group.Id;
                            email = group.Email;
                        }
                        else
                        {
                            id = (String)entity.GetValueOrDefault(GoogleSharedFields.IdField);
                            email = (String)entity.GetValueOrDefault(GoogleGroupFields.EmailField);
                        }

                        // As in SaveGroups, settings are handled only when the setting is on.
                        // Here, though, they go out as a Patch of the differences rather than an
                        // Update.
                        if (manageGroupSettings)
                        {
                            var settingsMappingResults = settingsMapper.PatchEntity(matchingEntity, entity);
                            // Settings are sent only when their own mapper reports a difference,
                            // using the email resolved above as the group key.
                            if (settingsMappingResults.Item2)
                            {
                                var settingsPatchRequest = groupsSettingsService.Groups.Patch(settingsMappingResults.Item1, email);
                                GoogleAgent.FixGroupsSettingRequest(settingsPatchRequest);
                                Settings.Groups updateResult;
                                this.BackoffRetry(GoogleCommunicatorResources.GroupsSettingsPatchExecuteCallName, true, settingsPatchRequest.Execute, () => groupsSettingsService = getGroupsSettingsService(), out updateResult, 6);
                            }
                        }
                        // Unlike SaveGroups, the stored entity is passed as the previous state and
                        // the final flag is true.
                        if (manageAliases)
                            this.SaveGroupAliases(matchingEntity, entity, directoryService, getDirectoryService, email, true);
                        if (manageGroupMembers)
                        {
                            // Each member call receives matchingEntity as an extra last argument,
                            // which SaveGroups does not pass. The role order and field pairing are
                            // the same as on create.
                            this.SaveGroupMembers(directoryService, getDirectoryService, entity, membersSaveMethod, GoogleGroupMembersFields.ManagerMembersField, "MANAGER", id, adapterPartitionContextFactory, userAdapterId, groupAdapterId, false, emailAdapterField, primaryEmailAdapterField, matchingEntity);
                            this.SaveGroupMembers(directoryService, getDirectoryService, entity, membersSaveMethod, GoogleGroupMembersFields.OwnerMembersField, "OWNER", id, adapterPartitionContextFactory, userAdapterId, groupAdapterId, false, emailAdapterField, primaryEmailAdapterField, matchingEntity);
                            this.SaveGroupMembers(directoryService, getDirectoryService, entity, membersSaveMethod, GoogleGroupMembersFields.MemberMembersField, "MEMBER", id, adapterPartitionContextFactory, userAdapterId, groupAdapterId, false, emailAdapterField, primaryEmailAdapterField, matchingEntity);
                            this.SaveExternalGroupMembers(directoryService, getDirectoryService, entity, GoogleGroupMembersFields.ExternalManagerMembersField, "MANAGER", id, false, matchingEntity);
                            this.SaveExternalGroupMembers(directoryService, getDirectoryService, entity, GoogleGroupMembersFields.ExternalOwnerMembersField, "OWNER", id, false, matchingEntity);
                            this.SaveExternalGroupMembers(directoryService, getDirectoryService, entity, GoogleGroupMembersFields.ExternalMemberMembersField, "MEMBER", id, false, matchingEntity);
                        }
                    }
                    catch (Exception exception)
                    {
                        // Failure is recorded per entity. A group patch already applied before a
                        // settings, alias or member error stays applied.
                        results.SetFailed(entity, exception);
                    }
                    finally
                    {
                        directoryServices.Add(directoryService);
                        groupsSettingsServices.Add(groupsSettingsService);
                    }
                }
            );
        }

        /// <summary>
        /// Deletes groups by key. The first key value is sent as the group key, and the string
        /// response is ignored.
        /// </summary>
        private void DeleteGroups(ISaveKeyedResults<MultiKeyValue<GroupedNameValueCollectionKey>> results)
        {
            var directoryServices = new ConcurrentBag<DirectoryService>();
            Func<DirectoryService> getDirectoryService = () => this.GetDirectoryService(GroupScopes);

            Parallel.ForEach(results, loopKey =>
                {
                    var directoryService = directoryServices.TryTakeOrCreate(getDirectoryService);
                    var key = loopKey;
                    try
                    {
                        // Only the first key value is used; any further values in a composite key
                        // play no part in the request.
                        var keyValue = key.KeyValues[0];
                        var deleteRequest = directoryService.Groups.Delete(keyValue.ToString());
                        string returnValue;
                        this.BackoffRetry(GoogleCommunicatorResources.GroupsDeleteExecuteCallName, true, deleteRequest.Execute, () => directoryService = getDirectoryService(), out returnValue, 6);
                    }
                    catch (Exception exception)
                    {
                        // There is no entity on this path, so the failure is recorded against the
                        // key itself.
                        results.SetFailed(key, exception);
                    }
                    finally
                    {
                        directoryServices.Add(directoryService);
                    }
                }
            );
        }

        /// <summary>
        /// Inserts organizational units under the Workspace customer and writes the path returned
        /// by Google back onto each entity.
        /// </summary>
        private void SaveOrgUnits(ISaveEntityResults<IConnectorEntity, GroupedNameValueCollectionKey> results)
        {
            var directoryServices = new ConcurrentBag<DirectoryService>();
            Func<DirectoryService> getDirectoryService = () => this.GetDirectoryService(OrgUnitScopes);

            var mapper = new OrgUnitEntityMapper(this._AgentInformation.VendorBaseAdapterId);

            Parallel.ForEach(results, entity =>
                {
                    var directoryService = directoryServices.TryTakeOrCreate(getDirectoryService);
                    try
                    {
                        var orgUnit = mapper.MapEntity(entity);
                        var insertRequest = directoryService.Orgunits.Insert(orgUnit, this._AgentInformation.Customer);
                        // Only orgUnitPath is requested, because it is the one value read from the
                        // response.
                        insertRequest.Fields = "orgUnitPath";
                        OrgUnit addedOrgUnit;
                        this.BackoffRetry(GoogleCommunicatorResources.OrgUnitsInsertExecuteCallName, true, insertRequest.Execute, () => directoryService = getDirectoryService(), out addedOrgUnit, 6);
                        // The returned path replaces whatever path the entity held before, so the
                        // results carry the path Google assigned.
                        entity.SetValue(GoogleOrgUnitFields.OrgUnitPathField, addedOrgUnit.OrgUnitPath);
                    }
                    catch (Exception exception)
                    {
                        results.SetFailed(entity, exception);
                    }
                    finally
                    {
                        directoryServices.Add(directoryService);
                    }
                }
            );
        }

        /// <summary>
        /// Patches existing organizational units located through the stored matching entity, then
        /// records the resulting path.
        /// </summary>
        private void UpdateOrgUnits(ISaveEntityResults<IConnectorEntity, GroupedNameValueCollectionKey> results)
        {
            var directoryServices = new ConcurrentBag<DirectoryService>();
            Func<DirectoryService> getDirectoryService = () => this.GetDirectoryService(OrgUnitScopes);

            var schema = _UserDirectoryEntitySchemaEngine;
            // This uses the same key index as UpdateGroups, so a duplicate schema key among the
            // stored entities aborts the method before the loop starts.
            var matchingEntities = (from matchingEntity in results.MatchingEntities
                                    let key = matchingEntity.GetMultiKeyValue(schema.SchemaKey)
                                    select new
                                               {
                                                   key,
                                                   matchingEntity
                                               }).ToDictionary(mke => mke.key, mke => mke.matchingEntity);

            var mapper = new OrgUnitEntityMapper(this._AgentInformation.VendorBaseAdapterId);

            Parallel.ForEach(results, entity =>
                {
                    var directoryService = directoryServices.TryTakeOrCreate(getDirectoryService);
                    try
                    {
                        var matchingEntityKey = entity.GetMultiKeyValue(schema.SchemaKey);
                        IEntity matchingEntity;
                        if (!matchingEntities.TryGetValue(matchingEntityKey, out matchingEntity)) throw new Exception(string.Format(GoogleCommunicatorResources.UpdateMatchingEntityNotFoundTemplate, matchingEntityKey));
                        // Unlike the group mapper, this one returns the OrgUnit directly and
                        // reports no change flag, so a patch request is sent for every entity.
                        var orgUnit = mapper.PatchEntity(matchingEntity, entity);
                        // The unit is addressed by the stored entity's path with its leading
                        // slashes removed, so "/Sales/East" becomes "Sales/East". A stored entity
                        // without a path yields null, TrimStart then throws, and the entity is
                        // marked failed.
                        var patchRequest = directoryService.Orgunits.Patch(orgUnit, this._AgentInformation.Customer, ((String)matchingEntity.GetValueOrDefault(GoogleOrgUnitFields.OrgUnitPathField)).TrimStart('/'));
                        patchRequest.Fields = "orgUnitPath";
                        OrgUnit patchedOrgUnit;
                        this.BackoffRetry(GoogleCommunicatorResources.OrgUnitsPatchExecuteCallName, true, patchRequest.Execute, () => directoryService = getDirectoryService(), out patchedOrgUnit, 6);
                        // A unit's path follows its name and parent, so the path from the response
                        // is written back onto the entity to reflect any such change.
                        entity.SetValue(GoogleOrgUnitFields.OrgUnitPathField, patchedOrgUnit.OrgUnitPath);
                    }
                    catch (Exception exception)
                    {
                        // Failures from lookup, mapping, path trimming or the patch itself are all
                        // recorded against this entity alone.
                        results.SetFailed(entity, exception);
                    }
                    finally
                    {
                        directoryServices.Add(directoryService);
                    }
                }
            );
        }
    }
}

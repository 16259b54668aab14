namespace Elmerio.Product.IdentityBroker
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Text;

    using Google.Apis.Admin.Directory.directory_v1;
    using Google.Apis.Admin.Directory.directory_v1.Data;
    using Google.Apis.Groupssettings.v1;

    using ZenmeDor;

    using GroupsSettingsData = Google.Apis.Groupssettings.v1.Data;

    /// <summary>
    /// The members of the Google agent that its group, org unit and user jobs call and the first
    /// commit does not have: the retry call forms with callbacks, and the logging of the changes
    /// the agent assumes made once Google has accepted them.
    /// </summary>
    public partial class GoogleAgent
    {
        /// <summary>
        /// How often a page of calendar access rules is asked for again after a failed read.
        /// </summary>
        private const int BackoffRetryCount = 6;

        /// <summary>
        /// The pause after a failed page of calendar access rules, times the number of failures.
        /// </summary>
        private const int BackoffRetryDelayMs = 1000;

        /// <summary>
        /// A request that creates or patches a directory group and returns the group Google holds.
        /// </summary>
        private delegate Group CreateCallback();

        /// <summary>
        /// Runs a group create or patch with retries; throws once the retries are used up.
        /// </summary>
        private bool BackoffRetry(string logEvent, CreateCallback request, Action newClient, out Group result)
        {
            if (request == null)
            {
                throw new ArgumentNullException(nameof(request));
            }

            return BackoffRetry(logEvent, true, () => request(), newClient ?? (() => { }), out result);
        }

        /// <summary>
        /// Runs a request with retries; throws once the retries are used up.
        /// </summary>
        private bool BackoffRetry<TResult>(string logEvent, Func<TResult> request, Action newClient, out TResult result)
        {
            return BackoffRetry(logEvent, true, request, newClient ?? (() => { }), out result);
        }

        /// <summary>
        /// Runs a request with retries and returns its result; throws once the retries are used up.
        /// </summary>
        private TResult BackoffRetry<TResult>(string logEvent, Func<TResult> request, Action newClient)
        {
            BackoffRetry(logEvent, true, request, newClient ?? (() => { }), out TResult result);
            return result;
        }

        /// <summary>
        /// Reads with retries and keeps what was read in the callback.
        /// </summary>
        private void BackoffRetry<TResult>(string logEvent, GetCallback<TResult> callback, Action newClient)
        {
            if (callback == null)
            {
                throw new ArgumentNullException(nameof(callback));
            }

            BackoffRetry(logEvent, true, callback.Execute, newClient ?? (() => { }), out TResult result);
            callback.Delegate = result;
        }

        /// <summary>
        /// Patches with retries; throws once the retries are used up.
        /// </summary>
        private bool BackoffRetry<TResult>(string logEvent, PatchCallback<TResult> callback, Action newClient, out TResult result)
        {
            if (callback == null)
            {
                throw new ArgumentNullException(nameof(callback));
            }

            return BackoffRetry(logEvent, true, callback.Execute, newClient ?? (() => { }), out result);
        }

        /// <summary>
        /// Updates with retries; throws once the retries are used up.
        /// </summary>
        private bool BackoffRetry<TResult>(string logEvent, UpdateCallback<TResult> callback, Action newClient, out TResult result)
        {
            if (callback == null)
            {
                throw new ArgumentNullException(nameof(callback));
            }

            return BackoffRetry(logEvent, true, callback.Execute, newClient ?? (() => { }), out result);
        }

        /// <summary>
        /// Deletes with retries on the same client; throws once the retries are used up.
        /// </summary>
        private void BackoffRetry(string logEvent, DeleteCallback callback)
        {
            Backoff(logEvent, callback, null);
        }

        /// <summary>
        /// Deletes with retries; the reset action replaces the client before the next attempt.
        /// </summary>
        private void Backoff(string logEvent, DeleteCallback callback, Action newClient)
        {
            if (callback == null)
            {
                throw new ArgumentNullException(nameof(callback));
            }

            BackoffRetryNoResult(logEvent, true, callback.Execute, newClient ?? (() => { }));
        }

        /// <summary>
        /// Runs a request with retries, except that a failure the predicate accepts ends the call
        /// at once with the default result instead of being retried or thrown.
        /// </summary>
        private bool Backoff<TResult>(string logEvent, Func<TResult> request, Action newClient, Func<Exception, bool> acceptFailure, out TResult result)
        {
            if (request == null)
            {
                throw new ArgumentNullException(nameof(request));
            }

            if (acceptFailure == null)
            {
                throw new ArgumentNullException(nameof(acceptFailure));
            }

            return BackoffRetry(logEvent, true, () =>
            {
                try
                {
                    return request();
                }
                catch (Exception e) when (acceptFailure(e))
                {
                    return default(TResult);
                }
            }, newClient ?? (() => { }), out result);
        }

        /// <summary>
        /// Records a created group: its id goes onto the entity, and the group is logged, with
        /// its LDIF form.
        /// </summary>
        private void SaveAssumedCreatedId(string messageTemplate, Func<Group, IConnectorEntity, string> extractLdif, Group createdGroup, IConnectorEntity entity, AdapterEntityValueCollectionKey primaryEmailField, bool useKeyAsLogKeyUsageAsPrimaryEmail)
        {
            if (createdGroup == null)
            {
                throw new ArgumentNullException(nameof(createdGroup));
            }

            entity.SetValue(GoogleSharedFields.IdField, new StringValue(createdGroup.Id));
            LogGroupChange(messageTemplate, extractLdif, createdGroup, entity, useKeyAsLogKeyUsageAsPrimaryEmail);
        }

        /// <summary>
        /// Records an updated group: the group is logged, with its LDIF form.
        /// </summary>
        private void SaveAssumedUpdate(IEntity originalEntity, string messageTemplate, Func<Group, IConnectorEntity, string> extractLdif, Group updatedGroup, IConnectorEntity entity, AdapterEntityValueCollectionKey primaryEmailField, bool useKeyAsLogKeyUsageAsPrimaryEmail)
        {
            if (updatedGroup == null)
            {
                throw new ArgumentNullException(nameof(updatedGroup));
            }

            LogGroupChange(messageTemplate, extractLdif, updatedGroup, entity, useKeyAsLogKeyUsageAsPrimaryEmail);
        }

        private void LogGroupChange(string messageTemplate, Func<Group, IConnectorEntity, string> extractLdif, Group group, IConnectorEntity entity, bool useKeyAsLogKeyUsageAsPrimaryEmail)
        {
            string email = useKeyAsLogKeyUsageAsPrimaryEmail ? entity.Key.ToString() : group.Email;
            string message = string.Format(CultureInfo.InvariantCulture, messageTemplate, group.ETag, group.Id, email, group.Name, group.Description);
            _MessageService.Log(message + Environment.NewLine + extractLdif(group, entity), GoogleCommunicatorResources.GoogleAgentModuleName, LoggingLevel.Verbose);
        }

        /// <summary>
        /// The LDIF change record of a group as the agent wrote it to Google.
        /// </summary>
        private static string ExtractGoogleGroupToLdifLog(Group group, IConnectorEntity entity)
        {
            var ldif = new StringBuilder();
            ldif.AppendLine("dn: " + string.Format(CultureInfo.InvariantCulture, CommunicatorConstants.GroupGroupsHardcodedDnTemplate, group.Email));
            ldif.AppendLine("changetype: modify");
            AppendLdifReplace(ldif, "id", group.Id);
            AppendLdifReplace(ldif, "email", group.Email);
            AppendLdifReplace(ldif, "name", group.Name);
            AppendLdifReplace(ldif, "description", group.Description);
            AppendLdifReplace(ldif, "etag", group.ETag);
            return ldif.ToString();
        }

        private static void AppendLdifReplace(StringBuilder ldif, string attribute, string value)
        {
            if (value == null)
            {
                return;
            }

            ldif.AppendLine("replace: " + attribute);
            // A value that is not plain printable ASCII, or that starts with a space, colon or '<',
            // is written base64-encoded, as LDIF requires.
            bool safe = value.Length == 0 || (value.All(c => c >= 0x20 && c < 0x7F) && " :<".IndexOf(value[0]) < 0);
            ldif.AppendLine(safe ? attribute + ": " + value : attribute + ":: " + Convert.ToBase64String(Encoding.UTF8.GetBytes(value)));
            ldif.AppendLine("-");
        }

        /// <summary>
        /// The entity after a group was written: it carries the id and email Google holds.
        /// </summary>
        private static IConnectorEntity CreateCompletedGroupEntity(IConnectorEntity entity, AdapterEntityValueCollectionKey primaryEmailField, Group group)
        {
            if (entity == null)
            {
                throw new ArgumentNullException(nameof(entity));
            }

            if (group == null)
            {
                throw new ArgumentNullException(nameof(group));
            }

            entity.SetValue(GoogleSharedFields.IdField, new StringValue(group.Id));
            if (group.Email != null)
            {
                entity.SetValue(GoogleGroupFields.EmailField, new StringValue(group.Email));
            }

            return entity;
        }

        /// <summary>
        /// Logs the settings a group was given.
        /// </summary>
        private void SaveAssumedChange(string messageTemplate, bool showPrimaryEmail, MultiKeyValue<GroupedNameValueCollectionKey> updatedMultiKeyValue, IConnectorEntity updatedEntity, GroupsSettingsData.Groups groupSettings)
        {
            if (groupSettings == null)
            {
                throw new ArgumentNullException(nameof(groupSettings));
            }

            string id = updatedEntity.Contains(GoogleSharedFields.IdField) ? updatedEntity.GetValue<StringValue>(GoogleSharedFields.IdField).Value : null;
            string email = showPrimaryEmail && updatedEntity.Contains(GoogleGroupFields.EmailField) ? updatedEntity.GetValue<StringValue>(GoogleGroupFields.EmailField).Value : (updatedMultiKeyValue ?? updatedEntity.Key).ToString();
            string name = updatedEntity.Contains(GoogleGroupFields.NameField) ? updatedEntity.GetValue<StringValue>(GoogleGroupFields.NameField).Value : groupSettings.Name;
            string message = string.Format(CultureInfo.InvariantCulture, messageTemplate,
                groupSettings.AllowExternalMembers, groupSettings.AllowGoogleCommunication, groupSettings.AllowWebPosting, groupSettings.ArchiveOnly,
                groupSettings.CustomFooterText, groupSettings.CustomReplyTo, groupSettings.DefaultMessageDenyNotificationText, groupSettings.IncludeCustomFooter,
                groupSettings.IncludeInGlobalAddressList, groupSettings.IsArchived, groupSettings.MaxMessageBytes, groupSettings.MembersCanPostAsTheGroup,
                groupSettings.MessageDisplayFont, groupSettings.MessageModerationLevel, groupSettings.ReplyTo, groupSettings.SendMessageDenyNotification,
                groupSettings.ShowInGroupDirectory, groupSettings.SpamModerationLevel, groupSettings.WhoCanAdd, groupSettings.WhoCanContactOwner,
                groupSettings.WhoCanInvite, groupSettings.WhoCanJoin, groupSettings.WhoCanLeaveGroup, groupSettings.WhoCanPostMessage,
                groupSettings.WhoCanViewMembership, id, email, name);
            _MessageService.Log(message, GoogleCommunicatorResources.GoogleAgentModuleName, LoggingLevel.Verbose);
        }

        /// <summary>
        /// Records a created org unit: its ETag and path go onto the entity, and it is logged.
        /// </summary>
        private void SaveAssumedCreate(ISaveEntityResults<IConnectorEntity, GroupedNameValueCollectionKey> results, IConnectorEntity entity, OrgUnit createdOrgUnit, string messageTemplate)
        {
            if (createdOrgUnit == null)
            {
                throw new ArgumentNullException(nameof(createdOrgUnit));
            }

            SetOrgUnitEtag(entity, createdOrgUnit);
            entity.SetValue(GoogleOrgUnitFields.OrgUnitPathField, new StringValue(createdOrgUnit.OrgUnitPath));
            _MessageService.Log(string.Format(CultureInfo.InvariantCulture, messageTemplate, createdOrgUnit.ETag, createdOrgUnit.OrgUnitPath), GoogleCommunicatorResources.GoogleAgentModuleName, LoggingLevel.Verbose);
        }

        /// <summary>
        /// Records an updated org unit: its new ETag goes onto the entity, and it is logged.
        /// </summary>
        private void SaveAssumedUpdate(ISaveEntityResults<IConnectorEntity, GroupedNameValueCollectionKey> results, IConnectorEntity entity, OrgUnit updatedOrgUnit, string messageTemplate)
        {
            if (updatedOrgUnit == null)
            {
                throw new ArgumentNullException(nameof(updatedOrgUnit));
            }

            SetOrgUnitEtag(entity, updatedOrgUnit);
            _MessageService.Log(string.Format(CultureInfo.InvariantCulture, messageTemplate, updatedOrgUnit.ETag), GoogleCommunicatorResources.GoogleAgentModuleName, LoggingLevel.Verbose);
        }

        private static void SetOrgUnitEtag(IConnectorEntity entity, OrgUnit orgUnit)
        {
            if (orgUnit.ETag != null)
            {
                entity.SetValue(GoogleSharedFields.EtagField, new StringValue(orgUnit.ETag));
            }
        }

        /// <summary>
        /// Logs a deleted object.
        /// </summary>
        private void SaveDeleted(string messageTemplate, MultiKeyValue<GroupedNameValueCollectionKey> key)
        {
            _MessageService.Log(string.Format(CultureInfo.InvariantCulture, messageTemplate, key), GoogleCommunicatorResources.GoogleAgentModuleName, LoggingLevel.Verbose);
        }

        /// <summary>
        /// Makes a group's aliases those of the entity: the aliases Google holds stand as the
        /// original entity of SaveGroupAliases, which removes those the entity lacks and adds the others.
        /// </summary>
        private static void AssumeBasicAliasMatching(GoogleAgent agent, IConnectorEntity entity, string key, Group group, string groupKey, IEntitySchema schema, IConnectorEntity completedEntity)
        {
            var held = new Entity();
            held.SetValue(GoogleGroupFields.AliasesField, new MultiValue<StringValue>((group.Aliases ?? new List<string>()).Select(alias => new StringValue(alias))));
            Func<DirectoryService> getDirectoryService = () => agent.GetDirectoryService(DirectoryService.Scope.AdminDirectoryGroup);
            using (DirectoryService directoryService = getDirectoryService())
            {
                agent.SaveGroupAliases(held, entity, directoryService, getDirectoryService, group.Id, true);
            }
        }

        /// <summary>
        /// The org units under a root path, as one page of entities.
        /// </summary>
        private IEnumerable<IEnumerable<IConnectorEntity>> InnerOrgUnitGetPages(DirectoryService directoryService, Func<DirectoryService> getDirectoryService, string rootOrgUnitPath, OrgUnitSearchType searchType, OrgUnitEntityAdapter adapter)
        {
            OrgUnits orgUnits;
            BackoffRetry("OrgunitsListExecuteCall", true, () =>
            {
                var listRequest = directoryService.Orgunits.List(_AgentInformation.Customer);
                listRequest.OrgUnitPath = rootOrgUnitPath;
                listRequest.Type = searchType == OrgUnitSearchType.Children ? OrgunitsResource.ListRequest.TypeEnum.Children : OrgunitsResource.ListRequest.TypeEnum.All;
                return listRequest.Execute();
            }, () => { directoryService = getDirectoryService(); }, out orgUnits);

            if (orgUnits.OrganizationUnits != null)
            {
                yield return orgUnits.OrganizationUnits.Select(adapter.Transform).ToArray();
            }
        }

        /// <summary>
        /// The text an information value holds when a clearing request left it an empty JSON object.
        /// </summary>
        private static string EmptyJsonObject(GroupedNameValueCollectionKey informationKey)
        {
            return "{}";
        }

        /// <summary>
        /// Whether a group is one of the domain's own: its email ends in one of the internal suffixes.
        /// </summary>
        private static bool IsActiveSecurityGroup(string email, HashSet<string> internalGroupEmailSuffixes)
        {
            if (string.IsNullOrEmpty(email) || internalGroupEmailSuffixes == null)
            {
                return false;
            }

            int at = email.LastIndexOf('@');
            return at >= 0 && internalGroupEmailSuffixes.Contains(email.Substring(at + 1));
        }

        /// <summary>
        /// The entities of the groups of a page that are on the whitelist, in the page's order.
        /// </summary>
        private static IEnumerable<IConnectorEntity> InternalGetPageWithGroupName(HashSet<string> internalGroupIds, IEnumerable<Group> groups, Func<Group, IConnectorEntity> getConnectorEntity)
        {
            return groups.Where(group => internalGroupIds.Contains(group.Id)).Select(getConnectorEntity);
        }

        /// <summary>
        /// Reads a group's settings and members from Google into its entity: settings when they
        /// are managed; members named by id or email, or by the supplier adapters' entities.
        /// </summary>
        private void GetAndSetGroupMembers(IEntitySchema schema, string connectorName, ListRequestType requestType, bool manageGroupSettings, GroupMembersReadMethod groupMembersReadMethod,
            IAdapterEntityPartitionUpdatableContextFactory adapterPartitionContextFactory, Guid? userAdapterId, AdapterEntityValueCollectionKey userIdField, Guid? groupAdapterId, AdapterEntityValueCollectionKey groupIdField,
            bool manageExternalGroupMembers, HashSet<string> internalGroupEmailSuffixes, DirectoryService directoryService, IConnectorEntity entity, string groupId)
        {
            if (manageGroupSettings)
            {
                using (GroupssettingsService groupsSettingsService = GetGroupsSettingsService(GroupssettingsService.Scope.AppsGroupsSettings))
                {
                    var getCallback = new GetCallback<GroupsSettingsData.Groups>(() => groupsSettingsService.Groups.Get(groupId));
                    BackoffRetry(GoogleCommunicatorResources.GroupsGetExecuteCallName, getCallback, null);
                    new GroupSettingsEntityAdapter(schema).Merge(entity, getCallback.Delegate);
                }
            }

            IGroupMembersEntityAdapter membersAdapter;
            switch (groupMembersReadMethod)
            {
                case GroupMembersReadMethod.Id:
                case GroupMembersReadMethod.Email:
                    membersAdapter = new GroupHardCodedMembersEntityAdapter(connectorName, _MessageService, schema, groupMembersReadMethod, manageExternalGroupMembers, internalGroupEmailSuffixes);
                    break;

                default:
                    // Members are named by the entities of the supplier adapters; both adapter ids
                    // must be given, or .Value throws.
                    membersAdapter = new GroupMembersEntityAdapter(connectorName, _MessageService, schema, adapterPartitionContextFactory, userAdapterId.Value, userIdField, groupAdapterId.Value, groupIdField, manageExternalGroupMembers, internalGroupEmailSuffixes);
                    break;
            }

            var members = new List<Member>();
            string pageToken = null;
            do
            {
                var listRequest = directoryService.Members.List(groupId);
                listRequest.PageToken = pageToken;
                BackoffRetry(GoogleCommunicatorResources.MembersListExecuteCallName, true, listRequest.Execute, () => { }, out Members page);
                members.AddRange(page.MembersValue ?? new List<Member>());
                pageToken = page.NextPageToken;
            }
            while (!string.IsNullOrEmpty(pageToken));

            membersAdapter.Merge(entity, members);
        }

        /// <summary>
        /// A read of one object, run by the retry logic; the object read is kept in Delegate.
        /// </summary>
        private class GetCallback<TResult>
        {
            private readonly Func<GroupssettingsBaseServiceRequest<TResult>> _GetRequest;

            public GetCallback(Func<GroupssettingsBaseServiceRequest<TResult>> getRequest)
            {
                _GetRequest = getRequest ?? throw new ArgumentNullException(nameof(getRequest));
            }

            /// <summary>
            /// The object read by the last successful attempt.
            /// </summary>
            public TResult Delegate { get; set; }

            public TResult Execute()
            {
                // The request is built afresh on each attempt, so a client replaced by a retry is
                // used by the next one.
                var request = _GetRequest();
                FixGroupsSettingRequest(request);
                return request.Execute();
            }
        }

        /// <summary>
        /// A patch of the object with the given key, run by the retry logic.
        /// </summary>
        private class PatchCallback<TResult>
        {
            private readonly Func<GroupssettingsBaseServiceRequest<TResult>> _PatchRequest;

            public PatchCallback(string key, Func<GroupssettingsBaseServiceRequest<TResult>> patchRequest)
            {
                Key = key;
                _PatchRequest = patchRequest ?? throw new ArgumentNullException(nameof(patchRequest));
            }

            public string Key { get; }

            public TResult Execute()
            {
                var request = _PatchRequest();
                FixGroupsSettingRequest(request);
                return request.Execute();
            }
        }

        /// <summary>
        /// An update of the object with the given key, run by the retry logic.
        /// </summary>
        private class UpdateCallback<TResult>
        {
            private readonly Func<DirectoryBaseServiceRequest<TResult>> _UpdateRequest;

            public UpdateCallback(string key, Func<DirectoryBaseServiceRequest<TResult>> updateRequest)
            {
                Key = key;
                _UpdateRequest = updateRequest ?? throw new ArgumentNullException(nameof(updateRequest));
            }

            public string Key { get; }

            public TResult Execute()
            {
                return _UpdateRequest().Execute();
            }
        }

        /// <summary>
        /// A delete of the object with the given key, run by the retry logic: either a request to
        /// execute or the delete itself.
        /// </summary>
        private class DeleteCallback
        {
            private readonly Action _Delete;

            public DeleteCallback(string key, Func<DirectoryBaseServiceRequest<string>> deleteRequest)
            {
                if (deleteRequest == null)
                {
                    throw new ArgumentNullException(nameof(deleteRequest));
                }

                Key = key;
                _Delete = () => deleteRequest().Execute();
            }

            public DeleteCallback(string key, Func<string> delete)
            {
                if (delete == null)
                {
                    throw new ArgumentNullException(nameof(delete));
                }

                Key = key;
                _Delete = () => delete();
            }

            public string Key { get; }

            public void Execute()
            {
                _Delete();
            }
        }
    }
}

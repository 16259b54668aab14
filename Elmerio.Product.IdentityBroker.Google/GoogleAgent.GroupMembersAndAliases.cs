/*
 * Reads Google group settings and membership into connector entities, and writes group aliases,
 * group members and a user's admin flag back to the directory. Each write path compares the old
 * values with the new ones as sets, deletes what was dropped, then inserts what was added. Every
 * write request goes through BackoffRetry, whose callback replaces the DirectoryService so that
 * later requests in the loop use the fresh instance. During parallel reads, service clients are
 * taken from ConcurrentBag pools, or created when the pool is empty, and are put back after use.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using Google.Apis.Admin.Directory.directory_v1;
using Google.Apis.Admin.Directory.directory_v1.Data;
using Google.Apis.Auth.OAuth2;
using Google.Apis.Calendar.v3;
using Google.Apis.Groupssettings.v1;
using Google.Apis.Groupssettings.v1.Data;
using Google.Apis.Services;
using Google.GData.Apps.GoogleMailSettings;
using ZenmeDor;
using ZenmeDor.Collections;
using ZenmeDor.IO;
using ZenmeDor.Notification;
using GoogleUser = Google.Apis.Admin.Directory.directory_v1.Data.User;
using Group = Google.Apis.Admin.Directory.directory_v1.Data.Group;
using Groups = Google.Apis.Groupssettings.v1.Data.Groups;
using GroupsResource = Google.Apis.Admin.Directory.directory_v1.GroupsResource;

namespace Elmerio.Product.IdentityBroker
{
	/// <summary>
	///     Class GoogleAgent.
	/// </summary>
	public partial class GoogleAgent : IGoogleAgent
	{
		/// <summary>
		/// Builds a mail-settings GData service for the agent's domain and application name, then
		/// replaces its request factory with one from GetServiceFactory. That factory is scoped to
		/// the email-settings feed and gets an empty second scope list, so requests go through that
		/// factory rather than the service's default one.
		/// </summary>
		private async Task<GoogleMailSettingsService> GetUsersSettingsService()
		{
			GoogleMailSettingsService service = new GoogleMailSettingsService(_AgentInformation.Domain, _AgentInformation.GoogleApplicationName);

            Google.GData.Client.IGDataRequestFactory requestFactory = await GetServiceFactory(_AgentInformation, new[]
            {
                "https://apps-apis.google.com/a/feeds/emailsettings/2.0/"
            }, new string[0]);

			service.RequestFactory = requestFactory;

			return service;
		}

		/// <summary>
		/// Creates a new GroupssettingsService on every call from the agent's initializer and the
		/// given scopes; ProcessedGroups pools these instances instead of creating one per group.
		/// </summary>
		private GroupssettingsService GetGroupsSettingsService(params string[] scopes)
		{
			BaseClientService.Initializer initializer = GetServiceInitializer(_AgentInformation, scopes);

			return new GroupssettingsService(initializer);
		}

		/// <summary>
		/// Turns member DNs into the string identifiers stored under identifierKey, by searching
		/// the adapter partition for entities whose DN is in the list. adapterId.Value throws if
		/// adapterId is null. Example: for DNs A, B and C where only A and C exist with emails a@x
		/// and c@x, the result is a@x and c@x, and the logger receives all three DNs alongside the
		/// two matched ones, so B is reported as missing.
		/// </summary>
		private IEnumerable<string> GetMatchingGroupMemberIdentifiersByDistinguishedName(
			AdapterEntityValueCollectionKey identifierKey, string groupId,
			IAdapterEntityPartitionUpdatableContextFactory adapterPartitionContextFactory, Guid? adapterId, DistinguishedName[] distinguishedNames,
			MissingGroupMembersLogger missingGroupMembersLogger)
		{
			IDictionary<string, DistinguishedName> matchingSupplierIdentifiers;
			using (IAdapterEntityPartitionUpdatableContext partitionUpdatableContext =
				adapterPartitionContextFactory.CreateComponent(new AdapterEntityPartitionContextFactoryInformation(adapterId.Value)))
			{
				// ToDictionary runs the query while the context is still open. It throws if two
				// matched entities share the same identifier value.
				matchingSupplierIdentifiers = (from repositoryEntity in partitionUpdatableContext.Entities
					where distinguishedNames.Contains(repositoryEntity.DN)
					select repositoryEntity).ToDictionary(repositoryEntity => repositoryEntity.GetValue<StringValue>(identifierKey).Value,
					repositoryEntity => repositoryEntity.DN);
			}

			missingGroupMembersLogger.LogMissingItems(groupId, distinguishedNames.Select(dn => dn.ToString()),
				matchingSupplierIdentifiers.Values.Select(dn => dn.ToString()));

			return matchingSupplierIdentifiers.Keys;
		}

		/// <summary>
		/// Acts only when the schema defines the admin field and the entity carries it. The
		/// MakeAdmin call is sent only when the user's current flag is unset or differs from the
		/// requested value, so an unchanged flag costs no request.
		/// </summary>
		private void MakeUserAdmin(DirectoryService directoryService, IEntitySchema schema, GoogleUser user, IConnectorEntity entity,
			bool throwExceptions)
		{
			if (schema.ContainsKey(GoogleUserFields.IsAdminField) && entity.Contains(GoogleUserFields.IsAdminField))
			{
				bool isAdmin = (bool) entity.GetValue<BooleanValue>(GoogleUserFields.IsAdminField);
				if (!user.IsAdmin.HasValue || user.IsAdmin.Value != isAdmin)
				{
					UsersResource.MakeAdminRequest makeAdminRequest = directoryService.Users.MakeAdmin(new UserMakeAdmin
					{
						Status = isAdmin
					}, user.Id);

					string userResource;
					// The retry callback is empty, so a retry re-executes the same request. The
					// returned resource is not used.
					BackoffRetry(GoogleCommunicatorResources.UsersMakeAdminExecuteCallName, throwExceptions, makeAdminRequest.Execute,
						// ReSharper disable ConvertToLambdaExpression
						() =>
						{
						}, out userResource);
					// ReSharper restore ConvertToLambdaExpression
				}
			}
		}

		/// <summary>
		/// Filters groups by name suffix and converts each to an entity. It then runs up to two
		/// parallel passes that attach group settings and members to those same entity objects. The
		/// returned sequence yields the mutated entities.
		/// </summary>
		private IEnumerable<IConnectorEntity> ProcessedGroups(Func<DirectoryService> getDirectoryService,
			Func<GroupssettingsService> getGroupsSettingsService, ConcurrentBag<DirectoryService> directoryServices,
			ConcurrentBag<GroupssettingsService> groupsSettingsServices, GroupEntityAdapter groupAdapter,
			GroupSettingsEntityAdapter groupSettingAdapter, IGroupMembersEntityAdapter groupMembersAdapter, IEnumerable<Group> groups,
			bool manageGroupSettings, GroupMembersReadMethod groupMembersReadMethod, string[] groupNameSuffixWhitelistFilter)
		{
			// ToArray ensures both parallel passes and the final Select work on one set of entity
			// instances; a lazy query would rebuild the entities and lose the added values.
			var entityPairings =
				(from baseGroup in groups where IncludeGroup(groupNameSuffixWhitelistFilter, baseGroup) let groupEntity = groupAdapter.ToEntity(
					baseGroup) select new Tuple<string, IConnectorEntity>(baseGroup.Id, groupEntity)).ToArray();

			if (manageGroupSettings)
				Parallel.ForEach(entityPairings, _ParallelOptions, pair =>
				{
					// A pooled service is reused when available, otherwise a new one is created,
					// so no two threads share an instance at the same time.
					if (!groupsSettingsServices.TryTake(out var retrievedGroupsSettingsService))
						retrievedGroupsSettingsService = getGroupsSettingsService();

					// If the retry callback fires, the local variable now holds a replacement
					// service, and that replacement is the one returned to the pool below.
					Groups retrievedGroupSettings =
						BackoffRetry(
							GoogleCommunicatorResources.GroupsGetExecuteCallName,
							retrievedGroupsSettingsService.Groups.Get(pair.Item1).Execute,
							() => retrievedGroupsSettingsService = getGroupsSettingsService());

					groupsSettingsServices.Add(retrievedGroupsSettingsService);

					// If the entity already holds settings, detected by the who-can-post field,
					// those values are updated in place; otherwise a fresh settings entity is
					// added.
					pair.Item2.Add(
						pair.Item2.Contains(GoogleGroupSettingsFields.WhoCanPostMessageField)
							? groupSettingAdapter.UpdateEntity(retrievedGroupSettings, pair.Item2)
							: groupSettingAdapter.ToEntity(retrievedGroupSettings));
				});

			// Members are read from the directory for every read method except SourceGroup.
			if (groupMembersReadMethod != GroupMembersReadMethod.SourceGroup)
				Parallel.ForEach(entityPairings, _ParallelOptions, pair =>
				{
					if (!directoryServices.TryTake(out var directoryService))
						directoryService = getDirectoryService();

					// Get group membership
					IEnumerable<IConnectorEntity> memberEntities =
						groupMembersAdapter.ToMemberEntities(groupMembersAdapter.GetUntypedMemberReadRequest(directoryService, pair.Item1)
							.Execute());

					directoryServices.Add(directoryService);

					// Existing member values on the entity are updated in place; otherwise a new
					// member entity is added.
					pair.Item2.Add(
						pair.Item2.Contains(GoogleGroupMemberFields.GroupMembersField)
							? groupMembersAdapter.UpdateEntity(memberEntities, pair.Item2)
							: groupMembersAdapter.ToEntity(memberEntities));
				});

			// The entities were already filled by the parallel loops above, so this lazy
			// projection only hands them out.
			return entityPairings.Select(pair => pair.Item2);
		}

		/// <summary>
		/// An empty whitelist includes every group because the loop never runs and include stays
		/// true. Otherwise a group is included only if its name ends with one of the suffixes.
		/// Example: with suffixes "-ext" and "-int" and name "sales-int", the first check sets
		/// false and the second matches and returns true. String.EndsWith(string) compares using
		/// the current culture.
		/// </summary>
		private static bool IncludeGroup(string[] groupNameSuffixWhitelistFilter, Group baseGroup)
		{
			bool include = true;
			foreach (string whitelistSuffix in groupNameSuffixWhitelistFilter)
			{
				if (baseGroup.Name.EndsWith(whitelistSuffix))
				{
					include = true;
					break;
				}
				include = false;
			}
			return include;
		}

		private int RandomMilliseconds()
		{
			// Jitter from 0 to 999 milliseconds; the upper bound is exclusive.
			return RandomGenerator.Next(0, 1000);
		}

		/// <summary>
		/// i is the zero-based attempt index. Nothing happens on the last attempt (i == retries -
		/// 1), so no sleep or warning follows the final failure. Otherwise the delay doubles per
		/// attempt: i = 0 gives 1000–1999 ms and i = 2 gives 4000–4999 ms. The warning is logged
		/// after the sleep.
		/// </summary>
		private void RetrySleepLog(string logEvent, int retries, int i, string retryReason)
		{
			if (i < retries - 1)
			{
				int retrySleepMilliseconds = (int) Math.Pow(2, i)*1000 + RandomMilliseconds();
				Thread.Sleep(retrySleepMilliseconds);

				_MessageService.LogWarning(
					string.Format(GoogleCommunicatorResources.BackoffAlgorithmMessageTemplate, logEvent, retrySleepMilliseconds, i, retryReason),
					GoogleCommunicatorResources.GoogleAgentModuleName);
			}
		}

		/// <summary>
		/// A missing aliases field counts as an empty list. So if the updated entity lacks the
		/// field, every original alias is deleted. Example: original {a, b} and updated {b, c}
		/// delete a and then insert c. The HashSet uses the default string comparer, so aliases
		/// differing only in case count as different.
		/// </summary>
		private void SaveGroupAliases(IEntity originalEntity, IConnectorEntity updatedEntity, DirectoryService directoryService,
			Func<DirectoryService> getDirectoryService,
			string email, bool throwExceptions)
		{
			string[] originalAliases =
				originalEntity.Contains(GoogleGroupFields.AliasesField)
					? StringFactory.CreateComponent(originalEntity.GetValue<MultiValue<StringValue>>(GoogleGroupFields.AliasesField)).ToArray()
					: Enumerable.Empty<string>().ToArray();

			string[] updatedAliases =
				updatedEntity.Contains(GoogleGroupFields.AliasesField)
					? StringFactory.CreateComponent(updatedEntity.GetValue<MultiValue<StringValue>>(GoogleGroupFields.AliasesField)).ToArray()
					: Enumerable.Empty<string>().ToArray();

			var aliasesToRemove = new HashSet<string>(originalAliases);
			var aliasesToAdd = new HashSet<string>(updatedAliases);

			aliasesToRemove.ExceptWith(updatedAliases);
			aliasesToAdd.ExceptWith(originalAliases);

			foreach (string alias in aliasesToRemove)
			{
				// Each request is built from the current directoryService, which a previous retry
				// may have replaced.
				GroupsResource.AliasesResource.DeleteRequest deleteRequest = directoryService.Groups.Aliases.Delete(email, alias);

                BackoffRetry(GoogleCommunicatorResources.GroupsAliasesDeleteCallName, throwExceptions, deleteRequest.Execute, () => directoryService = getDirectoryService(), out string deleteAliasesResult);
			}

			// Inserts run only after all deletions have been attempted.
			foreach (string alias in aliasesToAdd)
			{
				GroupsResource.AliasesResource.InsertRequest insertRequest = directoryService.Groups.Aliases.Insert(new Alias {AliasValue = alias}, email);

                BackoffRetry(GoogleCommunicatorResources.GroupsAliasesInsertCallName, throwExceptions, insertRequest.Execute, () => directoryService = getDirectoryService(), out Alias createAliasResource);
			}
		}

		private void SaveGroupMembers(DirectoryService directoryService,Func<DirectoryService> getDirectoryService, IConnectorEntity entity,
			GroupMembersSaveMethod membersSaveMethod, GroupedNameValueCollectionKey membersField, string membersRoleName,
			string groupId, IAdapterEntityPartitionUpdatableContextFactory adapterPartitionContextFactory, Guid? userAdapterId, Guid? groupAdapterId,
			bool throwExceptions, AdapterEntityValueCollectionKey emailGroupAdapterField, AdapterEntityValueCollectionKey primaryEmailUserAdapterField,
			IEntity existingEntity = null)
		{
			// Without an existing entity, or without the field on it, there is nothing to remove
			// and every updated member is treated as new.
			IEnumerable<DistinguishedNameValue> originalMemberIdentifiers;
			if (existingEntity != null && existingEntity.Contains(membersField))
			{
				originalMemberIdentifiers =
					existingEntity.GetValue<MultiValue<DistinguishedNameValue>>(membersField).Value;
			}
			else
				originalMemberIdentifiers =
					Enumerable.Empty<DistinguishedNameValue>().ToArray();

			// Add or remove members if member identities are provided
			if (entity.Contains(membersField) || (!entity.Contains(membersField) && originalMemberIdentifiers.Any()))
			{
				// This block also runs when the updated entity lacks the field but members existed
				// before. In that case the updated list is empty and every original member is
				// removed.
				DistinguishedNameValue[] updatedMemberIdentifiers =
					entity.Contains(membersField)
						? entity.GetValue<MultiValue<DistinguishedNameValue>>(membersField).Value.ToArray()
						: Enumerable.Empty<DistinguishedNameValue>().ToArray();

				// Set differences: original {A, B} and updated {B, C} give removal {A} and
				// addition {C}; B is left untouched.
				var membershipToRemove = new HashSet<DistinguishedNameValue>(originalMemberIdentifiers);
				var membershipToAdd = new HashSet<DistinguishedNameValue>(updatedMemberIdentifiers);

				membershipToRemove.ExceptWith(updatedMemberIdentifiers);
				membershipToAdd.ExceptWith(originalMemberIdentifiers);

				IList<DistinguishedNameValue> membersToAttemptAddUser = new List<DistinguishedNameValue>();
				IList<DistinguishedNameValue> membersToAttemptAddGroup = new List<DistinguishedNameValue>();
				IList<DistinguishedNameValue> membersToAttemptRemoveUser = new List<DistinguishedNameValue>();
				IList<DistinguishedNameValue> membersToAttemptRemoveGroup = new List<DistinguishedNameValue>();

				// Each difference set is split into separate user and group lists, because the two
				// kinds use different identifier fields and member types.
				ProcessMemberDistinguishedNames(membershipToRemove, membersToAttemptRemoveUser, membersToAttemptRemoveGroup);
				ProcessMemberDistinguishedNames(membershipToAdd, membersToAttemptAddUser, membersToAttemptAddGroup);

				IEnumerable<string> groupMemberIdentifiersToAdd;
				IEnumerable<string> userMemberIdentifiersToAdd;
				IEnumerable<string> groupMemberIdentifiersToRemove;
				IEnumerable<string> userMemberIdentifiersToRemove;

				// With SupplierDistinguishedName, DNs are resolved through the group and user
				// adapter partitions to their email field values. Group DNs use the group adapter
				// and user DNs the user adapter, and DNs with no matching entity are logged and
				// skipped.
				if (membersSaveMethod == GroupMembersSaveMethod.SupplierDistinguishedName
				)
				{
					groupMemberIdentifiersToAdd = GetMatchingGroupMemberIdentifiersByDistinguishedName(emailGroupAdapterField, groupId, adapterPartitionContextFactory, groupAdapterId,
						membersToAttemptAddGroup.Select(dn => dn.Value).ToArray(), _MissingGroupMembersLogger);

					userMemberIdentifiersToAdd = GetMatchingGroupMemberIdentifiersByDistinguishedName(primaryEmailUserAdapterField, groupId,
						adapterPartitionContextFactory, userAdapterId, membersToAttemptAddUser.Select(dn => dn.Value).ToArray(), _MissingUserMembersLogger);

					groupMemberIdentifiersToRemove = GetMatchingGroupMemberIdentifiersByDistinguishedName(emailGroupAdapterField, groupId, adapterPartitionContextFactory, groupAdapterId,
						membersToAttemptRemoveGroup.Select(dn => dn.Value).ToArray(),
						_MissingGroupMembersLogger);

					userMemberIdentifiersToRemove = GetMatchingGroupMemberIdentifiersByDistinguishedName(primaryEmailUserAdapterField, groupId,
						adapterPartitionContextFactory, userAdapterId, membersToAttemptRemoveUser.Select(dn => dn.Value).ToArray(),
						_MissingUserMembersLogger);
				}
				else
				{
					// Otherwise identifiers come from _SelectRdnValue on each DN with no partition
					// lookup. These Select sequences are lazy and are evaluated in the loops
					// below.
					groupMemberIdentifiersToAdd = membersToAttemptAddGroup.Select(_SelectRdnValue);
					userMemberIdentifiersToAdd = membersToAttemptAddUser.Select(_SelectRdnValue);
					groupMemberIdentifiersToRemove = membersToAttemptRemoveGroup.Select(_SelectRdnValue);
					userMemberIdentifiersToRemove = membersToAttemptRemoveUser.Select(_SelectRdnValue);
				}

				// GoogleId stores the identifier with _SetIdOnGroupMember; every other save method
				// uses _SetEmailOnGroupMember.
				Action<Member, string> setMemberEmailInformation =
					membersSaveMethod == GroupMembersSaveMethod.GoogleId
						? _SetIdOnGroupMember
						: _SetEmailOnGroupMember;

				// Removals go first, groups then users, and additions follow in the same order.
				foreach (string groupMemberIdentifier in groupMemberIdentifiersToRemove)
				{
					MembersResource.DeleteRequest deleteRequest = directoryService.Members.Delete(groupId, groupMemberIdentifier);

                    BackoffRetry(GoogleCommunicatorResources.MembersDeleteExecuteCallName, throwExceptions, deleteRequest.Execute, () => directoryService = getDirectoryService(), out string membersDeleteResult);
				}

				foreach (string userMemberIdentifier in userMemberIdentifiersToRemove)
				{
					MembersResource.DeleteRequest deleteRequest = directoryService.Members.Delete(groupId, userMemberIdentifier);

                    BackoffRetry(GoogleCommunicatorResources.MembersDeleteExecuteCallName, throwExceptions, deleteRequest.Execute, () => directoryService = getDirectoryService(), out string membersDeleteResult);
				}

				foreach (string groupMemberIdentifier in groupMemberIdentifiersToAdd)
				{
					// The role comes from the caller, so the same method serves whichever role
					// membersField represents.
					var productMemberEntry = new Member {Type = "GROUP", Role = membersRoleName};

					setMemberEmailInformation(productMemberEntry, groupMemberIdentifier);

					MembersResource.InsertRequest insertRequest = directoryService.Members.Insert(productMemberEntry, groupId);

					BackoffRetry(GoogleCommunicatorResources.MembersInsertExecuteCallName, throwExceptions, insertRequest.Execute, () => directoryService = getDirectoryService(), out Member createMemberResource);
				}

				foreach (string userMemberIdentifier in userMemberIdentifiersToAdd)
				{
					var productMemberEntry = new Member
					{
						Type = "USER",
						Role = membersRoleName
					};

					setMemberEmailInformation(productMemberEntry, userMemberIdentifier);

					MembersResource.InsertRequest insertRequest = directoryService.Members.Insert(productMemberEntry, groupId);

					BackoffRetry(GoogleCommunicatorResources.MembersInsertExecuteCallName, throwExceptions, insertRequest.Execute, () => directoryService = getDirectoryService(), out Member createMemberResource);
				}
			}
		}

		/// <summary>
		/// Same diff-then-delete-then-insert flow as SaveGroupMembers, but the values are plain
		/// strings used directly as member identifiers, with no DN resolution. Every added member
		/// is inserted as type USER with the value as its email.
		/// </summary>
		private void SaveExternalGroupMembers(DirectoryService directoryService,Func<DirectoryService> getDirectoryService, IConnectorEntity entity, GroupedNameValueCollectionKey membersField,
			string membersRoleName, string groupId, bool throwExceptions, IEntity existingEntity = null)
		{
			IEnumerable<StringValue> originalMemberIdentifiers;
			if (existingEntity != null && existingEntity.Contains(membersField))
				originalMemberIdentifiers = existingEntity.GetValue<MultiValue<StringValue>>(membersField).Value;
			else
				originalMemberIdentifiers = Enumerable.Empty<StringValue>().ToArray();

			// Add or Remove Group Members
			if (entity.Contains(membersField) || (!entity.Contains(membersField) && originalMemberIdentifiers.Any()))
			{
				StringValue[] updatedMemberIdentifiers = entity.Contains(membersField)
					? entity.GetValue<MultiValue<StringValue>>(membersField).Value.ToArray()
					: Enumerable.Empty<StringValue>().ToArray();

				var membershipToRemove = new HashSet<StringValue>(originalMemberIdentifiers);
				var membershipToAdd = new HashSet<StringValue>(updatedMemberIdentifiers);

				membershipToRemove.ExceptWith(updatedMemberIdentifiers);
				membershipToAdd.ExceptWith(originalMemberIdentifiers);

				// The loop converts each StringValue to string with an explicit cast before
				// building the request.
				foreach (string memberIdentifier in from StringValue stringValue in membershipToRemove select (string) stringValue)
				{
					MembersResource.DeleteRequest deleteRequest = directoryService.Members.Delete(groupId, memberIdentifier);

                    BackoffRetry(GoogleCommunicatorResources.ExternalMembersDeleteExecuteCallName, throwExceptions, deleteRequest.Execute, () => directoryService = getDirectoryService(), out string membersDeleteResult);
				}

				foreach (string memberIdentifier in from StringValue stringValue in membershipToAdd select (string) stringValue)
				{
					// The identifier goes straight into Email rather than through the id/email
					// setters used for internal members.
					var productMemberEntry = new Member
					{
						Type = "USER",
						Role = membersRoleName,
						Email = memberIdentifier
					};
					MembersResource.InsertRequest insertRequest = directoryService.Members.Insert(productMemberEntry, groupId);

					BackoffRetry(GoogleCommunicatorResources.ExternalMembersInsertExecuteCallName, throwExceptions, insertRequest.Execute, () => directoryService = getDirectoryService(), out Member createMemberResource);
				}
			}
		}
	}
}

/*
 * Applies identity changes to the Google Directory and Calendar APIs and reads user mail settings
 * back. It reconciles a user's aliases, applies calendar ACL changes in three styles (repository
 * DN lookup, RDN value, or XML rule elements), fetches one user, pages calendar resources, and
 * reads Gmail settings through the GData mail-settings client. Every remote call goes through
 * BackoffRetry with a call name, a throw flag, the call itself, and a callback that fetches a
 * fresh service or client. Each callback reassigns the captured variable, so requests built
 * afterwards use the replacement. The ACL paths first diff the repository entity against the
 * connector entity, then issue deletes and inserts per role in the fixed order none,
 * freeBusyReader, reader, writer, owner.
 */
#region

using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Xml;
using Google.Apis.Admin.Directory.directory_v1;
using Google.Apis.Admin.Directory.directory_v1.Data;
using Google.Apis.Calendar.v3;
using Google.Apis.Calendar.v3.Data;
using Google.Apis.Groupssettings.v1;
using Google.GData.Apps;
using Google.GData.Apps.GoogleMailSettings;
using ZenmeDor;
using ZenmeDor.IO;
using ZenmeDor.Logging;
using ZenmeDor.Notification;
using Elmerio.IdentityBroker.Entity;
using User = Google.Apis.Admin.Directory.directory_v1.Data.User;

#endregion

namespace Elmerio.Product.IdentityBroker
{
    public partial class GoogleAgent : IGoogleAgent
    {
        /// <summary>
        /// Brings the user's aliases in Google in line with the updated entity by diffing the alias
        /// lists of the original and updated entities. Only the differences become Delete and
        /// Insert calls, so aliases present on both sides are never touched.
        /// </summary>
        private void SaveUserAliases(IEntity originalEntity, IConnectorEntity updatedEntity, DirectoryService directoryService,
            Func<DirectoryService> getDirectoryService, string primaryEmail, bool throwExceptions)
        {

            // A missing aliases field counts as an empty list. If neither entity has the field,
            // both sets are empty and no remote call is made.
            var originalAliases = originalEntity.Contains(GoogleUserFields.AliasesField)
                ? StringFactory.CreateComponent(originalEntity.GetValue<MultiValue<StringValue>>(GoogleUserFields.AliasesField)).ToArray()
                : Enumerable.Empty<string>().ToArray();
            var updatedAliases = updatedEntity.Contains(GoogleUserFields.AliasesField)
                ? StringFactory.CreateComponent(updatedEntity.GetValue<MultiValue<StringValue>>(GoogleUserFields.AliasesField)).ToArray()
                : Enumerable.Empty<string>().ToArray();

            // The HashSets collapse duplicate aliases, so each alias is requested at most once.
            var toRemove = new HashSet<string>(originalAliases);
            var toAdd = new HashSet<string>(updatedAliases);

            // Example: original {a, b} and updated {b, c} give toRemove {a} and toAdd {c}.
            toRemove.ExceptWith(updatedAliases);
            toAdd.ExceptWith(originalAliases);

            // Removals run before insertions. Each failure is handled by BackoffRetry according to
            // throwExceptions, so with false one failed alias does not stop the rest.
            foreach (var alias in toRemove)
            {
                var request = directoryService.Users.Aliases.Delete(primaryEmail, alias);

                string dummy;

                BackoffRetry(GoogleCommunicatorResources.UsersAliasesDeleteCallName, throwExceptions, request.Execute,
                    () =>
                    {
                        // Reassigning the parameter means every request built later in this loop
                        // and in the insert loop uses the replacement service.
                        directoryService = getDirectoryService();
                    },
                    out dummy);
            }

            foreach (var alias in toAdd)
            {
                var request = directoryService.Users.Aliases.Insert(new Alias
                {
                    AliasValue = alias
                }, primaryEmail);

                Alias dummy;

                BackoffRetry(GoogleCommunicatorResources.UsersAliasesInsertCallName, throwExceptions, request.Execute,
                    () =>
                    {
                        directoryService = getDirectoryService();
                    },
                    out dummy);
            }
        }

        /// <summary>
        /// Routes the agent's configured customer or domain into a list request through the
        /// matching setter. Exactly one setter is invoked per call.
        /// </summary>
        private void SetRequestType(ListRequestType requestType, Action<string> setCustomer, Action<string> setDomain)
        {
            if (setCustomer == null)
                throw new ArgumentNullException(nameof(setCustomer));
            if (setDomain == null)
                throw new ArgumentNullException(nameof(setDomain));

            switch (requestType)
            {
                case ListRequestType.Customer:
                    setCustomer(_AgentInformation.Customer);
                    break;
                case ListRequestType.Domain:
                    setDomain(_AgentInformation.Domain);
                    break;
                default:
                    // Any enum value other than Customer or Domain is rejected, so neither setter
                    // runs.
                    throw new ArgumentOutOfRangeException(nameof(requestType));
            }
        }

        /// <summary>
        /// Runs an action and decides whether its failure matters. For a primary call the original
        /// exception is rethrown with its stack intact. For any other call it is logged at warning
        /// severity and verbose level, and execution continues in the caller.
        /// </summary>
        private void ThrowIfPrimaryCall(bool primaryCall, Action throwException)
        {
            try
            {
                throwException();
            }
            catch (Exception ex)
            {
                if (primaryCall)
                    throw;

                _MessageService.LogException(ex, SeverityType.Warning, LoggingLevel.Verbose, GoogleCommunicatorResources.GoogleAgentModuleName);
            }
        }

        /// <summary>
        /// Applies a calendar's ACL diff where members are given as DNs. Each DN is resolved to an
        /// e-mail address through the user and group adapter repositories, and that address becomes
        /// the rule scope.
        /// </summary>
        private void UpdateGroupAclDNMethod(IConnectorEntity calendarEntity, IEntity repositoryEntity, CalendarService calendarService, Func<CalendarService> getCalendarService,
            string calendarId, IAdapterEntityPartitionUpdatableContext userAdapterRepository, IAdapterEntityPartitionUpdatableContext groupAdapterRepository, bool throwExceptions,
            AdapterEntityValueCollectionKey primaryEmailUserAdapterField, AdapterEntityValueCollectionKey emailGroupAdapterField)
        {
            var comparedDns = AclDnComparer.Compare(repositoryEntity, calendarEntity);

            // The calendar's current rules are fetched only when the comparison reports deletions.
            // Deletes need existing rule ids, while inserts do not, so an add-only change skips
            // this remote read.
            var calendarDns = comparedDns.Deletes ? GetAclRules(calendarService, getCalendarService, calendarId) : Enumerable.Empty<AclRule>();
            // The sorted result is used below as a per-role lookup from a scope value (the e-mail)
            // to the rule id passed to Acl.Delete.
            var sortedAcl = AclSorter.Transform(calendarDns);

            // Materialised once because it is searched for every repository entity in both filters
            // below.
            var allDns = comparedDns.AllDns.ToArray();

            // Only repository entries that carry an e-mail field can become an ACL scope. The
            // dictionaries map DN to e-mail, and ToDictionary throws if a repository holds the same
            // DN twice.
            var userEntities = userAdapterRepository.Entities
                .Where(entity => allDns.Contains(entity.DN))
                .Where(entity => entity.Contains(primaryEmailUserAdapterField))
                .ToDictionary(entity => entity.DN, entity => entity.GetValue<StringValue>(primaryEmailUserAdapterField).Value);
            // A DN found in both dictionaries is treated as a user in UpdateGroupAclDnForRole,
            // because the user lookup is tried first.
            var groupEntities = groupAdapterRepository.Entities
                .Where(entity => allDns.Contains(entity.DN))
                .Where(entity => entity.Contains(emailGroupAdapterField))
                .ToDictionary(entity => entity.DN, entity => entity.GetValue<StringValue>(emailGroupAdapterField).Value);

            // Receives every compared DN together with the DNs that did resolve, before any change
            // is sent.
            _MissingAclDnsLogger.LogMissingItems(calendarId, allDns, userEntities.Keys, groupEntities.Keys);
            // One call per role in a fixed order. Each call handles only the deletes and adds the
            // comparison assigned to that role.
            UpdateGroupAclDnForRole(calendarService, getCalendarService, calendarId, comparedDns.None, userEntities, groupEntities,
                sortedAcl.None, "none", throwExceptions);
            UpdateGroupAclDnForRole(calendarService, getCalendarService, calendarId, comparedDns.FreeBusyReader, userEntities, groupEntities,
                sortedAcl.FreeBusyReader, "freeBusyReader", throwExceptions);
            UpdateGroupAclDnForRole(calendarService, getCalendarService, calendarId, comparedDns.Reader, userEntities, groupEntities,
                sortedAcl.Reader, "reader", throwExceptions);
            UpdateGroupAclDnForRole(calendarService, getCalendarService, calendarId, comparedDns.Writer, userEntities, groupEntities,
                sortedAcl.Writer, "writer", throwExceptions);
            UpdateGroupAclDnForRole(calendarService, getCalendarService, calendarId, comparedDns.Owner, userEntities, groupEntities,
                sortedAcl.Owner, "owner", throwExceptions);
        }

        /// <summary>
        /// Sends the deletes and adds for a single role. DNs are resolved to e-mail addresses
        /// through the two dictionaries, and a DN that resolves to nothing is skipped without
        /// error.
        /// </summary>
        private void UpdateGroupAclDnForRole(CalendarService calendarService, Func<CalendarService> getCalendarService, string calendarId,
            AclComparedDns comparedDns, IDictionary<DistinguishedName, string> matchingRepositoryUsers,
            IDictionary<DistinguishedName, string> matchingRepositoryGroups, IDictionary<string, string> sortedAclDictionary, string aclRole,
            bool throwExceptions)
        {
            //loop through deletes
            foreach (var dn in comparedDns.Deletes)
            {
                string value;
                // Users are tried first, then groups. When the user lookup succeeds, the group
                // lookup is short-circuited and value keeps the user's e-mail.
                if (!matchingRepositoryUsers.TryGetValue(dn, out value) && !matchingRepositoryGroups.TryGetValue(dn, out value)) continue;

                string foundSortedAclDictionaryItem;
                // No existing rule for this address in this role means there is nothing to delete,
                // so the DN is skipped rather than treated as an error.
                if (!sortedAclDictionary.TryGetValue(value, out foundSortedAclDictionaryItem))
                    continue;
                var deleteRequest = calendarService.Acl.Delete(calendarId, foundSortedAclDictionaryItem);

                object dummy;
                BackoffRetry(
                    GoogleCommunicatorResources.CalendarAclDeleteExecuteCallName, throwExceptions, deleteRequest.Execute,
                    () =>
                    {
                        calendarService = getCalendarService();
                    },
                    out dummy);
            }
            //loop through adds
            foreach (var id in comparedDns.Adds)
            {
                // The scope type follows whichever dictionary matched. Example: a DN present only
                // in the group map gives Type "group" with that group's e-mail.
                string foundRepositoryItem;
                string scopeType;
                if (matchingRepositoryUsers.TryGetValue(id, out foundRepositoryItem))
                    scopeType = "user";
                else if (matchingRepositoryGroups.TryGetValue(id, out foundRepositoryItem))
                    scopeType = "group";
                else continue;

                var rule = new AclRule
                {
                    Role = aclRole,
                    Scope = new AclRule.ScopeData
                    {
                        Type = scopeType,
                        Value = foundRepositoryItem
                    }
                };
                var request = calendarService.Acl.Insert(rule, calendarId);

                AclRule dummy;
                BackoffRetry(
                    GoogleCommunicatorResources.CalendarAclInsertExecuteCallName, throwExceptions, request.Execute,
                    () =>
                    {
                        calendarService = getCalendarService();
                    },
                    out dummy);
            }
        }

        #region UpdateGroupAcl

        /// <summary>
        /// Role-level update where the scope value comes from the DN itself through
        /// _SelectRdnValue, with no repository lookup.
        /// </summary>
        private void UpdateGroupAclEmailForRole(CalendarService calendarService, Func<CalendarService> getCalendarService, string calendarId,
            AclComparedDns comparedDns, IDictionary<string, string> sortedAclDictionary, string aclRole, bool throwExceptions)
        {
            //loop through deletes
            foreach (var id in comparedDns.Deletes)
            {
                var scopeIdentity = _SelectRdnValue(id);

                string foundSortedAclDictionaryItem;
                // Unlike the DN variant, a delete with no matching rule throws outright. This
                // exception is raised before BackoffRetry, so throwExceptions does not suppress
                // it.
                if (!sortedAclDictionary.TryGetValue(scopeIdentity, out foundSortedAclDictionaryItem))
                    throw new Exception(string.Format(GoogleCommunicatorResources.AclNotFoundTemplate, calendarId, scopeIdentity));
                var dnrequest = calendarService.Acl.Delete(calendarId, foundSortedAclDictionaryItem);

                string dummy;
                BackoffRetry(
                    GoogleCommunicatorResources.CalendarAclDeleteExecuteCallName, throwExceptions, dnrequest.Execute,
                    () =>
                    {
                        calendarService = getCalendarService();
                    },
                    out dummy);
            }
            //loop through adds
            foreach (var id in comparedDns.Adds)
            {
                // The scope type is inferred from the DN's text, case-insensitively, with "user"
                // checked before "group". A DN containing both words becomes a user scope, and one
                // containing neither is skipped.
                string scopeType = null;
                var safeString = id.ToSafeString();
                if (safeString.Contains("user", StringComparison.InvariantCultureIgnoreCase))
                    scopeType = "user";
                else if (safeString.Contains("group", StringComparison.InvariantCultureIgnoreCase))
                    scopeType = "group";
                if (scopeType == null)
                    continue;

                var scopeIdentity = _SelectRdnValue(id);

                var rule = new AclRule
                {
                    Role = aclRole,
                    Scope = new AclRule.ScopeData
                    {
                        Type = scopeType,
                        Value = scopeIdentity
                    }
                };
                var request = calendarService.Acl.Insert(rule, calendarId);

                AclRule dummy;
                BackoffRetry(
                    GoogleCommunicatorResources.CalendarAclInsertExecuteCallName, throwExceptions, request.Execute,
                    () =>
                    {
                        calendarService = getCalendarService();
                    },
                    out dummy);
            }
        }


        private void UpdateGroupAclEmailMethod(IConnectorEntity calendarEntity, IEntity repositoryEntity, CalendarService calendarService,
            Func<CalendarService> getCalendarService, string calendarId, bool throwExceptions)
        {
            // Same diff and sort as the DN method. Only the resolution of scope values differs,
            // which is handled inside UpdateGroupAclEmailForRole.
            var comparedDns = AclDnComparer.Compare(repositoryEntity, calendarEntity);

            var calendarDns = comparedDns.Deletes ? GetAclRules(calendarService, getCalendarService, calendarId) : Enumerable.Empty<AclRule>();
            var sortedAcl = AclSorter.Transform(calendarDns);
            UpdateGroupAclEmailForRole(calendarService, getCalendarService, calendarId, comparedDns.None, sortedAcl.None, "none", throwExceptions);
            UpdateGroupAclEmailForRole(calendarService, getCalendarService, calendarId, comparedDns.FreeBusyReader, sortedAcl.FreeBusyReader,
                "freeBusyReader", throwExceptions);
            UpdateGroupAclEmailForRole(calendarService, getCalendarService, calendarId, comparedDns.Reader, sortedAcl.Reader, "reader", throwExceptions);
            UpdateGroupAclEmailForRole(calendarService, getCalendarService, calendarId, comparedDns.Writer, sortedAcl.Writer, "writer", throwExceptions);
            UpdateGroupAclEmailForRole(calendarService, getCalendarService, calendarId, comparedDns.Owner, sortedAcl.Owner, "owner", throwExceptions);
        }

        #endregion

        /// <summary>
        /// Applies ACL changes described as XML rule elements. Adds are sent first, then deletes,
        /// then updates, and the rules returned by successful adds and updates are written back to
        /// the entity.
        /// </summary>
        private void UpdateGroupAclXmlMethod(IConnectorEntity groupEntity, IEntity repositoryEntity, CalendarService calendarService,
            Func<CalendarService> getCalendarService, string calendarEmail, bool throwExceptions)
        {
            var comparedXml = AclXmlComparer.Compare(repositoryEntity, groupEntity);

            var calendarRules = new List<AclRule>();

            //loop through and perform the add actions
            foreach (var elem in comparedXml.Adds)
            {
                // Builds the AclRule sent to Google from the XML element.
                var rule = AclXmlFactory.CreateComponent(elem);

                var request = calendarService.Acl.Insert(rule, calendarEmail);

                AclRule result;
                // Only a call for which BackoffRetry returns true contributes its returned rule. A
                // failed insert under throwExceptions false is left out of the written list.
                if (BackoffRetry(GoogleCommunicatorResources.CalendarAclInsertExecuteCallName, throwExceptions, request.Execute,
                    () =>
                    {
                        calendarService = getCalendarService();
                    }, out result))
                {
                    calendarRules.Add(result);
                }
            }

            //loop through and perform the delete actions
            foreach (var elem in comparedXml.Deletes)
            {
                // Deletes address the rule directly by the element's id attribute, so no
                // current-rule fetch is needed here.
                var id = elem.AttributeValue(CommunicatorConstants.IdAttributeName);
                var request = calendarService.Acl.Delete(calendarEmail, id);

                string dummy;
                BackoffRetry(
                    GoogleCommunicatorResources.CalendarAclDeleteExecuteCallName, throwExceptions, request.Execute,
                    () =>
                    {
                        calendarService = getCalendarService();
                    },
                    out dummy);
            }

            foreach (var elem in comparedXml.Updates)
            {
                var ourRule = AclXmlFactory.CreateComponent(elem);

                // The update targets the id carried by the rule built from the element.
                var request = calendarService.Acl.Update(ourRule, calendarEmail, ourRule.Id);

                AclRule result;
                if (BackoffRetry(GoogleCommunicatorResources.CalendarAclUpdateExecuteCallName, throwExceptions, request.Execute,
                    () =>
                    {
                        calendarService = getCalendarService();
                    }, out result))
                {
                    calendarRules.Add(result);
                }
            }
            // The stored field holds only rules returned by this run's successful inserts and
            // updates. Rules not in the diff, and deleted rules, are absent from it.
            groupEntity.SetValue(GoogleCalendarFields.AclsField, AclRuleXmlAdapter.Transform(calendarRules));
        }

        /// <summary>
        /// Fetches one directory user by key. The null check runs before any request is built.
        /// </summary>
        private User UserGet(DirectoryService directoryService, string userKey)
        {
            if (userKey == null)
                throw new ArgumentNullException(nameof(userKey));

            var getRequest = directoryService.Users.Get(userKey);

            User result;
            // Failures always propagate, because the throw flag is true. The empty callback leaves
            // the service unchanged between attempts.
            BackoffRetry(GoogleCommunicatorResources.UsersGetExecuteCallName, true, getRequest.Execute,
                () => { },
                out result);

            return result;
        }

        /// <summary>
        /// Lazily yields calendar resources one page at a time, each page paired with its ACL data.
        /// Nothing is requested until the caller enumerates, and each MoveNext fetches at most one
        /// page.
        /// </summary>
        private IEnumerable<IEnumerable<IConnectorEntity>> CalendarGetPages(ManageAclMethod manageAclMethod, Func<DirectoryService> getCalendarResourceService,
            CalendarEntityAdapter calendarEntityAdapter, AclRuleEntityAdapter aclRuleAdapter, CancellationToken cancellationToken)
        {
            // Passed into every page so that each page can obtain calendar services on demand.
            Func<CalendarService> getCalendarService = () => GetCalendarService(CalendarService.Scope.Calendar);
            // One bag is shared across all pages of this enumeration and handed to each
            // CalendarGetPageWithAcls call.
            var calendarServices = new ConcurrentBag<CalendarService>();

            var calendarResourceService = getCalendarResourceService();
            var listRequest = calendarResourceService.Resources.Calendars.List(_AgentInformation.Customer);

            while (true)
            {
                // Cancellation is checked before each page request, so a cancel stops the listing
                // between pages.
                cancellationToken.ThrowIfCancellationRequested();

                CalendarResources resources;
                BackoffRetry(GoogleCommunicatorResources.CalendarResourcesRetrieveAllCalendarResourcesCallName, true, listRequest.Execute,
                    () =>
                    {
                        calendarResourceService = getCalendarResourceService();
                    },
                    out resources);

                // An empty or null item list ends the enumeration, even if a next-page token was
                // returned.
                if (!resources.Items.ReturnNonNullCollection().Any())
                {
                    yield break;
                }

                // The page is yielded before the next token is checked, so the last non-empty page
                // is always produced.
                yield return CalendarGetPageWithAcls(getCalendarService, calendarServices, resources.Items, manageAclMethod, calendarEntityAdapter,
                    aclRuleAdapter);

                // Without a next token the listing is complete. Otherwise the token is set on the
                // same request and the loop fetches the following page.
                if (string.IsNullOrEmpty(resources.NextPageToken))
                {
                    yield break;
                }

                listRequest.PageToken = resources.NextPageToken;
                resources = null;
            }
        }

        /// <summary>
        /// Collects the requested parts of a user's Gmail settings into one UserSettings. Each flag
        /// enables one independent remote read, and a part that is not requested keeps its default
        /// below.
        /// </summary>
        private async Task<UserSettings> InnerUserSettingsGet(bool getLabels, Func<Task<GoogleMailSettingsService>> getClient, string username,
            bool getSendAs, bool getForwarding, bool getPop, bool getImap, bool getVacation, bool getSignature, bool getDelegation)
        {
            // Defaults for parts that are not requested: false for flags, null for values, and an
            // empty sequence for delegates.
            IEnumerable<string> labels = null;
            IEnumerable<UserSendAs> sendAsAddresses = null;
            bool forwardingEnabled = false;
            string forwardTo = null;
            string forwardAction = null;
            bool popEnabled = false;
            string popEnableFor = null;
            string popAction = null;
            bool imapEnabled = false;
            bool vacationEnabled = false;
            string vacationSubject = null;
            string vacationMessage = null;
            bool vacationContactsOnly = false;
            bool vacationDomainOnly = false;
            DateTime? vacationStartDate = null;
            DateTime? vacationEndDate = null;
            string signature = null;
            IEnumerable<string> delegates = Enumerable.Empty<string>();
            // The client is awaited once and reused for every read. Only a retry callback replaces
            // it.
            var client = await getClient();

            if (getLabels)
            {
                // Label paging sets the offset to 100 times (page − 1): page 1 reads from 0 and
                // page 2 from 100. The loop repeats while a page returns exactly 100 entries.
                // Example: 250 labels give pages of 100, 100 and 50, then stop. Exactly 100 labels
                // cost one extra request that returns 0 entries.
                BackoffRetry("RetrieveLabels", true, () =>
                {
                    AppsExtendedEntry[] responses = null;
                    int page = 1;
                    AppsExtendedFeed response = null;
                    const int maxResults = 100;
                    do
                    {
                        //retrieve current page
                        client.CurrentOffset = maxResults*(page - 1);
                        response = client.RetrieveLabels(username,
                            new AppsQuery
                            {

                            });

                        //add this page of results to our collection
                        if (responses == null)
                            responses = response.Entries.ToArray();
                        else
                            responses = responses.Concat(response.Entries).ToArray();

                        //navigate to the next page of results, unless we have no entries or we have reached our max pages
                        page++;
                    } while (response.Entries.Count() == maxResults);

                    //return the entries we have fetched
                    return responses != null
                        ? responses.Select(entry => entry.getPropertyValueByName("label"))
                        : null;
                }, () =>
                {
                    // The callback is synchronous, so it blocks on the client task. The new client
                    // is used by this and all later reads in the method.
                    client = getClient().Result;
                }, out labels);
            }

            if (getSendAs)
            {
                BackoffRetry("RetrieveSendAs", true, () =>
                {
                    AppsExtendedEntry[] responses = null;
                    int page = 1;
                    AppsExtendedFeed response = null;
                    const int maxResults = 100;
                    do
                    {
                        //retrieve current page
                        client.CurrentOffset = maxResults*(page - 1);
                        response = client.RetrieveSendAs(username,
                            new AppsQuery
                            {

                            });

                        //add this page of results to our collection
                        if (responses == null)
                            responses = response.Entries.ToArray();
                        else
                            responses = responses.Concat(response.Entries).ToArray();

                        //navigate to the next page of results, unless we have no entries or we have reached our max pages
                        page++;
                    } while (response.Entries.Count() == maxResults);
                    // Send-as attributes that are absent default to not default and enabled.
                    // XmlConvert.ToBoolean accepts only "true", "false", "1" or "0" and throws on
                    // anything else.
                    return responses != null
                        ? responses.Select(item =>
                            new UserSendAs(item.getPropertyValueByName("address"), item.getPropertyValueByName("name"),
                                XmlConvert.ToBoolean(item.getPropertyValueByName("isDefault") ?? "false"),
                                XmlConvert.ToBoolean(item.getPropertyValueByName("isEnable") ?? "true"),
                                item.getPropertyValueByName("replyTo"))).ToArray()
                        : null;
                }, () =>
                {
                    client = getClient().Result;
                }, out sendAsAddresses);
            }

            if (getForwarding)
            {
                AppsExtendedEntry response;
                BackoffRetry("RetrieveForwarding", true, () => client.RetrieveForwarding(username),
                    () =>
                    {
                        client = getClient().Result;
                    },
                    out response);
                // An absent enable flag means forwarding is off. The target and action are read
                // only when forwarding is on, so otherwise they stay null.
                forwardingEnabled = XmlConvert.ToBoolean(response.getPropertyValueByName("enable") ?? "false");
                if (forwardingEnabled)
                {
                    forwardTo = response.getPropertyValueByName("forwardTo");
                    forwardAction = response.getPropertyValueByName("action");
                }
            }

            if (getPop)
            {
                AppsExtendedEntry response;
                BackoffRetry("RetrievePop", true, () => client.RetrievePop(username),
                    () =>
                    {
                        client = getClient().Result;
                    },
                    out response);
                // As with forwarding, enableFor and action are read only when POP is reported
                // enabled.
                popEnabled = XmlConvert.ToBoolean(response.getPropertyValueByName("enable") ?? "false");
                if (popEnabled)
                {
                    popEnableFor = response.getPropertyValueByName("enableFor");
                    popAction = response.getPropertyValueByName("action");
                }
            }

            if (getImap)
            {
                AppsExtendedEntry response;
                BackoffRetry("RetrieveImap", true, () => client.RetrieveImap(username),
                    () =>
                    {
                        client = getClient().Result;
                    },
                    out response);
                // Only the on/off state is read for IMAP.
                imapEnabled = XmlConvert.ToBoolean(response.getPropertyValueByName("enable") ?? "false");
            }

            if (getVacation)
            {
                AppsExtendedEntry response;
                BackoffRetry("RetrieveVacation", true, () => client.RetrieveVacation(username),
                    () =>
                    {
                        client = getClient().Result;
                    },
                    out response);
                // Vacation details are read only when vacation is enabled. The booleans default to
                // false when absent.
                vacationEnabled = XmlConvert.ToBoolean(response.getPropertyValueByName("enable") ?? "false");
                if (vacationEnabled)
                {
                    vacationSubject = response.getPropertyValueByName("subject");
                    vacationMessage = response.getPropertyValueByName("message");
                    vacationContactsOnly = XmlConvert.ToBoolean(response.getPropertyValueByName("contactsOnly") ?? "false");
                    vacationDomainOnly = XmlConvert.ToBoolean(response.getPropertyValueByName("domainOnly") ?? "false");
                    var tempVacationStartDate = response.getPropertyValueByName("startDate");
                    if (tempVacationStartDate != null)
                        vacationStartDate = DateTime.ParseExact(tempVacationStartDate, "yyyy-MM-dd", CultureInfo.InvariantCulture);
                    var tempVacationEndDate = response.getPropertyValueByName("endDate");
                    if (tempVacationEndDate != null)
                        vacationEndDate = DateTime.ParseExact(tempVacationEndDate, "yyyy-MM-dd", CultureInfo.InvariantCulture);
                }
            }

            if (getSignature)
            {
                AppsExtendedEntry response;
                BackoffRetry("RetrieveSignature", true, () => client.RetrieveSignature(username),
                    () =>
                    {
                        client = getClient().Result;
                    },
                    out response);
                // The signature is taken as-is and may be null if the property is absent.
                signature = response.getPropertyValueByName("signature");
            }

            if (getDelegation)
            {
                BackoffRetry("RetrieveDelegates", true, () =>
                {
                    AppsExtendedEntry[] responses = null;
                    int page = 1;
                    AppsExtendedFeed response = null;
                    const int maxResults = 100;
                    do
                    {
                        //retrieve current page
                        client.CurrentOffset = maxResults*(page - 1);
                        // This request takes no query object. Paging relies only on the client's
                        // CurrentOffset, with the same 100-per-page stop rule as labels.
                        response = client.RetrieveDelegates(username);

                        //add this page of results to our collection
                        if (responses == null)
                            responses = response.Entries.ToArray();
                        else
                            responses = responses.Concat(response.Entries).ToArray();

                        //navigate to the next page of results, unless we have no entries or we have reached our max pages
                        page++;
                    } while (response.Entries.Count() == maxResults);

                    //return the entries we have fetched
                    return responses != null
                        ? responses.Select(entry => entry.getPropertyValueByName("delegate"))
                        : Enumerable.Empty<string>();
                }, () =>
                {
                    client = getClient().Result;
                }, out delegates);
            }
            // Values whose flags were off reach the constructor as their defaults from the top of
            // the method.
            return new UserSettings(username, labels, sendAsAddresses,
                forwardingEnabled, forwardTo, forwardAction,
                popEnabled, popEnableFor, popAction,
                imapEnabled,
                vacationEnabled, vacationSubject, vacationMessage, vacationContactsOnly, vacationDomainOnly, vacationStartDate, vacationEndDate,
                signature,
                delegates);
        }

        /// <summary>
        /// Evaluated on every access, calling GetGroupsSettingsService with the groups-settings
        /// scope each time rather than storing a result.
        /// </summary>
        GroupssettingsService GroupsSettingsService => GetGroupsSettingsService(GroupssettingsService.Scope.AppsGroupsSettings);
    }
}

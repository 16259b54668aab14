using System.Collections.Generic;
using System.Net;

namespace Elmerio.Product.IdentityBroker;

using ZenmeDor;
using ZenmeDor.Collections;
using ZenmeDor.Notification;
using ZenmeDor.Password;
using Google.Apis.Admin.Directory.directory_v1;
using Google.Apis.Admin.Directory.directory_v1.Data;
using Google.Apis.Auth.OAuth2;
using Google.Apis.Groupssettings.v1.Data;
using Google.Apis.Services;
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using Google.Apis.Groupssettings.v1;
using Group = Google.Apis.Admin.Directory.directory_v1.Data.Group;

public partial class GoogleAgent : IGoogleAgent
{
    public void TestConnection()
    {
        // Test directory query.
        using (var directoryService = GetDirectoryService(new[] { DirectoryService.Scope.AdminDirectoryUserReadonly }))
        {
            var listRequest = directoryService.Users.List();
            if (!string.IsNullOrEmpty(_AgentInformation.Customer))
            {
                listRequest.Customer = _AgentInformation.Customer;
            }
            else if (!string.IsNullOrEmpty(_AgentInformation.Domain))
            {
                listRequest.Domain = _AgentInformation.Domain;
            }
            listRequest.MaxResults = 1;
            var directoryUsers = listRequest.Execute();
        }
    }

    /// <summary>
    /// Takes the values provided in the entity object values and creates an account for the user defining
    /// each field in google.
    /// </summary>
    public void UserAdd(IConnectorEntity[] entities, IEntitySchema schema, IPasswordGenerator passwordGenerator, ISaveEntityResults<IConnectorEntity, GroupedNameValueCollectionKey> results)
    {
        var mapper = new UserEntityMapper(schema);

        var scopes = new List<string>
        {
            DirectoryService.Scope.AdminDirectoryUser
        };

        // Aliases are only written when the schema has a writable aliases field. Only in that case
        // is the alias scope requested, so the credential never asks for more access than the
        // write needs.
        bool manageAliases = schema.ContainsKey(GoogleUserFields.AliasesField) && !schema[GoogleUserFields.AliasesField].ReadOnly;
        if (manageAliases)
        {
            scopes.Add(DirectoryService.Scope.AdminDirectoryUserAlias);
        }

        Func<DirectoryService> getDirectoryService = () => GetDirectoryService(scopes.ToArray());
        ConcurrentBag<DirectoryService> directoryServices = new ConcurrentBag<DirectoryService>();

        try
        {
            Parallel.ForEach(entities, _ParallelOptions, entity =>
            {
                DirectoryService directoryService = directoryServices.TryTakeOrCreate(getDirectoryService);
                // Each entity takes a pooled DirectoryService and returns it to the bag in the
                // finally block, so concurrent iterations never share one client, and clients are
                // reused across entities instead of being rebuilt per call.
                try { BackoffRetryNoResult(GoogleCommunicatorResources.CreateUserCallName, true, () =>
                    {
                        if (!manageAliases)
                        {
                            // Pull aliases out of the entity if this agent doesn't know how to create them.
                            entity.Remove(GoogleUserFields.AliasesField);
                        }

                        // A fresh password is generated only when the caller supplied a generator
                        // and the entity holds the placeholder request text. Any other password
                        // value is sent as given.
                        if (passwordGenerator != null && entity.ContainsKey(GoogleUserFields.Password)
                            && entity[GoogleUserFields.Password] is RequestPasswordCredential passwordCredential
                            && passwordCredential.Value == RequestPasswordCredential.PasswordRequestedText)
                        {
                            // Seeded from the current millisecond (0 to 999). Entities processed
                            // within the same millisecond get the same sequence and so make the
                            // same change-password decision.
                            var rnd = new Random(DateTime.UtcNow.Millisecond);
                            // Change password to true stochastically (if option set to do so).
                            bool bChange = passwordGenerator.ChangePasswords && rnd.NextDouble() < passwordGenerator.ChangePasswordChance;
                            string password = passwordGenerator.CreateNextPassword();
                            entity[GoogleUserFields.Password] = new RequestPasswordCredential(password);
                            if (bChange)
                            {
                                _MessageService.Log($"User '{entity[GoogleUserFields.KeyField]}' has been set to change password on next log in.");
                                entity[GoogleUserFields.ChangePasswordAtNextLoginField] = (BooleanValue)true;
                            }
                        }

                        User user = mapper.Transform(entity);
                        User returnedUser = directoryService.Users.Insert(user).Execute();
                        // Creation, deletion and last-login times come only from the user the
                        // service returns, so they are copied from the returned user and not from
                        // the request.
                        SetReturnedUserFields(schema, mapper.ChangeType(returnedUser), returnedUser);
                        if (manageAliases)
                        {
                            // A new user has no aliases yet: all of the entity's are added.
                            SaveUserAliases(new Entity(), entity, directoryService, getDirectoryService, returnedUser.PrimaryEmail, false);
                        }

                        // A pair of operations that cannot be reliably done in one.
                        NullEmptyExternalIds(returnedUser, user.ExternalIds == null, scopes);
                    }, () => { });
                }
                finally
                {
                    directoryServices.Add(directoryService);
                }
            });
        }
        finally
        {
            // Every client created during the loop ends up back in the bag, so all of them are
            // disposed here even when the parallel loop throws.
            directoryServices.DisposeAll();
        }
    }

    public void UserUpdate(IConnectorEntity[] entities, IEntitySchema schema, IDictionary<MultiKeyValue<GroupedNameValueCollectionKey>, IEntity> matchingEntities, ISaveEntityResults<IConnectorEntity, GroupedNameValueCollectionKey> results)
    {
        var scopes = new List<string>
        {
            DirectoryService.Scope.AdminDirectoryUser
        };
        bool manageAliases = schema.ContainsKey(GoogleUserFields.AliasesField) && !schema[GoogleUserFields.AliasesField].ReadOnly;
        if (manageAliases)
        {
            scopes.Add(DirectoryService.Scope.AdminDirectoryUserAlias);
        }

        Func<DirectoryService> getDirectoryService = () => GetDirectoryService(scopes.ToArray());
        ConcurrentBag<DirectoryService> directoryServices = new ConcurrentBag<DirectoryService>();
        var mapper = new UserEntityMapper(schema);

        try
        {
            // Attempt and update of each user provided and save the updated created user into the given "results" record.
            Parallel.ForEach(entities, _ParallelOptions, entity =>
            {
                DirectoryService directoryService = directoryServices.TryTakeOrCreate(getDirectoryService);
                try
                {
                    BackoffRetryNoResult(GoogleCommunicatorResources.UpdateUserCallName, true, () =>
                    {
                        if (!manageAliases)
                        {
                            // Pull aliases out of the entity if this agent doesn't know how to create them.
                            entity.Remove(GoogleUserFields.AliasesField);
                        }

                        User user = mapper.Transform(entity);
                        // Retrieve the existing user in the case that the new user does not have an External ID and the existing user does.
                        // The API specifically does not allow null values for external IDs.
                        IEntity existingUser = matchingEntities[entity.Key];
                        if (user.ExternalIds == null &&
                            existingUser.GetDynamicProperty(mapper.ExternalIdsField.InformationKey) != null)
                        {
                            // The stored external IDs may carry an empty JSON object left by a
                            // previous clearing request. That empty object is stripped before the
                            // value is sent back, because the update cannot send null for this
                            // field.
                            string emptyObjectJson = EmptyJsonObject(mapper.ExternalIdsField.InformationKey);

                            user.ExternalIds = Google.Apis.Json.NewtonsoftJsonSerializer.Instance.
                                Deserialize<IList<UserExternalId>>(existingUser.GetDynamicProperty(mapper.ExternalIdsField.InformationKey).ToString().Replace(emptyObjectJson, string.Empty).Trim());
                        }

                        // This is a full update keyed by user.Id, so fields missing from the
                        // mapped user are replaced by what the mapper produced.
                        User returnedUser = directoryService.Users.Update(user, user.Id).Execute();
                        SetReturnedUserFields(schema, mapper.ChangeType(returnedUser), returnedUser);
                        if (manageAliases)
                        {
                            SaveUserAliases(existingUser, entity, directoryService, getDirectoryService, returnedUser.PrimaryEmail, true);
                        }
                    }, () => { });
                }
                finally
                {
                    directoryServices.Add(directoryService);
                }
            });
        }
        finally
        {
            directoryServices.DisposeAll();
        }
    }

    public void UserDelete(MultiKeyValue<GroupedNameValueCollectionKey>[] keys, ISaveKeyedResults<MultiKeyValue<GroupedNameValueCollectionKey>> results)
    {
        Func<DirectoryService> getDirectoryService = () => GetDirectoryService(new[] { DirectoryService.Scope.AdminDirectoryUser });
        ConcurrentBag<DirectoryService> directoryServices = new ConcurrentBag<DirectoryService>();

        try
        {
            Parallel.ForEach(keys, _ParallelOptions, key =>
            {
                DirectoryService directoryService = directoryServices.TryTakeOrCreate(getDirectoryService);
                try{
                    // A delete that returns 404 is retried by the shared retry logic. Once all
                    // retries are used up, it throws.
                    BackoffRetryNoResult(GoogleCommunicatorResources.DeleteUserCallName, true, () => directoryService.Users.Delete(key.Key).Execute(), () => { });
                }
                finally
                {
                    directoryServices.Add(directoryService);
                }
            });
        }
        finally
        {
            directoryServices.DisposeAll();
        }
    }

    public IEnumerable<IEnumerable<IConnectorEntity>> UserGetPages(IEntitySchema schema, ListRequestType requestType, string query)
    {
        // Set the remaining entity parameters.
        var mapper = new UserEntityMapper(schema);

        using (DirectoryService directoryService = GetDirectoryService(new[] { DirectoryService.Scope.AdminDirectoryUserReadonly }))
        {
            // An empty token requests the first page. The loop ends when the service returns no
            // next-page token.
            string nextPageToken = string.Empty;

            do
            {
                var listRequest = directoryService.Users.List();
                // Customer takes precedence over Domain. If both are empty, neither is set on the
                // request.
                if (!string.IsNullOrEmpty(_AgentInformation.Customer))
                {
                    listRequest.Customer = _AgentInformation.Customer;
                }
                else if (!string.IsNullOrEmpty(_AgentInformation.Domain))
                {
                    listRequest.Domain = _AgentInformation.Domain;
                }
                listRequest.MaxResults = _AgentInformation.PageSize;
                listRequest.PageToken = nextPageToken;
                listRequest.ViewType = UsersResource.ListRequest.ViewTypeEnum.AdminView;
                if (!string.IsNullOrEmpty(query))
                {
                    listRequest.Query = query;
                }

                Users usersResult = listRequest.Execute();
                nextPageToken = usersResult.NextPageToken;

                User[] array = usersResult.UsersValue;
                // A page with no users yields nothing, but paging still continues while a token is
                // returned.
                if (array != null)
                {
                    IConnectorEntity[] users = array.Select(user => mapper.ChangeType(user)).ToArray();
                    // Pages are yielded lazily, so the DirectoryService stays open until the
                    // caller finishes enumerating or disposes the enumerator.
                    yield return users;
                }
            } while (!string.IsNullOrEmpty(nextPageToken));
        }
    }

    #region GoogleGroupsRequests
    private IEnumerable<IEnumerable<IConnectorEntity>> InternalGetGroupPages(string connectorName, IEntitySchema schema, ListRequestType requestType, bool manageGroupSettings, GroupMembersReadMethod groupMembersReadMethod,
        IAdapterEntityPartitionUpdatableContextFactory adapterPartitionContextFactory,
        Guid? userAdapterId, AdapterEntityValueCollectionKey userIdField,
        Guid? groupAdapterId, AdapterEntityValueCollectionKey groupIdField,
        string[] groupNameSuffixWhitelistFilter,
        bool manageExternalGroupMembers,
        HashSet<string> internalGroupEmailSuffixes)
    {
        var query = schema[GroupEntityFields.NameField.InformationKey].GetAdapterInformation(connectorName);
        int index = query.IndexOf(GoogleCommunicatorResources.CustomerGroupQuerySeparator, StringComparison.OrdinalIgnoreCase);
        // The separator must appear at the very start of the adapter query. A missing separator
        // (-1) or one found later in the string both throw.
        if (index != 0)
        {
            throw new ElmerioDataException(string.Format(GoogleCommunicatorResources.ExtractedCustomerNotFoundMessageTemplate, query));
        }
        // Only the first occurrence of the separator is removed. The rest of the query is used as
        // the customer value.
        string customerOrDomain = query.Remove(index, GoogleCommunicatorResources.CustomerGroupQuerySeparator.Length);

        // We can ignore any remaining search values as they will be null/empty (name rejects 
        // null/empty/wildcard-only values).
        using (DirectoryService directoryService = GetDirectoryService(new[] { DirectoryService.Scope.AdminDirectoryGroupReadonly }))
        {
            // Page token is the key for the next page.
            string nextPageToken = string.Empty;
            var mapper = new GroupEntityMapper(schema);
            
            do
            {
                var listRequest = directoryService.Groups.List();
                listRequest.Customer = customerOrDomain;
                listRequest.PageToken = nextPageToken;
                listRequest.MaxResults = _AgentInformation.PageSize;
                var directoryGroups = listRequest.Execute();
                nextPageToken = directoryGroups.NextPageToken;

                if (directoryGroups.GroupsValue != null)
                {
                    // Internal groups are defined as groups whose email falls in the given list of group suffix organizations.
                    HashSet<string>? internalGroupIds = null;
                    if (groupNameSuffixWhitelistFilter != null && groupNameSuffixWhitelistFilter.Length > 0)
                    {
                        // Arrays are much faster to iterate over, so create one out of the filter.
                        string[] filterstringArray = groupNameSuffixWhitelistFilter.ToArray();
                        var filteredGroupIds =
                            from directoryGroup in directoryGroups.GroupsValue
                            let emailSuffix = directoryGroup.Email.Split('@')[1]
                            where filterstringArray.Contains(emailSuffix, StringComparer.OrdinalIgnoreCase)
                            select directoryGroup.Id;
                        // The whitelist is applied per page, so these IDs only cover the groups in
                        // the current page.
                        internalGroupIds = new HashSet<string>(filteredGroupIds, StringComparer.OrdinalIgnoreCase);
                    }

                    Func<Group, IConnectorEntity> getConnectorEntity = directoryGroup =>
                    {
                        IConnectorEntity newEntity = mapper.Transform(directoryGroup);
                        // When a whitelist is given, a group is internal only if its email suffix
                        // is on that list. Otherwise, internal status is worked out from the
                        // supplied internal email suffixes.
                        newEntity.SetInformation(GroupEntityFields.InternalGroupField, internalGroupIds is not null
                            ? internalGroupIds.Contains(directoryGroup.Id)
                            : IsActiveSecurityGroup(directoryGroup.Email, internalGroupEmailSuffixes));
                        GetAndSetGroupMembers(schema, connectorName, requestType, manageGroupSettings, groupMembersReadMethod, adapterPartitionContextFactory, userAdapterId, userIdField, groupAdapterId, groupIdField, manageExternalGroupMembers, internalGroupEmailSuffixes, directoryService,
                            newEntity, directoryGroup.Id);
                        return newEntity;
                    };

                    // The returned sequence is lazy. Mapping and member lookups run when the
                    // caller enumerates it, and they use directoryService, which must still be
                    // open at that point.
                    IEnumerable<IConnectorEntity> groupResult = internalGroupIds is not null
                        ? InternalGetPageWithGroupName(internalGroupIds, directoryGroups.GroupsValue, getConnectorEntity)
                        : directoryGroups.GroupsValue.Select(getConnectorEntity);

                    yield return groupResult;
                }
            } while (!string.IsNullOrEmpty(nextPageToken));
        }
    }
    #endregion

    #region Helper functions
    private void NullEmptyExternalIds(User user, bool externalIdsCleared, IEnumerable<string> scopes)
    {
        // Manual call - set external Ids to null for the user created - not a whole user entity replacement because
        // the API explicitly doesn't allow a null value for external Ids. It just gets set to the empty JSON fragment {}
        // which is likely easily cleared with a subsequent user update call.
        if (externalIdsCleared)
        {
            var url = $"https://www.googleapis.com/admin/directory/v1/users/{user.Id}";
            // This blocks synchronously on the async request. The response status is not checked,
            // so a failed PUT produces no error here.
            ManualAPIRequestAsync(@"{'externalIds': null}", url, scopes).Wait();
        }
    }

    private async Task<HttpResponseMessage> ManualAPIRequestAsync(string jsonContent, string url, IEnumerable<string> scopes)
    {
        // A new credential and token are fetched for every manual request, using the same scopes
        // as the calling operation.
        using (var client = new HttpClient())
        {
            var credential = GetServiceCredential(_AgentInformation, scopes);
            await credential.RequestAccessTokenAsync(System.Threading.CancellationToken.None);

            // Setup a call to set the external Ids to null.
            client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", credential.Token.AccessToken);
#pragma warning disable ASYNC0003
            return await client.PutAsync(url, new StringContent(jsonContent, Encoding.UTF8, "application/json"));
#pragma warning restore ASYNC0003
        }
    }

    private static void FixGroupsSettingRequest<TRequest>(GroupssettingsBaseServiceRequest<TRequest> getRequest)
    {
        // Google groups have an atrocious API for deserialising custom metadata into custom
        // schemas (which is actually necessary here). You must set "Alt" to "Json" in the request
        // object to get the service to deserialise the metadata into the strings expected.
        getRequest.Alt = GroupssettingsBaseServiceRequest<TRequest>.AltEnum.Json;
    }

    private static IAdapterEntityPartitionUpdatableContext GetAdapterRepository(IAdapterEntityPartitionUpdatableContextFactory adapterEntityPartitionContextFactory, Guid? adapterId)
    {
        // With no adapter ID, a dummy context is returned instead of null, so callers never need a
        // null check.
        if (adapterId.HasValue)
        {
            return adapterEntityPartitionContextFactory.CreateComponent(new AdapterEntityPartitionContextFactoryInformation(adapterId.Value));
        }

        return new DummyAdapterEntityPartitionUpdatableContext();
    }

    private static ServiceAccountCredential GetServiceCredential(IGoogleAgentInformation agentInformation, IEnumerable<string> scopes)
    {
        // The key file is loaded again on every call. Each credential, and so each client, reads
        // the certificate separately.
        var certificate = new X509Certificate2(agentInformation.KeyFileName, agentInformation.KeyPassword, X509KeyStorageFlags.Exportable | X509KeyStorageFlags.PersistKeySet);
        var initializer = new ServiceAccountCredential.Initializer(agentInformation.ClientId)
        {
            User = agentInformation.ServiceAccountName,
            Scopes = scopes
        };
        return new ServiceAccountCredential(initializer.FromCertificate(certificate));
    }

    private static async Task<Google.GData.Client.GDataRequestFactory> GetServiceFactory(IGoogleAgentInformation agentInformation, IEnumerable<string> scopes, params string[] customHeaders)
    {
        var credential = GetServiceCredential(agentInformation, scopes);
        await credential.RequestAccessTokenAsync(System.Threading.CancellationToken.None);

        var factory = new Google.GData.Client.GDataRequestFactory("agent");
        factory.CustomHeaders.Add($"Authorization: Bearer {credential.Token.AccessToken}");
        Visitor.Visit(customHeaders, header => factory.CustomHeaders.Add(header));
        return factory;
    }

    private static BaseClientService.Initializer GetServiceInitializer(IGoogleAgentInformation agentInformation, IEnumerable<string> scopes)
    {
        var credential = GetServiceCredential(agentInformation, scopes);
        var initializer = new BaseClientService.Initializer
        {
            ApplicationName = agentInformation.GoogleApplicationName,
            HttpClientInitializer = credential
        };
        return initializer;
    }

    /// <summary>
    /// This returns true on success. It returns false after a non-retryable failure or once retries
    /// are exhausted, but only when throwExceptions is false; otherwise those cases throw. With the
    /// default of 6, there are at most six attempts.
    /// </summary>
    private bool BackoffRetry<TResult>(string logEvent, bool throwExceptions, Func<TResult> request, Action newClient,
        out TResult result, int retries = 6)
    {
        if (request == null)
        {
            throw new ArgumentNullException(nameof(request));
        }

        if (retries <= 0)
        {
            throw new ArgumentOutOfRangeException(nameof(retries));
        }

        // Keep track of the last exception because below logic will throw it as the inner exception if all retries fail.
        Exception exception = null;
        // On failure, result stays at default, so callers must check the return value before using
        // it.
        result = default;

        // Loop up to the retries requested by the caller.
        for (int retryCount = 0; retryCount < retries; retryCount++)
        {
            DateTime logEventTime = DateTime.UtcNow;
            try
            {
                _MessageService.Log(string.Format(GoogleCommunicatorResources.BackoffAlgorithmStartedMessageTemplate, logEvent, retryCount, retries), GoogleCommunicatorResources.GoogleAgentModuleName, ZenmeDor.LoggingLevel.Verbose);

                // Returns true if no exception occurred.
                result = request();
                return true;
            }
            catch (InvalidOperationException inex)
            {
                // The google API can iterate over a collection while another thread is modifying it, so retry.
                exception = inex;
                RetrySleepLog(logEvent, retries, retryCount, GoogleCommunicatorResources.GoogleEncounteredEnumerationModifiedMessage);
            }
            catch (Google.GData.Client.GDataRequestException e)
            {
                string reasonMessage;
                var retryResult = ShouldRetryGoogleDataException(e, e.ResponseString, out reasonMessage);
                if (retryResult == RetryType.None)
                {
                    // Below will catch if primaryCall is true and throw otherwise.
                    ThrowIfPrimaryCall(throwExceptions, () =>
                    {
                        throw new Exception(string.Format(GoogleCommunicatorResources.GDataExceptionTemplate, logEvent, e.Message, !throwExceptions, e.ResponseString), e);
                    });
                    return false;
                }

                exception = e;

                // A NewClient result rebuilds the client through the caller's delegate before the
                // next attempt. Callers that pass an empty delegate keep using the same client.
                if (retryResult == RetryType.NewClient)
                {
                    newClient();
                }

                RetrySleepLog(logEvent, retries, retryCount, reasonMessage);
            }
            catch (Google.GoogleApiException e)
            {
                string reasonMessage;
                if (!ShouldRetryGoogleApiException(e, out reasonMessage))
                {
                    // Below will catch if primaryCall is true and throw otherwise.
                    ThrowIfPrimaryCall(throwExceptions, () =>
                    {
                        throw new Exception(string.Format(GoogleCommunicatorResources.GoogleAPIExceptionTemplate, logEvent, e.Message, !throwExceptions), e);
                    });

                    return false;
                }
                exception = e;
                RetrySleepLog(logEvent, retries, retryCount, reasonMessage);
            }
            finally
            {
                // This logs the duration of each attempt, whether it succeeded or failed.
                TimeSpan executionTime = DateTime.UtcNow - logEventTime;
                _MessageService.Log(string.Format(GoogleCommunicatorResources.BackoffAlgorithmCompletedMessageTemplate, logEvent, retryCount, executionTime), GoogleCommunicatorResources.GoogleAgentModuleName, ZenmeDor.LoggingLevel.Verbose);
            }
        }

        // Below will catch if primaryCall is true and throw otherwise.
        ThrowIfPrimaryCall(throwExceptions, () =>
        {
            throw new Exception(string.Format(GoogleCommunicatorResources.RetryExceptionMessageTemplate, logEvent, retries), exception);
        });

        return false;
    }

    // For Google, a backoff delegate that doesn't return a result helps remove clutter.
    private void BackoffRetryNoResult(string logEvent, bool primaryCall, Action request, Action newClient, int retries = 6)
    {
        // The string result is a placeholder that is discarded, and the boolean result is ignored.
        // Failures surface only through exceptions when primaryCall is true.
        BackoffRetry(logEvent, primaryCall, () =>
        {
            request();
            return string.Empty;
        }, newClient, out _, retries);
    }

    #region CalendarsRequests
    private IEnumerable<IConnectorEntity> CalendarGetPageWithAcls(Func<Google.Apis.Calendar.v3.CalendarService> getCalendarService, ConcurrentBag<Google.Apis.Calendar.v3.CalendarService> calendarServices, IEnumerable<Google.Apis.Admin.Directory.directory_v1.Data.CalendarResource> calendars, ManageAclMethod manageAclMethod, CalendarEntityAdapter contactAdapter, AclRuleEntityAdapter aclRuleAdapter)
    {
        // A MaxDegreeOfParallelism of 0 or less leaves the degree of parallelism to PLINQ.
        var calendarQuery = _AgentInformation.MaxDegreeOfParallelism > 0
            ? calendars.AsParallel().WithDegreeOfParallelism(_AgentInformation.MaxDegreeOfParallelism)
            : calendars.AsParallel();

        // The PLINQ query runs lazily and does not keep the calendars' input order.
        return calendarQuery.Select(calendar =>
        {
            var calendarService = calendarServices.TryTakeOrCreate(getCalendarService);
            try
            {
                IConnectorEntity newEntity = contactAdapter.Transform(calendar);

                // Pull the ACL - we need it for Read AND Update - skip it if the schema we got doesn't even create the field.
                if (manageAclMethod != ManageAclMethod.Unknown)
                {
                    // Call the ACL rules just after the Calendar because they're coming back in a set, it'd be an N+1 otherwise.
                    // Use the non-primary version to allow backoff and retry.
                    var rules = GetAclRules(calendarService, getCalendarService, calendar.ResourceEmail);

                    aclRuleAdapter.Merge(newEntity, rules);
                }

                return newEntity;
            }
            finally
            {
                calendarServices.Add(calendarService);
            }
        });
    }
    #endregion

    private IEnumerable<IEnumerable<IConnectorEntity>> DomainContactGetPages(
        Func<Google.GData.Contacts.ContactsService> getContactsService, IEntitySchema schema, string queryUri)
    {
        // A single client is used across all pages. It is replaced only when the retry logic asks
        // for a new client after an unauthorised response.
        Google.GData.Contacts.ContactsService contactsService = getContactsService();
        var contactAdapter = new DomainContactEntityAdapter(schema);
        string localQueryUri = queryUri;
        while (true)
        {
            // The current URI is captured in a local, so a retried attempt queries the same page
            // even after localQueryUri moves on.
            string thisQueryUri = localQueryUri;
            BackoffRetry(GoogleCommunicatorResources.DomainContactsQueryCallName,
                true,
                () =>
                {
                    Google.GData.Contacts.ContactsQuery query = new Google.GData.Contacts.ContactsQuery(thisQueryUri)
                    {
                        NumberToRetrieve = int.MaxValue
                    };
                    return contactsService.Query(query);
                }, () => { contactsService = getContactsService(); },
                out Google.GData.Contacts.ContactsFeed contacts);

            // Break out of the iteration when there are no entries returned.
            // NextChunk may actually return an empty feed so that the calling
            // application can verify there is no more data.
            if (!contacts.Entries.ReturnNonNullCollection().Any()) break;

            yield return contacts.Entries.Cast<Google.GData.Contacts.ContactEntry>().Select(contactAdapter.Transform);

            if (string.IsNullOrEmpty(contacts.NextChunk)) break;
            localQueryUri = contacts.NextChunk;
        }
    }
    #endregion

    private IEnumerable<Google.Apis.Calendar.v3.Data.AclRule> GetAclRules(Google.Apis.Calendar.v3.CalendarService calendarService, Func<Google.Apis.Calendar.v3.CalendarService> getCalendarService, string calendarId)
    {
        string nextPageToken = string.Empty;
        bool first = true;
        int currentRetry = 0;

        do
        {
            // Give up once the retries are exhausted after the first page has been read.
            if (currentRetry >= BackoffRetryCount && !first)
            {
                break;
            }

            // Check for the client timing out or basically any error whatsoever. Give up and try starting again. Keep track
            // of the number of retries for backoff then add some backoff to give Google time to recover.
            if (!BackoffRetry(GoogleCommunicatorResources.DirectoryAclGetCallName, false, () => {
                    var request = calendarService.Acl.List(calendarId);
                    request.PageToken = nextPageToken; // Cannot be null.
                    return request.Execute();
                }, () => { calendarService = getCalendarService(); }, out var aclRules))
            {
                ++currentRetry;
                // Wait longer after each failed attempt, and at least one second.
                Thread.Sleep(Math.Max(BackoffRetryDelayMs * currentRetry, 1000));
                continue;
            }

            // Track whether the first page has been read so that repeated failures eventually stop the loop.
            first = false;

            // The page is copied to a list first, so a null Items value yields no rules.
            var outputRules = aclRules.Items.ReturnNonNullCollection().ToList();

            foreach (var rule in outputRules) yield return rule;

            // This is advanced only after a successful page. A failed page is retried with the
            // same token.
            nextPageToken = aclRules.NextPageToken;
        } while (!string.IsNullOrEmpty(nextPageToken));
    }

    private Google.Apis.Calendar.v3.CalendarService GetCalendarService(params string[] scopes)
    {
        var initializer = GetServiceInitializer(_AgentInformation, scopes);
        return new Google.Apis.Calendar.v3.CalendarService(initializer);
    }

    private async Task<Google.GData.Contacts.ContactsService> GetContactsService()
    {
        var service = new Google.GData.Contacts.ContactsService(_AgentInformation.GoogleApplicationName)
        {
            RequestFactory = await GetServiceFactory(_AgentInformation, new string[] { "http://www.google.com/m8/feeds/contacts/" }, "GData-Version: 3.0")
        };
        return service;
    }

    private DirectoryService GetDirectoryService(params string[] scopes)
    {
        var initializer = GetServiceInitializer(_AgentInformation, scopes);
        return new DirectoryService(initializer);
    }

    /// <summary>
    /// Processes the given distinguished names to figure out which groups should be added as groups and which as users.
    /// This function does not check for any duplications or maintain any record of the distinguishednames that are processed.
    /// </summary>
    private static void ProcessMemberDistinguishedNames(IEnumerable<DistinguishedNameValue> membersDns, IList<DistinguishedNameValue> userDistinguishedNameValues, IList<DistinguishedNameValue> groupDistinguishedNameValues)
    {
        foreach (var memberDistinguishedNameValue in membersDns)
        {
            string dnString = memberDistinguishedNameValue.ToString();

            // Matching is by substring, checking "users" before "groups". A DN containing both
            // words is treated as a user.
            if (dnString.Contains("users", StringComparison.InvariantCultureIgnoreCase))
            {
                userDistinguishedNameValues.Add(memberDistinguishedNameValue);
            }
            else if (dnString.Contains("groups", StringComparison.InvariantCultureIgnoreCase))
            {
                groupDistinguishedNameValues.Add(memberDistinguishedNameValue);
            }
            else
            {
                // A DN containing neither word stops the whole batch with an exception.
                throw new ElmerioDataException(string.Format(GoogleCommunicatorResources.UnknownGroupMembershipDnSuffix, dnString, "users" + GoogleCommunicatorResources.SupportedMemberSuffixSeparator + "groups"));
            }
        }
    }

    private static void SetReturnedUserFields(IEntitySchema schema, IConnectorEntity entity, User returnedUser)
    {
        // Each field is set only when the returned value is present. The lambdas defer .Value so
        // that a missing timestamp is never read.
        entity.SetValue(schema, GoogleUserFields.CreationTimeField, returnedUser.CreationTime.HasValue, () => (TimestampValue)returnedUser.CreationTime.Value);
        entity.SetValue(schema, GoogleUserFields.DeletionTimeField, returnedUser.DeletionTime.HasValue, () => (TimestampValue)returnedUser.DeletionTime.Value);
        entity.SetValue(schema, GoogleUserFields.LastLoginTimeField, returnedUser.LastLoginTime.HasValue, () => (TimestampValue)returnedUser.LastLoginTime.Value);
    }

    private static bool ShouldRetryGoogleApiException(Google.GoogleApiException e, out string reasonMessage)
    {
        bool tempFailure = false;
        reasonMessage = string.Empty;
        // Retry on 404 (any requests which do not return a null result must be idempotent as this may be returning a retry because
        // the request did actually complete the first time)
        if (e.HttpStatusCode == HttpStatusCode.NotFound)
        {
            reasonMessage = GoogleCommunicatorResources.GoogleUnableToFindItemMessage;
            tempFailure = true;
        }
        else if (e.HttpStatusCode == HttpStatusCode.BadRequest)
        {
            if (e.Message.Contains("EntityDoesNotExist"))
            {
                reasonMessage = GoogleCommunicatorResources.GoogleUnableToFindItemMessage;
                tempFailure = true;
            }
        }
        else if (e.HttpStatusCode == HttpStatusCode.Forbidden)
        {
            // userRateLimitExceeded is checked first because it also contains "rateLimitExceeded"
            // as a substring.
            if (e.Message.Contains("userRateLimitExceeded", StringComparison.InvariantCultureIgnoreCase))
            {
                reasonMessage = "userRateLimitExceeded";
                tempFailure = true;
            }
            else if (e.Message.Contains("rateLimitExceeded", StringComparison.InvariantCultureIgnoreCase))
            {
                reasonMessage = "rateLimitExceeded";
                tempFailure = true;
            }
            else if (e.Message.Contains("quotaExceeded", StringComparison.InvariantCultureIgnoreCase))
            {
                reasonMessage = "quotaExceeded";
                tempFailure = true;
            }
        }
        // More occasional issue in newer API (especially group post deletions)
        else if (e.HttpStatusCode == HttpStatusCode.InternalServerError)
        {
            reasonMessage = GoogleCommunicatorResources.InternalGoogleServerError;
            tempFailure = true;
        }

        return tempFailure;
    }


    private static RetryType ShouldRetryGoogleDataException(Google.GData.Client.GDataRequestException e, string responseString,
        out string reasonMessage)
    {
        // Depending on whether this is a GDataRequestException with a nested GDataRequestException
        // or if it's just a straight GDataRequestException we need to look at various levels to get
        // to the next exception.
        var nextLevelException = e.InnerException as Google.GData.Client.GDataRequestException ?? e;
        if (nextLevelException.InnerException is WebException)
        {
            var webException = nextLevelException.InnerException as WebException;
            if (webException is { Status: WebExceptionStatus.ProtocolError })
            {
                // An unauthorised response usually means the token has lapsed, so a new client is
                // requested instead of a plain retry.
                if (webException.Response is HttpWebResponse { StatusCode: HttpStatusCode.Unauthorized })
                {
                    reasonMessage = GoogleCommunicatorResources.GoogleUnauthorisedMessage;
                    return RetryType.NewClient;
                }
                if (webException.Response is HttpWebResponse { StatusCode: HttpStatusCode.ServiceUnavailable })
                {
                    reasonMessage = "serviceUnavailable";
                    return RetryType.Regular;
                }
            }
            else if (webException is { Status: WebExceptionStatus.Timeout })
            {
                reasonMessage = GoogleCommunicatorResources.GoogleTimeoutMessage;
                return RetryType.Regular;
            }
        }

        // This occurs when a unknown object is requested to be deleted in a recurring deletion process.
        // This check is present to handle the specific case that the response gets returned in string form.
        if (responseString is not null && responseString.Contains("1301"))
        {
            reasonMessage = GoogleCommunicatorResources.GoogleUnableToFindItemMessage;
            return RetryType.Regular;
        }

        reasonMessage = string.Empty;
        // Anything not recognised above fails without a retry.
        return RetryType.None;
    }
}

/*
 * Pushes connector changes into the Google Admin Directory and reads users, groups, group members
 * and calendar ACL rules back from Google. The update and delete methods share one pattern. They
 * check arguments and build a scoped service factory. Each item then runs in parallel on a service
 * drawn from a shared bag, the request goes through BackoffRetry, any per-item exception is
 * recorded in the results object, and the service goes back into the bag. Updates first resolve
 * each incoming entity to its stored counterpart through GetMatchingEntities. The private readers
 * are iterators, so no request is sent until a caller enumerates them.
 */
#region

using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Google.Apis.Admin.Directory.directory_v1;
using Google.Apis.Admin.Directory.directory_v1.Data;
using Google.Apis.Auth.OAuth2;
using ZenmeDor;
using ZenmeDor.Collections;
using ZenmeDor.Collections.Interfaces;
using ZenmeDor.Communicator;
using ZenmeDor.Communicator.Interfaces;
using ZenmeDor.Exception;
using ZenmeDor.Logging.Interfaces;
using ZenmeDor.Notification.Core.Interfaces;
using ZenmeDor.Password;
using ZenmeDor.Password.Engine;
using ZenmeDor.Schema;
using ZenmeDor.Scheduling.Job;
using Elmerio.IdentityBroker.Connector.Google.Shared;
using Directory = Google.Apis.Admin.Directory.directory_v1;
using Google.Apis.Groupssettings.v1;
using Group = Elmerio.Product.IdentityBroker.Group;
using System.Threading.Tasks;
using Google.Apis.Calendar.v3;
using Google.Apis.Calendar.v3.Data;
using Google.Apis.Util;

#endregion

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>
    /// Communicator for interacting with Google.
    /// </summary>
    public partial class GoogleAgent : IGoogleAgent
    {
        /// <summary>
        /// Performs an update operation on org units.
        /// </summary>
        /// <param name="entities">The entities.</param>
        /// <param name="results">The results.</param>
        /// <returns></returns>
        public ISaveEntityResults<IConnectorEntity, GroupedNameValueCollectionKey> OrgUnitUpdate(
            IEnumerable<IConnectorEntity> entities,
            ISaveEntityResults<IConnectorEntity, GroupedNameValueCollectionKey> results)
        {
            // Argument checks run before any service is built, so a null input throws straight to
            // the caller instead of being recorded as a per-item failure in results.
            if (entities == null)
            {
                throw new ArgumentNullException("entities");
            }

            if (results == null)
            {
                throw new ArgumentNullException("results");
            }

            // Read once so every parallel iteration builds its lookup key from the same schema
            // key.
            IEntitySchema schema =
                _Connector.ConnectorEntitySchema.Schema;

            // One mapper is shared by all iterations; PatchEntity combines a matched stored entity
            // with the incoming changes into the OrgUnit body sent to Google.
            OrgUnitEntityMapper mapper =
                new OrgUnitEntityMapper(
                    _AgentInformation,
                    _Connector.ConnectorEntitySchema.Fields,
                    _Connector.ConnectorEntitySchema.Validators);

            // Pool shared by the parallel iterations; each iteration holds one service while it
            // works and puts it back in its finally block.
            ConcurrentBag<DirectoryService> directoryServices =
                new ConcurrentBag<DirectoryService>();

            // Org-unit-scoped factory used three ways: by GetMatchingEntities, by TryTakeOrCreate
            // when an iteration needs a service, and by the reset callback handed to BackoffRetry.
            Func<DirectoryService> getDirectoryService =
                () =>
                {
                    // Get our org unit service.
                    DirectoryService directoryService =
                        GetDirectoryService(
                            DirectoryService.Scope.AdminDirectoryOrgunit);

                    return directoryService;
                };

            // Built before the loop and keyed by each entity's schema key; the iterations only
            // read it, so a miss means the incoming entity has no stored counterpart.
            IDictionary<MultiKeyValue<GroupedNameValueCollectionKey>, IEntity> matchingEntities =
                GetMatchingEntities(
                    getDirectoryService,
                    entities);

            // Resolve all org units in parrallel.
            Parallel.ForEach(
                entities,
                entity =>
                {
                    // The factory is passed along, so an iteration can still get a service when
                    // the bag has none, as at the very start of the loop.
                    DirectoryService directoryService =
                        directoryServices.TryTakeOrCreate(
                            getDirectoryService);

                    // Lookup, mapping and the Google call all sit inside this try, so one bad item
                    // is marked failed while the other items carry on.
                    try
                    {
                        // Get our match.
                        MultiKeyValue<GroupedNameValueCollectionKey> loopKey =
                            entity.GetMultiKeyValue(
                                schema.SchemaKey);

                        IEntity matchingEntity;

                        // The lookup uses the incoming entity's own key, so that key must equal
                        // the key of a stored entity for the update to go ahead.
                        if (!matchingEntities.TryGetValue(
                            loopKey,
                            out matchingEntity))
                        {
                            // Thrown inside the try, so it becomes a failure on this entity in
                            // results rather than stopping the loop.
                            throw new Exception(
                                string.Format(
                                    GoogleCommunicatorResources.UpdateMatchingEntityNotFoundTemplate,
                                    loopKey));
                        }

                        // Create the object with our updates
                        OrgUnit orgUnit =
                            mapper.PatchEntity(
                                matchingEntity,
                                entity);

                        // Patch it!
                        OrgunitsResource.PatchRequest patchRequest =
                            directoryService
                                .Orgunits
                                .Patch(
                                    orgUnit,
                                    _AgentInformation.Customer,
                                    new Repeatable<string>(
                                        new[]
                                        {
                                            OrgUnitPathFixer.Transform(loopKey.KeyValues[0].ToString())
                                        }));
                        // The org unit is addressed by the first key value passed through
                        // OrgUnitPathFixer, not by a field of the mapped body. The Fields mask
                        // asks Google to return only orgUnitPath, which is the only value written
                        // back below.
                        patchRequest.Fields = "orgUnitPath";

                        OrgUnit returnedOrgUnit;

                        // patchRequest.Execute is bound before the call, so the reset callback
                        // does not rebuild this request. It reassigns the captured local
                        // directoryService, which is what the finally block returns to the bag.
                        BackoffRetry(
                            GoogleCommunicatorResources.OrgUnitsPatchExecuteCallName,
                            true,
                            patchRequest.Execute,
                            () =>
                            {
                                directoryService =
                                    getDirectoryService();
                            },
                            out returnedOrgUnit);

                        // Writes the path Google reports back onto the incoming entity, so a path
                        // changed by the patch is what the caller sees. This is skipped whenever
                        // an earlier step threw.
                        entity.SetValue(
                            GoogleOrgUnitFields.OrgUnitPathField,
                            returnedOrgUnit.OrgUnitPath);
                    }
                    catch (System.Exception ex)
                    {
                        // Called from many threads at once, since every parallel iteration can
                        // record its own failure.
                        results.SetFailed(
                            entity,
                            ex);
                    }
                    finally
                    {
                        // Runs on success and failure alike, so the service, including any
                        // replacement made by the reset callback, is available to later
                        // iterations.
                        directoryServices.Add(
                            directoryService);
                    }
                });

            // The results instance the caller supplied, with failures recorded by the loop.
            return results;
        }

        /// <summary>
        /// Deletes the org units passed down.
        /// </summary>
        /// <param name="entityKeys">The entity keys.</param>
        /// <param name="results">The results.</param>
        /// <returns></returns>
        public ISaveKeyedResults<MultiKeyValue<GroupedNameValueCollectionKey>> OrgUnitDelete(
            IEnumerable<MultiKeyValue<GroupedNameValueCollectionKey>> entityKeys,
            ISaveKeyedResults<MultiKeyValue<GroupedNameValueCollectionKey>> results)
        {
            // Null checks throw at once; once the loop starts, errors are recorded per key
            // instead.
            if (entityKeys == null)
            {
                throw new ArgumentNullException("entityKeys");
            }

            if (results == null)
            {
                throw new ArgumentNullException("results");
            }

            // Per-call pool; every iteration returns its service here in its finally block.
            ConcurrentBag<DirectoryService> directoryServices =
                new ConcurrentBag<DirectoryService>();

            // The org unit scope is enough here, because deletes go straight by key with no lookup
            // of a stored entity.
            Func<DirectoryService> getDirectoryService =
                () =>
                {
                    // Get our org unit service.
                    DirectoryService directoryService =
                        GetDirectoryService(
                            DirectoryService.Scope.AdminDirectoryOrgunit);

                    return directoryService;
                };

            // Resolve all deletes in parrallel
            Parallel.ForEach(
                entityKeys,
                loopKey =>
                {
                    // Get our org unit service.
                    DirectoryService directoryService =
                        directoryServices.TryTakeOrCreate(
                            getDirectoryService);

                    try
                    {
                        // Only the first key value is used; any further values of a composite key
                        // are ignored. It is treated as the org unit path and passed through
                        // OrgUnitPathFixer before the call.
                        IValue idValue =
                            loopKey.KeyValues[0];

                        // Build our delete call.
                        OrgunitsResource.DeleteRequest deleteRequest =
                            directoryService
                                .Orgunits
                                .Delete(
                                    _AgentInformation.Customer,
                                    new Repeatable<string>(
                                        new[]
                                        {
                                            OrgUnitPathFixer.Transform(idValue.ToString())
                                        }));

                        // Execute it.
                        string response;

                        // The response string only fills BackoffRetry's out parameter; success
                        // means no exception reached the catch block.
                        BackoffRetry(
                            GoogleCommunicatorResources.OrgUnitsDeleteExecuteCallName,
                            true,
                            deleteRequest.Execute,
                            () =>
                            {
                                directoryService =
                                    getDirectoryService();
                            },
                            out response);
                    }
                    catch (System.Exception ex)
                    {
                        // Failure is recorded against the key, because delete input carries keys
                        // and not entities.
                        results.SetFailed(
                            loopKey,
                            ex);
                    }
                    finally
                    {
                        // Returns the service, or its replacement from the reset callback, to the
                        // pool.
                        directoryServices.Add(
                            directoryService);
                    }
                });

            return results;
        }

        /// <summary>
        /// Performs the add operation for users.
        /// </summary>
        /// <param name="entities">The entities.</param>
        /// <param name="results">The results.</param>
        /// <returns></returns>
        public ISaveEntityResults<IConnectorEntity, GroupedNameValueCollectionKey> UserAdd(
            IEnumerable<IConnectorEntity> entities,
            ISaveEntityResults<IConnectorEntity, GroupedNameValueCollectionKey> results)
        {
            // A null argument throws before any Google call is made; after that, errors are
            // recorded per entity.
            if (entities == null)
            {
                throw new ArgumentNullException("entities");
            }

            if (results == null)
            {
                throw new ArgumentNullException("results");
            }

            // A list is used because this overload of GetDirectoryService takes a scope list
            // rather than a single scope string.
            IList<string> scopes =
                new List<string>(
                    new[]
                    {
                        DirectoryService.Scope.AdminDirectoryUser
                    });

            // Pool shared by the parallel iterations; each one gives its service back in its
            // finally block.
            ConcurrentBag<DirectoryService> directoryServices =
                new ConcurrentBag<DirectoryService>();

            // Called for the first service an iteration needs when the bag has none, and again by
            // the reset callback during BackoffRetry.
            Func<DirectoryService> getDirectoryService =
                () =>
                {
                    // Get our user service.
                    DirectoryService directoryService =
                        GetDirectoryService(
                            scopes);

                    return directoryService;
                };

            // Shared by all iterations; the single-argument MapEntity builds a new Google user
            // from the incoming entity.
            UserEntityMapper mapper =
                new UserEntityMapper(
                    _AgentInformation,
                    _Connector.ConnectorEntitySchema.Fields,
                    _Connector.ConnectorEntitySchema.Validators);

            // One generator for the whole batch; each user gets a separate GeneratePassword call.
            IPasswordGenerator passwordGenerator =
                CreatePasswordGenerator();

            // A null ManageAliases setting counts as false, so aliases are written only when the
            // setting is explicitly true.
            bool manageAliases =
                _Connector.ConnectorEntitySchema.ManageAliases.GetValueOrDefault();

            // Passed to MakeUserAdmin and SetReturnedUserFields for every entity.
            IEntitySchema schema =
                _Connector.ConnectorEntitySchema.Schema;

            // Add all users in parrallel
            Parallel.ForEach(
                entities,
                entity =>
                {
                    // An iteration holds this service until its finally block returns it.
                    DirectoryService directoryService =
                        directoryServices.TryTakeOrCreate(
                            getDirectoryService);

                    try
                    {
                        // Build the new user from the entity.
                        Google.Apis.Admin.Directory.directory_v1.Data.User user =
                            mapper.MapEntity(
                                entity);

                        // Give the user a generated password, sent hashed.
                        string password =
                            passwordGenerator.GeneratePassword();

                        // Only the SHA-1 hash is sent; the plain password stays in this local and
                        // is not written to the entity or to results.
                        string hashedPassword =
                            Sha1HashAdapter.Transform(
                                password);

                        user.Password = hashedPassword;
                        // Tells the Directory API that Password already holds a SHA-1 hash, so
                        // Google does not treat the hex string itself as the password.
                        user.HashFunction = "SHA-1";

                        UsersResource.InsertRequest directoryUserInsert =
                            directoryService.Users.Insert(
                                user);
                        // Partial-response mask: the returned user carries only these five fields,
                        // so the steps below must not rely on any other field of returnedUser.
                        directoryUserInsert.Fields = "creationTime,deletionTime,id,lastLoginTime,primaryEmail";

                        Google.Apis.Admin.Directory.directory_v1.Data.User returnedUser;

                        // The reset callback only swaps the captured directoryService; the insert
                        // request bound here is not rebuilt, but the alias and admin steps below
                        // receive the current service.
                        BackoffRetry(
                            GoogleCommunicatorResources.UsersInsertExecuteCallName,
                            true,
                            directoryUserInsert.Execute,
                            () =>
                            {
                                directoryService =
                                    getDirectoryService();
                            },
                            out returnedUser);

                        // An empty Entity is passed as the existing state because a user that was
                        // just inserted has no stored aliases. The primary email comes from
                        // Google's reply, and false marks the add path.
                        if (manageAliases)
                        {
                            SaveUserAliases(
                                new Entity(),
                                entity,
                                directoryService,
                                getDirectoryService,
                                returnedUser.PrimaryEmail,
                                false);
                        }

                        // Runs only after the insert has succeeded, so the user exists in Google;
                        // false marks the add path, while UserUpdate passes true.
                        MakeUserAdmin(
                            directoryService,
                            schema,
                            returnedUser,
                            entity,
                            false);

                        // The Google-assigned id is written back only after the alias and admin
                        // steps succeed. If either throws, the user already exists in Google, but
                        // this entity is marked failed and carries no id.
                        entity.SetValue(
                            GoogleSharedFields.IdField,
                            returnedUser.Id);

                        // Copies fields from Google's reply onto the entity; only the five masked
                        // fields are present on returnedUser.
                        SetReturnedUserFields(
                            schema,
                            entity,
                            returnedUser);
                    }
                    catch (System.Exception ex)
                    {
                        // Covers the mapping, insert, alias and admin steps, so any of them
                        // failing marks the whole entity failed.
                        results.SetFailed(
                            entity,
                            ex);
                    }
                    finally
                    {
                        // Runs after success or failure, returning the service for reuse.
                        directoryServices.Add(
                            directoryService);
                    }
                });

            // The caller's results object, holding any per-entity failures.
            return results;
        }

        /// <summary>
        /// Performs the update operation for users.
        /// </summary>
        /// <param name="entities">The entities.</param>
        /// <param name="results">The results.</param>
        /// <returns></returns>
        public ISaveEntityResults<IConnectorEntity, GroupedNameValueCollectionKey> UserUpdate(
            IEnumerable<IConnectorEntity> entities,
            ISaveEntityResults<IConnectorEntity, GroupedNameValueCollectionKey> results)
        {
            // Checked before GetMatchingEntities runs, so a null input never reaches the lookup.
            if (entities == null)
            {
                throw new ArgumentNullException("entities");
            }

            if (results == null)
            {
                throw new ArgumentNullException("results");
            }

            // The same single user scope as UserAdd; the list is also handed to
            // NullEmptyExternalIds after the update.
            IList<string> scopes =
                new List<string>(
                    new[]
                    {
                        DirectoryService.Scope.AdminDirectoryUser
                    });

            // Its SchemaKey builds both the lookup key of each incoming entity and the Google user
            // key taken from the matched entity.
            IEntitySchema schema =
                _Connector.ConnectorEntitySchema.Schema;

            // In this method the two-argument MapEntity applies the incoming entity onto a user
            // already fetched from Google, rather than building a new one.
            UserEntityMapper mapper =
                new UserEntityMapper(
                    _AgentInformation,
                    _Connector.ConnectorEntitySchema.Fields,
                    _Connector.ConnectorEntitySchema.Validators);

            // A null setting counts as false, so aliases are touched only when it is explicitly
            // true.
            bool manageAliases =
                _Connector.ConnectorEntitySchema.ManageAliases.GetValueOrDefault();

            ConcurrentBag<DirectoryService> directoryServices =
                new ConcurrentBag<DirectoryService>();

            // Used for the matching lookup, for iterations that find the bag empty, and by each
            // reset callback.
            Func<DirectoryService> getDirectoryService =
                () =>
                {
                    // Get our user service.
                    DirectoryService directoryService =
                        GetDirectoryService(
                            scopes);

                    return directoryService;
                };

            // Resolved once before the loop for all entities; the iterations only read this
            // dictionary.
            IDictionary<MultiKeyValue<GroupedNameValueCollectionKey>, IEntity> matchingEntities =
                GetMatchingEntities(
                    getDirectoryService,
                    entities);

            // Update all users in parrallel
            Parallel.ForEach(
                entities,
                loopEntity =>
                {
                    // The service this iteration uses for the get, the update, aliases and admin
                    // changes, unless a reset callback replaces it.
                    DirectoryService directoryService =
                        directoryServices.TryTakeOrCreate(
                            getDirectoryService);

                    try
                    {
                        // Get our match.
                        MultiKeyValue<GroupedNameValueCollectionKey> loopKey =
                            loopEntity.GetMultiKeyValue(
                                schema.SchemaKey);

                        IEntity matchingEntity;

                        // The incoming entity's key must match a stored entity, or the update
                        // fails for this item alone.
                        if (!matchingEntities.TryGetValue(
                            loopKey,
                            out matchingEntity))
                        {
                            throw new Exception(
                                string.Format(
                                    GoogleCommunicatorResources.UpdateMatchingEntityNotFoundTemplate,
                                    loopKey));
                        }

                        // Get our user with a remote call.
                        Google.Apis.Admin.Directory.directory_v1.Data.User user;

                        // Resolution order: the stored id is preferred, then the stored primary
                        // email. If neither field exists, a required-field error naming both
                        // fields is thrown.
                        if (matchingEntity.Contains(
                            GoogleSharedFields.IdField))
                        {
                            string userId =
                                (string)matchingEntity.GetValue(
                                    GoogleSharedFields.IdField);

                            // UserGet receives the id here and an email in the else branch; a null
                            // result means Google returned no such user, and that is turned into a
                            // not-found failure.
                            user =
                                UserGet(
                                    directoryService,
                                    userId);

                            if (user == null)
                            {
                                throw new Exception(
                                    string.Format(
                                        GoogleCommunicatorResources.UserNotFoundTemplate,
                                        GoogleSharedFields.IdField,
                                        userId));
                            }
                        }
                        else
                        {
                            if (matchingEntity.Contains(
                                GoogleUserFields.PrimaryEmailField))
                            {
                                string useremail =
                                    (string)matchingEntity.GetValue(
                                        GoogleUserFields.PrimaryEmailField);

                                user =
                                    UserGet(
                                        directoryService,
                                        useremail);

                                if (user == null)
                                {
                                    throw new Exception(
                                        string.Format(
                                            GoogleCommunicatorResources.UserNotFoundTemplate,
                                            GoogleUserFields.PrimaryEmailField,
                                            useremail));
                                }
                            }
                            else
                            {
                                // Reached only when the stored entity has neither an id nor a
                                // primary email, so there is no way to fetch the user.
                                throw new Exception(
                                    string.Format(
                                        GoogleCommunicatorResources.FieldRequiredForMapperTemplate,
                                        string.Format(
                                            GoogleCommunicatorResources.MultiFieldConcat,
                                            GoogleSharedFields.IdField,
                                            GoogleUserFields.PrimaryEmailField),
                                        GoogleCommunicatorResources.UserDataType));
                            }
                        }

                        // Record if External ID was null.
                        bool orginalExternalIdNull =
                            user.ExternalIds == null;

                        // Modify the user by using mapper adding any aliases not in the user.
                        mapper.MapEntity(
                            user,
                            loopEntity);

                        // Compare again to see if External ID is null now.
                        bool externalIdNull =
                            user.ExternalIds == null;

                        // Update the user.
                        MultiKeyValue<GroupedNameValueCollectionKey> entityKey =
                            matchingEntity.GetMultiKeyValue(
                                schema.SchemaKey);

                        // The Google user key comes from the stored entity's first key value, not
                        // the incoming one's, so the update targets the existing user even if the
                        // incoming key values differ.
                        string userKey =
                            entityKey.KeyValues[0].ToString();

                        Google.Apis.Admin.Directory.directory_v1.Data.User returnedUser;

                        // Sends the whole fetched-and-mapped user, so fields the mapper did not
                        // touch are sent back as Google returned them.
                        UsersResource.UpdateRequest directoryUserUpdate =
                            directoryService.Users.Update(
                                user,
                                userKey);
                        // The same five-field mask as UserAdd; the primary email used for aliases
                        // below comes from this reply.
                        directoryUserUpdate.Fields = "creationTime,deletionTime,id,lastLoginTime,primaryEmail";

                        // The reset callback swaps only the captured local; the update request
                        // bound here is not rebuilt.
                        BackoffRetry(
                            GoogleCommunicatorResources.UsersUpdateExecuteCallName,
                            true,
                            directoryUserUpdate.Execute,
                            () =>
                            {
                                directoryService =
                                    getDirectoryService();
                            },
                            out returnedUser);

                        // The flag is true only when the user had ExternalIds before mapping and
                        // MapEntity left them null. For example, non-null before and null after
                        // gives true; null before gives false whatever the mapper did. This runs
                        // only after the main update has succeeded.
                        NullEmptyExternalIds(
                            user,
                            (!orginalExternalIdNull &&
                            externalIdNull),
                            scopes);

                        // The stored matching entity is passed as the existing state so aliases
                        // can be compared with what was stored; true marks the update path.
                        if (manageAliases)
                        {
                            SaveUserAliases(
                                matchingEntity,
                                loopEntity,
                                directoryService,
                                getDirectoryService,
                                returnedUser.PrimaryEmail,
                                true);
                        }

                        // Runs after the update with true, the update counterpart of the false
                        // passed from UserAdd.
                        MakeUserAdmin(
                            directoryService,
                            schema,
                            returnedUser,
                            loopEntity,
                            true);

                        // Unlike UserAdd, the id field is not set here; only the fields from
                        // Google's reply are copied.
                        SetReturnedUserFields(
                            schema,
                            loopEntity,
                            returnedUser);
                    }
                    catch (System.Exception ex)
                    {
                        // Any failure from lookup, fetch, update, external ids, aliases or admin
                        // changes marks this entity failed, even if earlier steps had already
                        // changed Google.
                        results.SetFailed(
                            loopEntity,
                            ex);
                    }
                    finally
                    {
                        // Returns the service, or its replacement, for reuse by other iterations.
                        directoryServices.Add(
                            directoryService);
                    }
                });

            return results;
        }

        /// <summary>
        /// Deletes the users passed down.
        /// </summary>
        /// <param name="entityKeys">The entity keys.</param>
        /// <param name="results">The results.</param>
        /// <returns></returns>
        public ISaveKeyedResults<MultiKeyValue<GroupedNameValueCollectionKey>> UserDelete(
            IEnumerable<MultiKeyValue<GroupedNameValueCollectionKey>> entityKeys,
            ISaveKeyedResults<MultiKeyValue<GroupedNameValueCollectionKey>> results)
        {
            // Null inputs throw at once; per-key errors are collected in results.
            if (entityKeys == null)
            {
                throw new ArgumentNullException("entityKeys");
            }

            if (results == null)
            {
                throw new ArgumentNullException("results");
            }

            // Pool that each iteration draws from and returns to.
            ConcurrentBag<DirectoryService> directoryServices =
                new ConcurrentBag<DirectoryService>();

            // A user-scoped factory for the pool and for BackoffRetry's reset callback.
            Func<DirectoryService> getDirectoryService =
                () =>
                {
                    // Get our user service.
                    DirectoryService directoryService =
                        GetDirectoryService(
                            DirectoryService.Scope.AdminDirectoryUser);

                    return directoryService;
                };

            // Delete all users in parrallel
            Parallel.ForEach(
                entityKeys,
                loopKey =>
                {
                    DirectoryService directoryService =
                        directoryServices.TryTakeOrCreate(
                            getDirectoryService);

                    try
                    {
                        // The first key value is passed as-is to Users.Delete as the user key;
                        // unlike the org unit delete, no path transform is applied.
                        IValue idValue =
                            loopKey.KeyValues[0];

                        // Perform delete operation on user.
                        UsersResource.DeleteRequest directoryUserDelete =
                            directoryService.Users.Delete(
                                idValue.ToString());

                        string response;

                        // The string reply is discarded; only an exception counts as failure.
                        BackoffRetry(
                            GoogleCommunicatorResources.UsersDeleteExecuteCallName,
                            true,
                            directoryUserDelete.Execute,
                            () =>
                            {
                                directoryService =
                                    getDirectoryService();
                            },
                            out response);
                    }
                    catch (System.Exception ex)
                    {
                        // Recorded against the key so the caller can tell which deletes failed.
                        results.SetFailed(
                            loopKey,
                            ex);
                    }
                    finally
                    {
                        directoryServices.Add(
                            directoryService);
                    }
                });

            // The caller's results object, now holding any per-key failures.
            return results;
        }

        /// <summary>
        /// Retrieves the specified <see cref="IConnectorEntity" /> objects.
        /// </summary>
        /// <returns></returns>
        private IEnumerable<IEnumerable<IConnectorEntity>> DirectoryUsers(
            IEntitySchema schema,
            ListRequestType requestType,
            string query)
        {
            // Iterator body: nothing here runs until the caller enumerates. One service is opened
            // per domain and disposed as enumeration moves past that domain or when the enumerator
            // is disposed.
            foreach (string domain in _AgentInformation.Domains)
            {
                using (DirectoryService directoryService =
                    GetDirectoryService(
                        DirectoryService.Scope.AdminDirectoryUser))
                {
                    UsersResource.ListRequest listRequest =
                        directoryService.Users.List();

                    // A null query leaves the list unfiltered; any non-null value, even empty, is
                    // assigned.
                    if (query != null)
                    {
                        listRequest.Query = query;
                    }

                    // Assign our Customer or Domain, not both.
                    if (_AgentInformation.Customer.Equals(DefaultAgentInformation.CustomerDefault, StringComparison.OrdinalIgnoreCase))
                    {
                        // Customer is set only when the configured customer equals
                        // DefaultAgentInformation.CustomerDefault, ignoring case. Any other value
                        // lists users by the current domain instead.
                        listRequest.Customer = _AgentInformation.Customer;
                    }
                    else
                    {
                        listRequest.Domain = domain;
                    }

                    // Deleted users are requested only for a full read, and the same comparison
                    // tells PageTransform which kind of read this is.
                    listRequest.ShowDeleted =
                        requestType == ListRequestType.AllEntities;

                    // The adapter takes the prepared request and drives paging itself; each item
                    // it enumerates is one page of raw results.
                    UserEntityAdapter adapter =
                        new UserEntityAdapter(
                            listRequest,
                            _Connector.ConnectorEntitySchema.Fields);

                    foreach (IEnumerable<Member> page in adapter)
                    {
                        // Each page is yielded as its own batch, so callers can process it before
                        // the next page is requested.
                        yield return
                            adapter.PageTransform(
                                page,
                                schema,
                                (requestType == ListRequestType.AllEntities));
                    }
                }
            }
        }

        /// <summary>
        /// Lazily reads groups for every configured domain. The list request runs through the
        /// member adapter and then the group adapter, and each page becomes connector entities,
        /// optionally with group settings. Most parameters only feed the cached member adapter.
        /// </summary>
        private IEnumerable<IEnumerable<IConnectorEntity>> DirectoryGroups(
            string connectorName,
            IEntitySchema schema,
            ListRequestType requestType,
            bool manageGroupSettings,
            GroupMembersReadMethod groupMembersReadMethod,
            IAdapterEntityPartitionUpdatableContextFactory adapterPartitionContextFactory,
            Guid? userAdapterId,
            AdapterEntityValueCollectionKey userIdField,
            Guid? groupAdapterId,
            AdapterEntityValueCollectionKey groupIdField,
            string[] groupNameSuffixWhitelistFilter,
            bool manageExternalGroupMembers,
            HashSet<string> internalGroupEmailSuffixes)
        {
            // Always holds the group scope; both factories below share this one list.
            IList<string> groupScopes =
                new List<string>(
                    new[]
                    {
                        DirectoryService.Scope.AdminDirectoryGroup
                    });

            if (manageGroupSettings)
            {
                // Added only when group settings are managed; since the list is shared, the
                // directory service then carries the settings scope as well.
                groupScopes.Add(
                    GroupssettingsService.Scope.AppsGroupsSettings);
            }

            // Used to open one service per domain and handed to the member adapter for the calls
            // it makes.
            Func<DirectoryService> getDirectoryService =
                () =>
                {
                    // Get our group service.
                    DirectoryService directoryService =
                        GetDirectoryService(
                            groupScopes);

                    return directoryService;
                };

            // Handed to PageTransform together with the settings adapter and the
            // manageGroupSettings flag.
            Func<GroupssettingsService> getGroupssettingsService =
                () =>
                {
                    // Get our group settings service.
                    GroupssettingsService groupssettingsService =
                        GetGroupssettingsService(
                            groupScopes);

                    return groupssettingsService;
                };

            GroupEntityAdapter groupEntityAdapter =
                new GroupEntityAdapter(
                    _Connector.ConnectorEntitySchema.Fields);

            GroupSettingsEntityAdapter groupSettingsEntityAdapter =
                new GroupSettingsEntityAdapter(
                    _Connector.ConnectorEntitySchema.Fields);

            IGroupMembersEntityAdapter groupMembersEntityAdapter;

            // GroupsApi uses the live adapter built on this agent, while DataStoreOnly and Auto
            // both use the cached adapter with identical arguments. Because this is an iterator,
            // an unsupported value throws NotSupportedException on the first MoveNext, not when
            // the method is called.
            switch (groupMembersReadMethod)
            {
                case GroupMembersReadMethod.GroupsApi:
                    groupMembersEntityAdapter = new GroupMembersLiveEntityAdapter(this);
                    break;
                case GroupMembersReadMethod.DataStoreOnly:
                    groupMembersEntityAdapter = new GroupMembersCachedEntityAdapter(
                        connectorName,
                        _Connector.ConnectorEntitySchema.Fields,
                        adapterPartitionContextFactory,
                        userAdapterId,
                        userIdField,
                        groupAdapterId,
                        groupIdField,
                        groupNameSuffixWhitelistFilter,
                        manageExternalGroupMembers,
                        internalGroupEmailSuffixes);
                    break;
                case GroupMembersReadMethod.Auto:
                    groupMembersEntityAdapter = new GroupMembersCachedEntityAdapter(
                        connectorName,
                        _Connector.ConnectorEntitySchema.Fields,
                        adapterPartitionContextFactory,
                        userAdapterId,
                        userIdField,
                        groupAdapterId,
                        groupIdField,
                        groupNameSuffixWhitelistFilter,
                        manageExternalGroupMembers,
                        internalGroupEmailSuffixes);
                    break;
                default:
                    throw new NotSupportedException();
            }

            // Each domain gets its own service, disposed when enumeration leaves that domain.
            foreach (string domain in _AgentInformation.Domains)
            {
                using (DirectoryService directoryService =
                    getDirectoryService())
                {
                    // Get an iterator for the resource we have requested.
                    GroupsResource.ListRequest listRequest =
                        directoryService.Groups.List();

                    // Assign our Customer or Domain, not both.
                    if (_AgentInformation.Customer.Equals(DefaultAgentInformation.CustomerDefault, StringComparison.OrdinalIgnoreCase))
                    {
                        // The same customer-or-domain rule as DirectoryUsers: the customer is used
                        // only for the default customer value.
                        listRequest.Customer = _AgentInformation.Customer;
                    }
                    else
                    {
                        listRequest.Domain = domain;
                    }

                    // Stream order: listRequest.Read() yields raw groups, the member adapter
                    // receives them with the service factory, and the group adapter groups the
                    // result into pages.
                    foreach (IEnumerable<Google.Apis.Admin.Directory.directory_v1.Data.Group> page in groupEntityAdapter.Read(
                        groupMembersEntityAdapter.Read(
                            getDirectoryService,
                            listRequest.Read())))
                    {
                        // The settings factory and adapter are passed on every page, whatever the
                        // value of manageGroupSettings, which is handed along with them.
                        yield return
                            groupEntityAdapter.PageTransform(
                                page,
                                schema,
                                manageGroupSettings,
                                getGroupssettingsService,
                                groupSettingsEntityAdapter);
                    }
                }
            }
        }

        /// <summary>
        /// Yields every ACL rule of one calendar, page by page. The first request uses the caller's
        /// service. Each page's request is built from calendarService, so a replacement made by the
        /// reset callback is used for later pages.
        /// </summary>
        private IEnumerable<AclRule> CalendarUserPermissionsList(
            CalendarService calendarService,
            Func<CalendarService> getCalendarService,
            string calendarId)
        {
            // Handed to BackoffRetry as the reset callback; it replaces only the captured
            // calendarService.
            Action checkPageToken =
                () =>
                {
                    calendarService = getCalendarService();
                };

            // Null on the first pass requests the first page; after that it holds the token from
            // the previous reply.
            string pageToken = null;

            do
            {
                AclResource.ListRequest listRequest =
                    calendarService.Acl.List(
                        calendarId);

                listRequest.PageToken = pageToken;

                Acl resourcesList;

                // Retries go through BackoffRetry; an exception that escapes it ends the
                // enumeration in the caller's MoveNext.
                BackoffRetry(
                    GoogleCommunicatorResources.CalendarActionListExecuteCallName,
                    true,
                    listRequest.Execute,
                    checkPageToken,
                    out resourcesList);

                // A missing or empty item list ends the whole enumeration at once, even if the
                // reply still carries a next page token.
                if ((resourcesList.Items == null) ||
                    (!resourcesList.Items.Any()))
                {
                    yield break;
                }

                foreach (AclRule calendarPermission in resourcesList.Items)
                {
                    yield return calendarPermission;
                }

                // The loop ends when Google returns no next token; a calendar with three pages
                // stops after the third reply, whose NextPageToken is null or empty.
                pageToken =
                    resourcesList.NextPageToken;
            }
            while (!pageToken.IsNullOrEmpty());
        }

        /// <summary>
        /// Yields every member of one group across pages, with the same paging rules as
        /// CalendarUserPermissionsList.
        /// </summary>
        private IEnumerable<Member> DirectoryGroupMembersList(
            Func<DirectoryService> getDirectoryService,
            DirectoryService directoryService,
            string groupEmail)
        {
            // Reset callback for BackoffRetry; the replacement service is used from the next
            // page's request onward.
            Action checkPageToken =
                () =>
                {
                    directoryService =
                        getDirectoryService();
                };

            // Null asks for the first page of members.
            string pageToken = null;

            do
            {
                MembersResource.ListRequest listRequest =
                    directoryService
                        .Members
                        .List(
                            groupEmail);

                listRequest.PageToken = pageToken;

                Members members;

                BackoffRetry(
                    GoogleCommunicatorResources.GroupActionListExecuteCallName,
                    true,
                    listRequest.Execute,
                    checkPageToken,
                    out members);

                // An empty or missing member list stops enumeration immediately, even if a next
                // page token is present.
                if ((members.MembersValue == null) ||
                    (!members.MembersValue.Any()))
                {
                    yield break;
                }

                foreach (Member groupMember in members.MembersValue)
                {
                    yield return groupMember;
                }

                // A null or empty token ends the loop after this page; otherwise the next
                // iteration requests that page.
                pageToken = members.NextPageToken;
            }
            while (!pageToken.IsNullOrEmpty());
        }
    }
}

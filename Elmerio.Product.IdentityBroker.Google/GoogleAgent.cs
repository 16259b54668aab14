/*
 * GoogleAgent creates, updates, deletes and reads Google Workspace calendar resources and domain
 * contacts for a set of connector entities. Each batch method runs a Parallel.ForEach bounded by
 * _ParallelOptions. Each iteration borrows API clients from a ConcurrentBag, creating one when the
 * bag is empty, and wraps calls in BackoffRetry with a reconnect action that replaces the borrowed
 * client. The finally block puts the client back so later iterations reuse it. An exception inside
 * an iteration's try is recorded on the results object instead of ending the batch, and static
 * adapters built once in the static constructor are shared by every instance.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Google.Apis.Admin.Directory.directory_v1;
using Google.Apis.Admin.Directory.directory_v1.Data;
using Google.Apis.Calendar.v3;
using Google.Apis.Calendar.v3.Data;
using Google.GData.Contacts;
using ZenmeDor;
using ZenmeDor.Collections;
using ZenmeDor.IO;
using ZenmeDor.Logging;
using ZenmeDor.Notification;

namespace Elmerio.Product.IdentityBroker
{
  public partial class GoogleAgent
    : IGoogleAgent
  {
    /// <summary>
    /// All three arguments are required. The parallelism limit, the missing-member and missing-ACL
    /// loggers and the contacts feed URI are fixed here for the agent's lifetime.
    /// </summary>
    public GoogleAgent(INotificationMessageService messageService, IGoogleAgentInformation agentInformation, string displayName)
    {
      if (messageService == null)
        throw new ArgumentNullException("messageService");
      if (agentInformation == null)
        throw new ArgumentNullException("agentInformation");
      if (displayName == null)
        throw new ArgumentNullException("displayName");

      _MessageService = messageService;
      _AgentInformation = agentInformation;
      _DisplayName = displayName;
      _ParallelOptions = new ParallelOptions();

      // A zero or negative setting leaves ParallelOptions at its default of -1, so
      // Parallel.ForEach applies no limit of its own.
      if (agentInformation.MaxDegreeOfParallelism > 0)
        _ParallelOptions.MaxDegreeOfParallelism = agentInformation.MaxDegreeOfParallelism;

      // Both group-member loggers share the same display name, module name and Critical level and
      // differ only by the type name they report, one for groups and one for users.
      _MissingGroupMembersLogger = new MissingGroupMembersLogger(messageService, displayName, GoogleCommunicatorResources.GroupMembersGroupsTypeName, GoogleCommunicatorResources.GoogleAgentModuleName, LoggingLevel.Critical);
      _MissingUserMembersLogger = new MissingGroupMembersLogger(messageService, displayName, GoogleCommunicatorResources.GroupMembersUsersTypeName, GoogleCommunicatorResources.GoogleAgentModuleName, LoggingLevel.Critical);
      _MissingAclDnsLogger = new MissingAclDnsLogger(messageService, displayName, LoggingLevel.Critical);
      // Built once from the domain and reused as the insert target in DomainContactAdd and as the
      // read target in DomainContactGetPages.
      _ContactsFullFeedUri = ContactsQuery.CreateContactsUri(agentInformation.Domain);
    }

    /// <summary>
    /// For each entity this builds a new calendar resource, inserts it through the directory API
    /// with retries, then applies its ACL rules through the method chosen by manageAclMethod.
    /// Repositories for the user and group adapters are pooled per call and disposed when the whole
    /// batch has finished.
    /// </summary>
    public void CalendarAdd(IConnectorEntity[] entities, IEntitySchema schema, ManageAclMethod manageAclMethod, IAdapterEntityPartitionUpdatableContextFactory adapterEntityPartitionContextFactory, Guid? userAdapterId, Guid? groupAdapterId, AdapterEntityValueCollectionKey primaryEmailUserAdapterField, AdapterEntityValueCollectionKey emailGroupAdapterField, ISaveEntityResults<IConnectorEntity, GroupedNameValueCollectionKey> results)
    {
      var mapper = new CalendarEntityMapper(schema);
      // These factories serve both as creators for empty bags and as reconnect actions inside
      // BackoffRetry.
      Func<DirectoryService> getCalendarResourceService = () => GetDirectoryService(new[] { "https://apps-apis.google.com/a/feeds/calendar/resource/" });
      Func<CalendarService> getCalendarService = () => GetCalendarService(new[] { CalendarService.Scope.Calendar });
      // Each bag is a pool scoped to this call. An item is taken by one iteration and only
      // returned in finally, so no two concurrent iterations share a client or repository.
      var calendarServices = new ConcurrentBag<CalendarService>();
      var calendarResourceServices = new ConcurrentBag<DirectoryService>();
      var userAdapterRepositories = new ConcurrentBag<IAdapterEntityPartitionUpdatableContext>();
      var groupAdapterRepositories = new ConcurrentBag<IAdapterEntityPartitionUpdatableContext>();
      try
      {
        Parallel.ForEach(entities, _ParallelOptions, (calendarEntity) =>
        {
          // These take-or-create calls run before the try. An exception while creating a client or
          // repository therefore escapes Parallel.ForEach as an AggregateException instead of
          // being recorded on results.
          var calendarService = calendarServices.TryTakeOrCreate(getCalendarService);
          var calendarResourceService = calendarResourceServices.TryTakeOrCreate(getCalendarResourceService);
          var userAdapterRepositoryLocal = userAdapterRepositories.TryTakeOrCreate(() => GetAdapterRepository(adapterEntityPartitionContextFactory, userAdapterId));
          var groupAdapterRepositoryLocal = groupAdapterRepositories.TryTakeOrCreate(() => GetAdapterRepository(adapterEntityPartitionContextFactory, groupAdapterId));
          try
          {
            try
            {
              // The StringValue read from the shared id field is cast to a plain string and
              // becomes the new resource's ResourceId.
              string id = (string)calendarEntity.GetValue<StringValue>(GoogleSharedFields.IdField);

              // A new resource is built with the entity's id and the mapper writes the entity's
              // values onto it before it is sent by Insert.
              CalendarResource calendarResource = new CalendarResource { ResourceId = id };

              mapper.MapEntity(calendarResource, calendarEntity);

              // The customer identifier comes from the agent information and scopes the insert to
              // that account.
              var calendarInsertRequest = calendarResourceService.Resources.Calendars.Insert(calendarResource, _AgentInformation.Customer);
              CalendarResource response;
              // The reconnect action assigns the captured local, so the new connection reaches the
              // finally block. The insert request was already built on the old connection and is
              // reused on each retry.
              BackoffRetry((GoogleCommunicatorResources.CalendarResourcesInsertCallName), true,
                () => calendarInsertRequest.Execute(),
                () => { calendarResourceService = getCalendarResourceService(); },
                out response);

              // An empty existing entity is passed on add, so the ACL methods apply every rule of
              // the entity.
              IEntity matchingEntity = new Entity();

              // The ACLs are keyed by the resource email that the directory gave the new resource.
              var email = response.ResourceEmail;
              // A manageAclMethod value other than these three cases leaves the new resource with
              // no ACL changes.
              switch (manageAclMethod)
              {
                case ManageAclMethod.LegacyXml:
                  UpdateGroupAclXmlMethod(calendarEntity,
                    matchingEntity,
                    calendarService,
                    getCalendarService,
                    email,
                    true);
                  break;

                case ManageAclMethod.LegacyDistinguishedName:
                  // Only the distinguished-name method receives the pooled user and group
                  // repositories and the two adapter field keys.
                  UpdateGroupAclDNMethod(calendarEntity,
                    matchingEntity,
                    calendarService,
                    getCalendarService,
                    email,
                    userAdapterRepositoryLocal,
                    groupAdapterRepositoryLocal,
                    true,
                    primaryEmailUserAdapterField,
                    emailGroupAdapterField);
                  break;

                case ManageAclMethod.EmailAddress:
                  UpdateGroupAclEmailMethod(calendarEntity,
                    matchingEntity,
                    calendarService,
                    getCalendarService,
                    email,
                    true);
                  break;
              }
            }
            catch (Exception e)
            {
              // The failure is recorded against this entity and the remaining entities continue to
              // be processed.
              results.SetFailed(calendarEntity, e);
            }
          }
          finally
          {
            // Whatever client the local holds at this point is pooled, including one replaced by a
            // reconnect during BackoffRetry.
            calendarServices.Add(calendarService);
            calendarResourceServices.Add(calendarResourceService);
            userAdapterRepositories.Add(userAdapterRepositoryLocal);
            groupAdapterRepositories.Add(groupAdapterRepositoryLocal);
          }
        });
      }
      finally
      {
        // Parallel.ForEach blocks until every iteration ends, so all repositories are back in
        // their bags before being disposed. The service bags are not disposed here.
        userAdapterRepositories.DisposeAll();
        groupAdapterRepositories.DisposeAll();
      }
    }

    /// <summary>
    /// This follows CalendarAdd, except that the existing resource is fetched and the mapper writes
    /// the entity's values onto it before Update is sent with retries. The ACL methods then receive
    /// the matching existing entity, so they can compare old and new rules.
    /// </summary>
    public void CalendarUpdate(IConnectorEntity[] entities, IEntitySchema schema, IDictionary<MultiKeyValue<GroupedNameValueCollectionKey>, IEntity> matchingEntities, ManageAclMethod manageAclMethod, IAdapterEntityPartitionUpdatableContextFactory adapterEntityPartitionContextFactory, Guid? userAdapterId, Guid? groupAdapterId, AdapterEntityValueCollectionKey primaryEmailUserAdapterField, AdapterEntityValueCollectionKey emailGroupAdapterField, ISaveEntityResults<IConnectorEntity, GroupedNameValueCollectionKey> results)
    {
      var mapper = new CalendarEntityMapper(schema);

      Func<DirectoryService> getCalendarResourceService = () => GetDirectoryService(new[] { "https://apps-apis.google.com/a/feeds/calendar/resource/" });
      Func<CalendarService> getCalendarService = () => GetCalendarService(new[] { CalendarService.Scope.Calendar });
      var calendarServices = new ConcurrentBag<CalendarService>();
      var calendarResourceServices = new ConcurrentBag<DirectoryService>();
      var userAdapterRepositories = new ConcurrentBag<IAdapterEntityPartitionUpdatableContext>();
      var groupAdapterRepositories = new ConcurrentBag<IAdapterEntityPartitionUpdatableContext>();
      try
      {
        Parallel.ForEach(entities, _ParallelOptions, (calendarEntity) =>
        {
          var calendarService = calendarServices.TryTakeOrCreate(getCalendarService);
          var calendarResourceService = calendarResourceServices.TryTakeOrCreate(getCalendarResourceService);
          var userAdapterRepositoryLocal = userAdapterRepositories.TryTakeOrCreate(() => GetAdapterRepository(adapterEntityPartitionContextFactory, userAdapterId));
          var groupAdapterRepositoryLocal = groupAdapterRepositories.TryTakeOrCreate(() => GetAdapterRepository(adapterEntityPartitionContextFactory, groupAdapterId));
          try
          {
            try
            {
              string id = (string)calendarEntity.GetValue<StringValue>(GoogleSharedFields.IdField);

              // This Get runs without BackoffRetry, so a transient error here fails the entity at
              // once.
              CalendarResource calendarResource = calendarResourceService.Resources.Calendars.Get(_AgentInformation.Customer, id).Execute();

              mapper.MapEntity(calendarResource, calendarEntity);

              var calendarUpdateRequest = calendarResourceService.Resources.Calendars.Update(calendarResource, _AgentInformation.Customer, id);
              CalendarResource response;
              BackoffRetry((GoogleCommunicatorResources.CalendarResourcesUpdateCallName), true,
                () => calendarUpdateRequest.Execute(),
                () => { calendarResourceService = getCalendarResourceService(); },
                out response);

              IEntity matchingEntity;
              // The lookup happens after the update has been sent. When no matching entity exists,
              // the resource is already updated, but the entity is still recorded as failed and
              // its ACLs are left unchanged.
              MultiKeyValue<GroupedNameValueCollectionKey> foundKey = calendarEntity.GetMultiKeyValue(schema.SchemaKey);
              if (!matchingEntities.TryGetValue(foundKey, out matchingEntity))
                throw new Exception(string.Format(GoogleCommunicatorResources.UpdateMatchingEntityNotFoundTemplate, foundKey));

              // Unlike the add path, the ACL email is read from the entity's own email field, not
              // from the API response.
              var email = (string)calendarEntity.GetValue<StringValue>(GoogleCalendarFields.EmailField.ValueName);
              switch (manageAclMethod)
              {
                case ManageAclMethod.LegacyXml:
                  UpdateGroupAclXmlMethod(calendarEntity,
                    matchingEntity,
                    calendarService,
                    getCalendarService,
                    email,
                    true);
                  break;

                case ManageAclMethod.LegacyDistinguishedName:
                  UpdateGroupAclDNMethod(calendarEntity,
                    matchingEntity,
                    calendarService,
                    getCalendarService,
                    email,
                    userAdapterRepositoryLocal,
                    groupAdapterRepositoryLocal,
                    true,
                    primaryEmailUserAdapterField,
                    emailGroupAdapterField);
                  break;

                case ManageAclMethod.EmailAddress:
                  UpdateGroupAclEmailMethod(calendarEntity,
                    matchingEntity,
                    calendarService,
                    getCalendarService,
                    email,
                    true);
                  break;
              }
            }
            catch (Exception e)
            {
              results.SetFailed(calendarEntity, e);
            }
          }
          finally
          {
            calendarServices.Add(calendarService);
            calendarResourceServices.Add(calendarResourceService);
            userAdapterRepositories.Add(userAdapterRepositoryLocal);
            groupAdapterRepositories.Add(groupAdapterRepositoryLocal);
          }
        });
      }
      finally
      {
        userAdapterRepositories.DisposeAll();
        groupAdapterRepositories.DisposeAll();
      }
    }

    /// <summary>
    /// Each dictionary value is the resource id to delete, and each key is what a failure is
    /// recorded under. Only a directory client is pooled, because no ACL work follows a delete.
    /// </summary>
    public void CalendarDelete(IDictionary<MultiKeyValue<GroupedNameValueCollectionKey>, string> ids, ISaveKeyedResults<MultiKeyValue<GroupedNameValueCollectionKey>> results)
    {
      Func<DirectoryService> getCalendarResourceService = () => GetDirectoryService(new[] { "https://apps-apis.google.com/a/feeds/calendar/resource/" });
      var calendarResourceServices = new ConcurrentBag<DirectoryService>();

      Parallel.ForEach(ids, _ParallelOptions, (idLoop) =>
      {
        // The pair is copied to a local before use, so the lambdas below capture this iteration's
        // entry.
        var id = idLoop;
        var calendarResourceService = calendarResourceServices.TryTakeOrCreate(getCalendarResourceService);
        try
        {
          var calendarDeleteRequest = calendarResourceService.Resources.Calendars.Delete(_AgentInformation.Customer, id.Value);
          BackoffRetryNoResult(GoogleCommunicatorResources.CalendarResourcesDeleteCallName, true,
            () => calendarDeleteRequest.Execute(),
            () => { calendarResourceService = getCalendarResourceService(); });
        }
        catch (Exception e)
        {
          // Failures are keyed by the dictionary key, not the resource id, so callers can match
          // them to their own records.
          results.SetFailed(id.Key, e);
        }
        finally
        {
          calendarResourceServices.Add(calendarResourceService);
        }
      });
    }

    /// <summary>
    /// The resource and ACL adapters are built once for the schema and ACL mode. The page sequence
    /// returned by CalendarGetPages is flattened by SelectMany into a single stream of entities.
    /// </summary>
    public IEnumerable<IConnectorEntity> CalendarGet(IEntitySchema schema, ManageAclMethod manageAclMethod, IAdapterEntityPartitionUpdatableContextFactory adapterEntityPartitionContextFactory, Guid? userAdapterId, Guid? groupAdapterId, AdapterEntityValueCollectionKey primaryEmailUserAdapterField, AdapterEntityValueCollectionKey emailGroupAdapterField, CancellationToken cancellationToken)
    {
      var resourceAdapter = new CalendarEntityAdapter(schema);
      var aclRuleAdapter = new AclRuleEntityAdapter(schema,
        manageAclMethod,
        adapterEntityPartitionContextFactory,
        userAdapterId,
        groupAdapterId,
        primaryEmailUserAdapterField,
        emailGroupAdapterField);
      return CalendarGetPages(manageAclMethod, () => GetDirectoryService(new[] { "https://apps-apis.google.com/a/feeds/calendar/resource/" }), resourceAdapter, aclRuleAdapter, cancellationToken).SelectMany();
    }

    /// <summary>
    /// Each entity is mapped to a contact entry and inserted into the domain's full contacts feed.
    /// On success, the assigned ids are written back onto the entity.
    /// </summary>
    public void DomainContactAdd(IConnectorEntity[] entities, IEntitySchema schema, ISaveEntityResults<IConnectorEntity, GroupedNameValueCollectionKey> results)
    {
      var mapper = new DomainContactEntityMapper(schema);

      var contactsServices = new ConcurrentBag<ContactsService>();
      Parallel.ForEach(entities, _ParallelOptions, (entity) =>
      {
        // GetContactsService is asynchronous, and .Result blocks the worker thread until the
        // client is ready.
        var contactsService = contactsServices.TryTakeOrCreate(() => GetContactsService().Result);
        try
        {
          var domainContact = mapper.MapEntity(entity);

          ContactEntry insertedEntry;
          BackoffRetry(GoogleCommunicatorResources.DomainContactsInsertCallName, true,
            () => contactsService.Insert(_ContactsFullFeedUri, domainContact),
            () => { contactsService = GetContactsService().Result; },
            out insertedEntry);

          // The full Atom id is stored in IdField and its shortened form, produced by
          // AtomIdAdapter, in ContactIdField. Later updates and deletes can locate the contact
          // from either one.
          string contactId = insertedEntry.Id.Uri.Content;
          string partialContactId = AtomIdAdapter.Transform(contactId);

          entity.SetValue(GoogleDomainContactFields.IdField, (StringValue)contactId);
          entity.SetValue(GoogleDomainContactFields.ContactIdField, (StringValue)partialContactId);
        }
        catch (Exception e)
        {
          results.SetFailed(entity, e);
        }
        finally
        {
          contactsServices.Add(contactsService);
        }
      });
    }

    /// <summary>
    /// The existing contact is fetched with retries, the entity's values are mapped onto it, and
    /// the modified entry is sent back through Update, again with retries.
    /// </summary>
    public void DomainContactUpdate(IConnectorEntity[] entities, IEntitySchema schema, ISaveEntityResults<IConnectorEntity, GroupedNameValueCollectionKey> results)
    {
      var mapper = new DomainContactEntityMapper(schema);

      var contactsServices = new ConcurrentBag<ContactsService>();
      Parallel.ForEach(entities, _ParallelOptions, (entity) =>
      {
        var contactsService = contactsServices.TryTakeOrCreate(() => GetContactsService().Result);
        try
        {
          string id;
          // ContactIdField takes precedence. For a partial id such as abc, the domain feed URI is
          // built with full/abc appended. Without ContactIdField, the stored full id is used as
          // is.
          if (entity.Contains(GoogleDomainContactFields.ContactIdField))
          {
            var partialId = (string)entity.GetValue<StringValue>(GoogleDomainContactFields.ContactIdField);
            id = ContactsQuery.CreateContactsUri(_AgentInformation.Domain, string.Format("full/{0}", partialId));
          }
          else
            id = (string)entity.GetValue<StringValue>(GoogleDomainContactFields.IdField);

          ContactEntry foundContact;
          BackoffRetry(GoogleCommunicatorResources.DomainContactsGetCallName, true,
            () => (ContactEntry)contactsService.Get(id),
            () => { contactsService = GetContactsService().Result; },
            out foundContact);

          mapper.MapEntity(foundContact, entity);

          ContactEntry updatedEntry;
          BackoffRetry(GoogleCommunicatorResources.DomainContactsUpdateCallName, true,
            () => contactsService.Update(foundContact),
            () => { contactsService = GetContactsService().Result; },
            out updatedEntry);
        }
        catch (Exception e)
        {
          results.SetFailed(entity, e);
        }
        finally
        {
          contactsServices.Add(contactsService);
        }
      });
    }

    /// <summary>
    /// The schema parameter is not read by this method. Each value may be either a full contact URI
    /// or a partial id.
    /// </summary>
    public void DomainContactDelete(IDictionary<MultiKeyValue<GroupedNameValueCollectionKey>, string> ids, IEntitySchema schema, ISaveKeyedResults<MultiKeyValue<GroupedNameValueCollectionKey>> results)
    {
      var contactsServices = new ConcurrentBag<ContactsService>();
      Parallel.ForEach(ids, _ParallelOptions, (id) =>
      {
        var contactsService = contactsServices.TryTakeOrCreate(() => GetContactsService().Result);
        try
        {
          // A value containing a slash is taken as an already complete URI. A bare id such as abc
          // is expanded under the domain as full/abc.
          var deleteUri = id.Value.Contains("/")
              ? id.Value
              : ContactsQuery.CreateContactsUri(_AgentInformation.Domain, string.Format("full/{0}", id.Value));
          // The etag "*" is passed so the delete applies whatever version the entry currently has.
          BackoffRetryNoResult(GoogleCommunicatorResources.DomainContactsDeleteCallName, true,
            () => contactsService.Delete(new Uri(deleteUri), "*"),
            () => { contactsService = GetContactsService().Result; });
        }
        catch (Exception e)
        {
          results.SetFailed(id.Key, e);
        }
        finally
        {
          contactsServices.Add(contactsService);
        }
      });
    }

    /// <summary>
    /// The "s" format writes the time as yyyy-MM-ddTHH:mm:ss with no offset, and the DateTime's
    /// Kind is not converted first. The result is sent as the feed's updated-min filter.
    /// </summary>
    public IEnumerable<IEnumerable<IConnectorEntity>> DomainContactGetChangedPages(IEntitySchema schema, DateTime minimumChangeTime)
    {
      string formattedDateTime = minimumChangeTime.ToString("s");
      string uri = ContactsQuery.CreateContactsUri(_AgentInformation.Domain, string.Format("full?updated-min={0}", formattedDateTime));
      return DomainContactGetPages(() => GetContactsService().Result, schema, uri);
    }

    /// <summary>
    /// This reads the whole domain feed from the URI cached in the constructor, with no change
    /// filter.
    /// </summary>
    public IEnumerable<IEnumerable<IConnectorEntity>> DomainContactGetPages(IEntitySchema schema)
    {
      return DomainContactGetPages(() => GetContactsService().Result, schema, _ContactsFullFeedUri);
    }

    /// <summary>
    /// Nothing is disposed here, because every pooled client and repository lives only within the
    /// batch call that created it.
    /// </summary>
    public void Dispose()
    {
    }

    /// <summary>
    /// This exposes the configuration this agent was constructed with.
    /// </summary>
    public IGoogleAgentInformation AgentInformation
    {
      get { return _AgentInformation; }
    }

    /// <summary>
    /// The == on the interface-typed property is a reference comparison. Two agents are equal only
    /// when both are Google agents holding the same information instance.
    /// </summary>
    public bool Equals(IAgent other)
    {
      return other is IGoogleAgent && ((IGoogleAgent)other).AgentInformation == _AgentInformation;
    }

    /// <summary>
    /// This reads the attribute value of a distinguished name's relative component.
    /// </summary>
    private readonly Func<DistinguishedNameValue, string> _SelectRdnValue = (m) => ((IDistinguishedNameComponent)m.Value.RDN).AttributeValue;
    /// <summary>
    /// These two setters write a key onto a group member as its email or its id.
    /// </summary>
    private readonly Action<Member, string> _SetEmailOnGroupMember = (member, key) => member.Email = key;
    private readonly Action<Member, string> _SetIdOnGroupMember = (member, key) => member.Id = key;
    /// <summary>
    /// These static helpers are shared by every instance and every parallel iteration.
    /// </summary>
    private static readonly AclDnComparer AclDnComparer;
    private static readonly MultiValueTypedAdapter<AclRule> AclRuleXmlAdapter;
    private static readonly ExistingAclSorter AclSorter;
    private static readonly AclXElementComparer AclXmlComparer;
    private static readonly AclRuleFromXElementFactory AclXmlFactory;
    private static readonly IValueAdapter<string, string> AtomIdAdapter;
    private static readonly IValueAdapter<string, string> OrgUnitNameAdapter;
    private static readonly IValueAdapter<string, string> OrgUnitParentAdapter;
    private static readonly IValueAdapter<string, string> OrgUnitPathFixer;
    private static readonly Random RandomGenerator;
    private static readonly IValueAdapter<string, string> Sha1HashAdapter;
    private static readonly MultiValueStringFactory StringFactory;
    /// <summary>
    /// These instance fields are assigned only in the constructor and never reassigned.
    /// </summary>
    private readonly IGoogleAgentInformation _AgentInformation;
    private readonly ParallelOptions _ParallelOptions;
    private readonly string _ContactsFullFeedUri;
    private readonly string _DisplayName;
    private readonly INotificationMessageService _MessageService;
    private readonly MissingAclDnsLogger _MissingAclDnsLogger;
    private readonly MissingGroupMembersLogger _MissingGroupMembersLogger;
    private readonly MissingGroupMembersLogger _MissingUserMembersLogger;

    /// <summary>
    /// This runs once, before the first instance is created or a static member is used, so the
    /// shared helpers are ready before any batch method runs.
    /// </summary>
    static GoogleAgent()
    {
      RandomGenerator = new Random();
      StringFactory = new MultiValueStringFactory();
      AtomIdAdapter = new IdFromAtomIdAdapter();
      Sha1HashAdapter = new HashAdapter();
      AclXmlComparer = new AclXElementComparer();
      AclDnComparer = new AclDnComparer();
      AclXmlFactory = new AclRuleFromXElementFactory();
      AclSorter = new ExistingAclSorter();
      // The XML rule adapter wraps a single-rule converter so it can handle multi-valued ACL
      // fields.
      AclRuleXmlAdapter = new MultiValueTypedAdapter<AclRule>(new AclRuleToXElementAdapter());
      OrgUnitNameAdapter = new OrgUnitNameAdapter();
      OrgUnitParentAdapter = new OrgUnitParentAdapter();
      OrgUnitPathFixer = new OrgUnitPathRequestFixer();
    }
  }
}

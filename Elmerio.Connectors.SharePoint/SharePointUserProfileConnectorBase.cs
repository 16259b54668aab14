/*
 * Adds account-name handling to the profile connector base, and leaves every read, write, delete,
 * poll and anchor change to derived classes as abstract members. The AccountName field is read in
 * one of two ways, chosen on each call by IsAccountNameDn from the schema. A distinguished name is
 * turned into a user profile name and then into a string. Any other value goes straight through
 * the value-to-string adapter. Entities and keys follow the same choice, so an account name gets
 * the same string form whichever one it comes from.
 */
using System;
namespace Elmerio.Product.IdentityBroker
{
  using System;
  using System.Collections.Generic;
  using System.Threading;

  using Elmerio.Connectors;
  using ZenmeDor;
  using ZenmeDor.Collections;
  using ZenmeDor.IO;
  using ZenmeDor.StoredValues;

  public abstract class SharePointUserProfileConnectorBase : SharePointProfileConnectorBase, IMultiKeyedReadingConnector
  {
    protected SharePointUserProfileConnectorBase(Guid connectorId, IEntitySchema schema, string name, IConnectorEntityPartitionContextFactory contextFactory, Elmerio.Communicators.CaseChange domainNameCaseChange)
      : base(connectorId, schema, name, contextFactory, domainNameCaseChange)
    {
    }

    /// <summary>
    /// True only when the schema has an AccountName field whose value type includes the
    /// DistinguishedName flag; a schema without that field gives false and selects the plain string
    /// path. It is checked again on every call.
    /// </summary>
    protected bool IsAccountNameDn
    {
      get
      {
        IEntitySchemaFieldDefinition fieldDefinition;
        if (Schema.TryGetValue("AccountName", out fieldDefinition))
        {
          return fieldDefinition.ValueType.HasFlag(ZenmeDor.ValueType.DistinguishedName);
        }

        return false;
      }
    }

    protected string GetAccountNameFromEntity(IConnectorEntity connectorEntity)
    {
      // The distinguished name path reuses GetUserProfileNameFromEntity and then formats the
      // result with UserProfileToNameAdapter.
      if (IsAccountNameDn)
      {
        var accountName = GetUserProfileNameFromEntity(connectorEntity);
        return UserProfileToNameAdapter.Transform(accountName);
      }
      else
      {
        var sourceValue = connectorEntity.GetValueEntry("AccountName");
        return (string)ValueToStringAdapter.Transform(sourceValue);
      }
    }

    protected string GetAccountNameFromKey(MultiKeyValue<GroupedNameValueCollectionKey> key)
    {
      // Get the sole key value
      var sourceValue = key.KeyValues[0];

      if (IsAccountNameDn)
      {
        // On the distinguished name path the key value is cast to DistinguishedNameValue and then
        // to DistinguishedName, and goes through the same two adapters as the entity path, so both
        // yield matching strings.
        var distinguishedNameValue = (DistinguishedNameValue)sourceValue;
        var accountName = ReferenceValueToUserProfileNameAdapter.Transform((DistinguishedName)distinguishedNameValue);
        return UserProfileToNameAdapter.Transform(accountName);
      }
      else return (string)ValueToStringAdapter.Transform(sourceValue);
    }

    protected IUserProfileName GetUserProfileNameFromEntity(IConnectorEntity connectorEntity)
    {
      // Reads AccountName as a DistinguishedNameValue and converts its Value with
      // ReferenceValueToUserProfileNameAdapter.
      return ReferenceValueToUserProfileNameAdapter.Transform(connectorEntity.GetValueOrDefault<DistinguishedNameValue>("AccountName").Value);
    }

    /// <summary>
    /// The operations below are the reading connector's contract, which derived connectors must
    /// supply. Reads and polls take stored value state and a cancellation token; saves report
    /// through the result collectors.
    /// </summary>
    public abstract void AddEntities(IEnumerable<IConnectorEntity> entities, ISaveEntityResults<IConnectorEntity, GroupedNameValueCollectionKey> results);

    public abstract void AddEntity(IConnectorEntity entity, ISaveEntityResults<IConnectorEntity, GroupedNameValueCollectionKey> results);

    public abstract void DeleteAllEntities();

    public abstract void DeleteEntities(IEnumerable<MultiKeyValue<GroupedNameValueCollectionKey>> entityIds, ISaveKeyedResults<MultiKeyValue<GroupedNameValueCollectionKey>> results);

    public abstract void DeleteEntity(MultiKeyValue<GroupedNameValueCollectionKey> entityId, ISaveKeyedResults<MultiKeyValue<GroupedNameValueCollectionKey>> results);

    public abstract IEnumerable<IConnectorEntity> GetAllEntities(IStoredValueCollection storedValueState, CancellationToken cancellationToken);

    public abstract IEnumerable<IConnectorEntity> GetEntities(IEnumerable<MultiKeyValue<GroupedNameValueCollectionKey>> entityIds, CancellationToken cancellationToken);

    public abstract IConnectorEntity GetEntity(MultiKeyValue<GroupedNameValueCollectionKey> entityId);

    public abstract void ModifyAnchor(MultiKeyValue<GroupedNameValueCollectionKey> oldKey, MultiKeyValue<GroupedNameValueCollectionKey> newKey);

    public abstract IEnumerable<MultiKeyValue<GroupedNameValueCollectionKey>> PollIdChanges(IStoredValueCollection changeState, CancellationToken cancellationToken);

    public abstract void UpdateEntities(IEnumerable<IConnectorEntity> entities, IEnumerable<IEntity> originalEntities, ISaveEntityResults<IConnectorEntity, GroupedNameValueCollectionKey> results);

    public abstract void UpdateEntity(IConnectorEntity entity, IEntity originalEntity, ISaveEntityResults<IConnectorEntity, GroupedNameValueCollectionKey> results);
  }
}

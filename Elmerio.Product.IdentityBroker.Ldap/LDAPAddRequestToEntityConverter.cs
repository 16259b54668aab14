using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ZenmeDor;
using ZenmeDor.Collections;

namespace Elmerio.Product.IdentityBroker
{
  /// <summary>
  /// Converts <see cref="IRfcAddRequest"/> instances into <see cref="IAdapterEntity"/> instances.
  /// </summary>
  public class LDAPAddRequestToEntityConverter
    : ILDAPRequestToEntityNewEntityConverter<IRfcAddRequest>
  {
    private readonly IEntitySchema _Schema;
    private readonly Guid _AdapterId;

    /// <summary>
    /// Creates a new <see cref="LDAPAddRequestToEntityConverter"/> with the supplied
    /// <paramref name="schema"/> and <paramref name="adapterId"/> arguments.
    /// </summary>
    /// <param name="schema">The schema which defines the entities which should be yielded.</param>
    /// <param name="adapterId">The identifier of the adapter.</param>
    public LDAPAddRequestToEntityConverter(IEntitySchema schema, Guid adapterId)
    {
      if (schema == null) throw new ArgumentNullException("schema");

      _Schema = schema;
      _AdapterId = adapterId;
    }

    /// <summary>
    /// Yields a new and transient <see cref="IAdapterEntity"/> instance based upon the
    /// attributes specified within the supplied <paramref name="addRequest"/>.
    /// </summary>
    /// <param name="addRequest">
    /// The instance from which the entity is to be created.
    /// </param>
    public IAdapterEntity Transform(IRfcAddRequest addRequest)
    {
      IEnumerable<byte[]> uuidValue;
      // A supplied entryUUID is read from its first value as UTF-8 text and must parse as a Guid,
      // or the constructor throws; with no entryUUID a fresh Guid is made.
      Guid uuid = addRequest.AttributesDictionary.TryGetValue("entryUUID", out uuidValue) ?
        new Guid(
          Encoding.UTF8.GetString(
          uuidValue.First())) : Guid.NewGuid();

      IAdapterEntity entity = new AdapterEntity
      {
        PartitionId = _AdapterId,
        EntityId = uuid,
        DN = addRequest.RequestDN
      };

      // Only attributes named in the schema are copied; any other request attribute is dropped
      // without error.
      foreach (KeyValuePair<GroupedNameValueCollectionKey, IEntitySchemaFieldDefinition> schemaItem in _Schema)
      {
        if (addRequest.AttributesDictionary.ContainsKey(schemaItem.Key.ValueName))
        {
          // Single-valued fields take only the first supplied value, and any later values are
          // ignored.
          entity.SetValue(
            (AdapterEntityValueCollectionKey)schemaItem.Key.ValueName,
            schemaItem.Value.MultiValued ?
              schemaItem.Value.CreateValue(addRequest.AttributesDictionary[schemaItem.Key.ValueName])
              : schemaItem.Value.CreateValue(addRequest.AttributesDictionary[schemaItem.Key.ValueName].First()));
        }
      }

      return entity;
    }
  }
}

/*
 * Builds a modified adapter entity by applying the operations of an LDAP Modify request to a clone
 * of an existing entity. Transform applies the operations in request order, so each one sees the
 * result of the ones before it. A dispatch table maps each operation kind to a static handler, and
 * each handler checks the attribute against the adapter's schema. A rejected operation throws an
 * LDAPModifyException with a matching LDAP result code. After all operations succeed, the clone is
 * checked for deletes that are not allowed before it is returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZenmeDor;
using ZenmeDor.Collections;
using ZenmeDor.IO;
using ZenmeDor.Value;
using Elmerio.Product.IdentityBroker.ModifyRequestOperations;
using Elmerio.Product.IdentityBroker.Rfc2251;

namespace Elmerio.Product.IdentityBroker
{
  /// <summary>
  /// The component to create Entities from LDAP Modify Requests and other Adapter Entities.
  /// </summary>
  ///
  /// <seealso cref="Elmerio.Product.IdentityBroker.ILDAPRequestToEntityFromEntityConverter{Elmerio.Product.IdentityBroker.Rfc2251.IRfcModifyRequest}"/>
  public partial class LDAPModifyRequestToEntityConverter : ILDAPRequestToEntityFromEntityConverter<IRfcModifyRequest>
  {
    #region Fields

    /// <summary>
    /// Unspecified maps to HandleUnsupported, which always throws with ProtocolError. Any operation
    /// kind missing from this table is routed to it as well.
    /// </summary>
    private readonly Dictionary<LDAPModifyOperation, Action<IModifyRequestOperation, IAdapterEntity, IEntitySchema>> _Handlers = new Dictionary
      <LDAPModifyOperation, Action<IModifyRequestOperation, IAdapterEntity, IEntitySchema>>
    {
      {LDAPModifyOperation.Unspecified, HandleUnsupported},
      {LDAPModifyOperation.AttributeValueAdd, HandleAttributeValueAdd},
      {LDAPModifyOperation.AttributeValueReplace, HandleAttributeValueReplace},
      {LDAPModifyOperation.AttributeValueDelete, HandleAttributeValueDelete}
    };

    private readonly IEntitySchema _Schema;
    private readonly IOperationalAdapter _Adapter;

    #endregion

    #region Constructors

    public LDAPModifyRequestToEntityConverter(IOperationalAdapter adapter)
    {
      // The schema is read once here and handed to every handler. Handlers treat attributes not
      // found in it as NoSuchAttribute.
      this._Schema = adapter.Adapter.Schema;
      this._Adapter = adapter;
    }

    #endregion

    #region ILDAPRequestToEntityFromEntityConverter<IRfcModifyRequest> Implementation

    /// <summary>
    /// Convert an RFC LDAP Modify request into an Adapter entity.
    /// </summary>
    ///
    /// <param name="sourceValue">
    /// Value of type <see cref="IRfcModifyRequest"/> to be converted
    /// into an <see cref="IAdapterEntity"/> and returned.
    /// </param>
    ///
    /// <returns>
    /// The <see cref="IAdapterEntity">entity</see> resulting from the <see cref="IRfcModifyRequest">request</see>.
    /// </returns>
    public IAdapterEntity Transform(IRfcModifyRequest sourceValue, IAdapterEntity origEntity)
    {
      // Changes go to the object returned by Clone, not to origEntity. If an operation throws part
      // way through, the half-modified clone is never returned.
      IAdapterEntity newEntity = origEntity.Clone();
      var operations = sourceValue.GetModifications().ToArray();

      foreach (var operation in operations)
      {
        Action<IModifyRequestOperation, IAdapterEntity, IEntitySchema> handler;
        // When there is no handler, HandleUnsupported throws, so execution never reaches the call
        // below with a null handler.
        if (!_Handlers.TryGetValue(operation.GetOperation(), out handler))
        {
          HandleUnsupported(operation, null, null);
        }

        handler(operation, newEntity, _Schema);
      }

      IEnumerable<string> deleteErrors;
      // If CheckForInvalidDeleteOperations reports errors, they are joined with ", " into a single
      // NotAllowedOnRDN exception.
      if (CheckForInvalidDeleteOperations(newEntity, out deleteErrors))
      {
        throw new LDAPModifyException(string.Format(LDAPEngineResources.NotAllowedOnRDNMessage, String.Join(", ", deleteErrors)), RfcLDAPResultCode.NotAllowedOnRDN);
      }

      return newEntity;
    }

    #endregion

    #region ModifyRequestOperation Handlers
    
    private static void HandleAttributeValueAdd(IModifyRequestOperation op, IAdapterEntity entity, IEntitySchema schema)
    {
      IEntitySchemaFieldDefinition fieldDef;

      if (schema.TryGetValue(op.GetAttribute(), out fieldDef))
      {
        if (fieldDef.MultiValued)
        {
          // Here we must build any concatenated values with whatever might come already in our entity
          var addingValues = new MultiValueValuesAdapter().Transform(fieldDef.CreateValue(op.GetValues()));

          // New values are appended to any existing ones. For example, existing [a] plus added [b,
          // c] gives [a, b, c]. This code does not remove duplicates.
          var finalValues = entity.Contains(op.GetAttribute()) ? entity.GetMultiValues(op.GetAttribute()).Concat(addingValues) : addingValues;
          entity.SetValue(op.GetAttribute(), fieldDef.CreateValue(finalValues));
        }
        else
        { 
          //throw exception if we're trying to add a new value to one that already has a value.
          if (entity.Contains(op.GetAttribute()))
          {
            // The first value's bytes appear in hex in the message. For example, bytes 0x41 0x42
            // become "41-42", and an operation with no values gives an empty string.
            throw new LDAPModifyException(string.Format(LDAPEngineResources.AddToNonMultiValueFieldErrorMessage, BitConverter.ToString(op.GetValues().FirstOrDefault() ?? new byte[0]), op.GetAttribute()), RfcLDAPResultCode.EntryAlreadyExists);
          }

          //just set the value using the stuff......
          entity.SetValue(
            new AdapterEntityValueCollectionKey(op.GetAttribute()),
            fieldDef.CreateValue(op.GetValues().FirstOrDefault()));
        }
      }
      else
      {
        throw new LDAPModifyException(string.Format(LDAPEngineResources.UncompletableModifyMessage, op.GetOperation(), op.GetAttribute(), string.Join(", ", op.GetValues())), RfcLDAPResultCode.NoSuchAttribute);
      }
    }
    
    private static void HandleAttributeValueReplace(IModifyRequestOperation op, IAdapterEntity entity, IEntitySchema schema)
    {
      IEntitySchemaFieldDefinition fieldDef;

      if (schema.TryGetValue(op.GetAttribute(), out fieldDef))
      {
        // Replace overwrites whatever the entity held. A multi-valued field takes all the supplied
        // values, while a single-valued field takes only the first one, or null when none are
        // given.
        var newValue = fieldDef.MultiValued ? fieldDef.CreateValue(op.GetValues()) : fieldDef.CreateValue(op.GetValues().FirstOrDefault());

        entity.SetValue(
          op.GetAttribute(),
          newValue);
      }
      else
      {
        throw new LDAPModifyException(string.Format(LDAPEngineResources.UncompletableModifyMessage, op.GetOperation(), op.GetAttribute(), string.Join(", ", op.GetValues())), RfcLDAPResultCode.NoSuchAttribute);
      }
    }

    private static void HandleAttributeValueDelete(IModifyRequestOperation op, IAdapterEntity entity, IEntitySchema schema)
    {
      IEntitySchemaFieldDefinition fieldDef;

      if (schema.TryGetValue(op.GetAttribute(), out fieldDef))
      {
        if (fieldDef.MultiValued)
        {
          // The values named in the request go through the field's own CreateValue, so they can be
          // compared with the stored values in the filter below.
          var valuesToRemove = new MultiValueValuesAdapter().Transform(fieldDef.CreateValue(op.GetValues()));

          IEnumerable<IValue> remaining = entity.GetMultiValues(op.GetAttribute()).Where(value => !valuesToRemove.Contains(value));

          entity.SetValue(op.GetAttribute(), fieldDef.CreateValue(remaining));
        }
        else
        {
          // For a single-valued field, the whole value is removed, whatever values the operation
          // lists.
          entity.RemoveValue(op.GetAttribute());
        }
      }
      else
      {
        throw new LDAPModifyException(string.Format(LDAPEngineResources.UncompletableModifyMessage, op.GetOperation(), op.GetAttribute(), string.Join(", ", op.GetValues())), RfcLDAPResultCode.NoSuchAttribute);
      }
    }

    private static void HandleUnsupported(IModifyRequestOperation op, IAdapterEntity entity, IEntitySchema _)
    {
      // The message names only the attribute. The operation kind that was rejected does not appear
      // in it.
      throw new LDAPModifyException(string.Format(LDAPEngineResources.UnsupportedModifyOperationMessage, op.GetAttribute()), RfcLDAPResultCode.ProtocolError);
    }
    #endregion
  }
}

using System;
using System.Collections.Generic;
using System.Linq;
using ZenmeDor.Collections;
using ZenmeDor.IO;
using Elmerio.Product.IdentityBroker.Rfc2251;

namespace Elmerio.Product.IdentityBroker
{
  /// <summary>
  /// Builds an updated copy of an entity from a rename request by writing the changed naming values
  /// into the fields that the adapter's naming template maps to each DN component.
  /// </summary>
  public class LDAPModifyDNRequestToEntityConverter : ILDAPRequestToEntityFromEntityConverter<IRfcModifyDNRequest>
  {
    #region Fields

    private const char ComponentSeperator = ',';
    private const char MultipartSeperator = '+';
    private const char TypeValueSeperator = '=';

    private readonly IOperationalAdapter _Adapter;
    private IAdapterEntity _Entity;

    #endregion

    #region Constructors

    public LDAPModifyDNRequestToEntityConverter(IOperationalAdapter adapter)
    {
      _Adapter = adapter;
    }

    #endregion

    #region ILDAPRequestToEntityConverter<IRfcModifyDNRequest> Implementation

    public IAdapterEntity Transform(IRfcModifyDNRequest request, IAdapterEntity origEntity)
    {
      // Work on a clone so that the caller's entity stays untouched if a later step throws. The
      // clone is kept in a field, so one instance must not serve two calls at once.
      _Entity = origEntity.Clone();

      string newSuperiorPath;

      // A new superior must already exist as a container. Otherwise the request fails with
      // NoSuchObject before any value is changed.
      if (request.TryGetNewSuperior(out newSuperiorPath))
      {
        var checkSuperiorResponse = _Adapter.Adapter.GetContext().GetEntitiesBaseLevel(newSuperiorPath);

        if (!checkSuperiorResponse.Containers.Any())
          throw new LDAPModifyDNException(string.Format(LDAPEngineResources.ModDNRequestNewParentDoesNotExistMessage, request.NewRelativeDN, newSuperiorPath), RfcLDAPResultCode.NoSuchObject);
      }

      var newDnSubTree = new List<string>()
      {
        request.NewRelativeDN
      };

      // With no new superior the old parent's components are kept. A supplied superior is split on
      // every comma, so an escaped comma inside a value adds an extra component and fails the
      // count check below.
      newDnSubTree.AddRange(String.IsNullOrEmpty(newSuperiorPath) ? _Entity.DN.GetParent().Components.Select(component => component.ToString()) : newSuperiorPath.Split(ComponentSeperator));

      // Components are matched to template fields by position, so the new DN must have exactly as
      // many components as the old one. For example, "cn=a" plus "ou=x,dc=y" gives three, and the
      // old DN must also have three.
      if (newDnSubTree.Count != _Entity.DN.Components.Count())
        throw new ElmerioLDAPException(LDAPEngineResources.ModDNRequestConverterConvertedDNDoesntMatch, RfcLDAPResultCode.Other);

      //deconstruct all components, looping through
      for (int i = 0; i < newDnSubTree.Count; i++)
      {
        // The index i is the template position, which is how each component finds its target
        // fields.
        HandleComponent(newDnSubTree.ElementAt(i), _Entity.DN.Components.ElementAt(i), i);
      }

      return _Entity;
    }

    #endregion

    #region Private Methods

    /// <summary>
    /// This method handles setting values from a deconstructed DN component
    /// </summary>
    private void HandleComponent(string newDnComponent, IDistinguishedNameComponentBase oldDnComponent, int componentLevel)
    {
      // An unchanged component (compared ignoring case) is skipped, so its fields keep their
      // stored values.
      if (newDnComponent.Equals(oldDnComponent.ToString(), StringComparison.InvariantCultureIgnoreCase))
        return;

      IEnumerable<AdapterEntityValueCollectionKey> fields;

      //Find the target fields
      if (!TryGetDistignushedNameComponentFieldName(componentLevel, out fields))
        return;

      var fieldsArray = fields.ToArray();
      var newComponentParts = newDnComponent.Split(MultipartSeperator);

      // If we have a single value either as a multipart component or non-ometeric component
      if (newComponentParts.Count() == 1 && fieldsArray.Count() == 1)
      {
        HandleSingleComponent(newComponentParts.SingleOrDefault(), fieldsArray.SingleOrDefault());
      }
      else if (newComponentParts.Count() != 0 && newComponentParts.Count() == fieldsArray.Count())
      {
        // This cast assumes that a component whose field count matches a multi-field template is
        // multipart in the old DN as well.
        var oldParts = ((DistinguishedNameMultiPartComponent)oldDnComponent).DistinguishedNameComponents.Select(component => component as DistinguishedNameComponent);

        HandleMultipartCompoennt(newComponentParts, fieldsArray, oldParts);
      }
    }

    /// <summary>
    /// Assumes the newDnComponent is a single component and TRIES to assign it the provided field name,
    /// if it satisfies all criteria defined for the field.
    /// </summary>
    private void HandleSingleComponent(string newDnComponent, AdapterEntityValueCollectionKey field)
    {
      // The value is all the text after the first '=': "cn=a=b" yields "a=b", and a part with no
      // '=' yields null.
      var split = newDnComponent.Split(new[] { TypeValueSeperator }, 2);

      SetEntityValue(field, split.ElementAtOrDefault(1));
    }

    private void HandleMultipartCompoennt(IEnumerable<string> newComponentParts, IEnumerable<AdapterEntityValueCollectionKey> fields, IEnumerable<DistinguishedNameComponent> oldParts)
    {
      using (var newPartEnumerator = newComponentParts.GetEnumerator())
      using (var fieldEnumerator = fields.GetEnumerator())
      using (var oldComponentEnumerator = oldParts.GetEnumerator())
      {
        // Loop through each part, update the ones that we must, cancel if we're met with incongruity.
        while (newPartEnumerator.MoveNext()
               && fieldEnumerator.MoveNext()
               && oldComponentEnumerator.MoveNext())
        {
          var newValue = newPartEnumerator.Current.Split(new[] { TypeValueSeperator }, 2).ElementAt(1);
          var field = fieldEnumerator.Current;
          var oldPart = oldComponentEnumerator.Current;

          // This comparison is exact and case-sensitive, unlike the whole-component check in
          // HandleComponent.
          if (newValue.Equals(oldPart.AttributeValue)) continue;

          SetEntityValue(field, newValue);
        }
      }
    }

    /// <summary>
    /// Given a field name and name, do what it takes to build the value and assign it to the
    /// current constructed entity.
    /// </summary>
    private void SetEntityValue(AdapterEntityValueCollectionKey fieldName, string newValue)
    {
      IEntitySchemaFieldDefinition fieldDef;
      var schema = this._Adapter.Adapter.Schema;

      // A field missing from the schema, or an absent schema, leaves the entity unchanged without
      // an error.
      if (schema != null && schema.TryGetValue(fieldName.ValueName, out fieldDef))
        _Entity.SetValue(fieldName, fieldDef.CreateValue(newValue));
    }

    private bool TryGetDistignushedNameComponentFieldName(int position, out IEnumerable<AdapterEntityValueCollectionKey> fields)
    {
      try
      {
        // ElementAt throws when the position is past the template's components, and the catch
        // turns that into false.
        ITemplateDistinguishedNameComponentExecutor<IAdapterEntity, AdapterEntityValueCollectionKey> componentExecuter = _Adapter.Adapter.DistinguishedNameTemplate.Components.ElementAt(position);
        fields = componentExecuter.GetKey();

        return true;
      }
      catch (Exception)
      {
        fields = null;

        return false;
      }
    }

    #endregion
  }
}

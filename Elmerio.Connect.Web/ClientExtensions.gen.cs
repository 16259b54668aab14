using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Xml.Linq;
using ZenmeDor.Collections;
using Elmerio.Product.IdentityBroker;

namespace Elmerio.Connect.Web
{
  /// <summary>
  /// Collection of extensions for working with client side data structures.
  /// </summary>
  public static class ClientExtensions
  {
    private static readonly EntitySchemaFieldValidatorInformationFactory EntitySchemaFieldValidatorInformationFactory =
      new EntitySchemaFieldValidatorInformationFactory();

    /// <summary>
    /// Returns a string representation of an <see cref="ObservableCollection{String}"/>.
    /// </summary>
    /// <param name="collection">collection.</param>
    /// <returns></returns>
    public static string StringValue(this ObservableCollection<string> collection)
    {
      // Null collection and empty collection both yield an empty string; only the first element is
      // used, any others are ignored.
      return collection != null ? collection.FirstOrDefault() ?? string.Empty : string.Empty;
    }

    /// <summary>
    /// Returns a remoting object representing the <see cref="XElement"/> configuration of a serialized validator factory.
    /// </summary>
    /// <param name="extendedConfiguration">The extended configuration.</param>
    /// <returns></returns>
    public static EntitySchemaFieldValidatorInformation ToRemoting(this XElement extendedConfiguration)
    {
      // Only the min and max value, max length and min and max count limits are carried over to
      // the remoting object.
      var component = EntitySchemaFieldValidatorInformationFactory.CreateComponent(extendedConfiguration);
      var info = new EntitySchemaFieldValidatorInformation
      {
        MinValue = component.MinValue,
        MaxValue = component.MaxValue,
        MaxLength = component.MaxLength,
        MinCount = component.MinCount,
        MaxCount = component.MaxCount
      };

      return info;
    }
    /// <summary>
    /// Converts the schema into its Interface representation.
    /// </summary>
    /// <param name="schema">The schema.</param>
    /// <returns></returns>
    public static IEntitySchemaConfiguration FromRemoting(this RemotingEntitySchemaConfiguration schema)
    {
      // The field map is keyed by each configuration's Id; duplicate key ids or duplicate Ids
      // throw. The final argument is always an empty array.
      return new EntitySchemaConfiguration(schema.ObjectClass,
        schema.KeyIds.ToDictionary(field => field.Key, field => field.Value),
        schema.Configurations.Select(field =>
          new KeyValuePair<Guid, IEntitySchemaFieldDefinitionConfiguration>(field.Value.Id, (IEntitySchemaFieldDefinitionConfiguration)new EntitySchemaFieldDefinitionConfiguration(field.Value.FieldName, field.Value.Key, field.Value.ReadOnly, field.Value.Required, field.Value.ValidatorFactoryName))),
        new string[0]);
    }
  }
}

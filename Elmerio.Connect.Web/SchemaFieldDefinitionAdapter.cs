using Elmerio.Product.IdentityBroker;

namespace Elmerio.Connect.Web
{
  /// <summary>
  /// An entity schema field definition adapter for non-extended entity schema field
  /// definition information view model.
  /// </summary>
  public class SchemaFieldDefinitionAdapter
    : SchemaFieldDefinitionAdapterBase<SchemaFieldDefinitionInformation>
  {
    #region Methods
    /// <summary>
    /// Generates the extended schema field configuration information for the specified core
    /// configuration.
    /// </summary>
    /// <param name="sourceValue" type="TValue">
    /// The source information.
    /// </param>
    /// <returns>
    /// A <see cref="EntitySchemaFieldValidatorInformation"/> instance that contains the
    /// extended schema field configuration information.
    /// </returns>
    protected override EntitySchemaFieldValidatorInformation GenerateExtendedConfiguration(
      SchemaFieldDefinitionInformation sourceValue)
    {
      // Fields without their own rules still need a validator information instance, because the
      // base Transform writes the value counts onto it and cannot accept a missing one.
      EntitySchemaFieldValidatorInformation toReturn = new EntitySchemaFieldValidatorInformation();

      return toReturn;
    }
    #endregion
  }
}

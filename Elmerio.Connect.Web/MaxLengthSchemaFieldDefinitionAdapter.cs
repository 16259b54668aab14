using Elmerio.Product.IdentityBroker;

namespace Elmerio.Connect.Web
{
  /// <summary>
  /// An entity schema field definition adapter for the
  /// max length entity schema field definition information view model.
  /// </summary>
  public class MaxLengthSchemaFieldDefinitionAdapter 
    : SchemaFieldDefinitionAdapterBase<MaxLengthSchemaFieldDefinitionInformation>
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
      MaxLengthSchemaFieldDefinitionInformation sourceValue)
    {
      // A fresh validator information object is built on every call, so nothing set here leaks
      // between fields. The base Transform then adds the value count limits to this same instance.
      EntitySchemaFieldValidatorInformation toReturn = new EntitySchemaFieldValidatorInformation();

      // The maximum length is copied only when its flag is set. A length typed into the form with
      // the flag cleared is dropped, so the box left unticked means no limit is stored.
      if (sourceValue.EnableMaxLengthFlag)
        toReturn.MaxLength = sourceValue.MaxLength;

      return toReturn;
    }
    #endregion
  }
}

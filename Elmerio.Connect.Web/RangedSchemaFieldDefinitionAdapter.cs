using Elmerio.Product.IdentityBroker;

namespace Elmerio.Connect.Web
{
  /// <summary>
  /// An entity schema field definition adapter for range-based entity schema field
  /// definition information view models.
  /// </summary>
  public class RangedSchemaFieldDefinitionAdapter 
    : SchemaFieldDefinitionAdapterBase<RangedSchemaFieldDefinitionInformation>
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
      RangedSchemaFieldDefinitionInformation sourceValue)
    {
      // A fresh validator information object is built on every call. The base Transform adds the
      // value count limits to it afterwards, so it must not be shared.
      EntitySchemaFieldValidatorInformation toReturn = new EntitySchemaFieldValidatorInformation();

      // Each bound is copied only when its enable flag is set. A value left in a disabled box is
      // discarded, so the lower and upper bounds can be enabled independently.
      if (sourceValue.EnableMaxValueFlag)
        toReturn.MaxValue = sourceValue.MaxValue;

      if (sourceValue.EnableMinValueFlag)
        toReturn.MinValue = sourceValue.MinValue;

      return toReturn;
    }
    #endregion
  }
}

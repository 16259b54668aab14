using ZenmeDor;
using Elmerio.Product.IdentityBroker;

namespace Elmerio.Connect.Web
{
  /// <summary>
  /// A base class for schema field definition adapters.
  /// </summary>
  /// <typeparam name="TSchemaFieldDefinitionInformation">
  /// The type of view model being adapted.
  /// </typeparam>
  public abstract class SchemaFieldDefinitionAdapterBase<TSchemaFieldDefinitionInformation>
    : IValueAdapter<
      EntitySchemaFieldDefinitionConfiguration, 
      TSchemaFieldDefinitionInformation>
    where TSchemaFieldDefinitionInformation
    : SchemaFieldDefinitionInformation
  {
    #region Methods
    /// <summary>
    /// Generates the extended schema field configuration information for the specified core
    /// configuration.
    /// </summary>
    /// <param name="sourceValue" type="TSchemaFieldDefinitionInformation">
    /// The source information.
    /// </param>
    /// <returns>
    /// A <see cref="EntitySchemaFieldValidatorInformation"/> instance that contains the
    /// extended schema field configuration information.
    /// </returns>
    protected abstract EntitySchemaFieldValidatorInformation GenerateExtendedConfiguration(
      TSchemaFieldDefinitionInformation sourceValue);

    /// <summary>
    /// Transforms the source value to another type of value.
    /// </summary>
    /// <param name="sourceValue" type="TSchemaFieldDefinitionInformation">
    /// The source value.
    /// </param>
    /// <returns>
    /// A <see cref="EntitySchemaFieldDefinitionConfiguration"/> instance that contains the
    /// transformed value.
    /// </returns>
    public EntitySchemaFieldDefinitionConfiguration Transform(
      TSchemaFieldDefinitionInformation sourceValue)
    {
      // The subclass builds the validator information first, and the value counts shared by every
      // field kind are then added to that same instance. The subclass must therefore return a new,
      // non-null object.
      EntitySchemaFieldValidatorInformation toReturn =
        GenerateExtendedConfiguration(sourceValue);

      // Each count is stored only when its flag is set. Clearing a flag removes the limit even
      // when the form still carries a number.
      if (sourceValue.EnableMinValueCountFlag)
        toReturn.MinCount = sourceValue.MinValueCount;

      if (sourceValue.EnableMaxValueCountFlag)
        toReturn.MaxCount = sourceValue.MaxValueCount;

      // SchemaKey becomes the configuration Id and ValidatorName picks the validator factory. A
      // wrong ValidatorName binds the stored field to a different validator kind.
      return new EntitySchemaFieldDefinitionConfiguration()
      {
        Id = sourceValue.SchemaKey,
        FieldName = sourceValue.FieldName,
        Key = sourceValue.Key,
        ReadOnly = sourceValue.ReadOnly,
        Required = sourceValue.Required,
        ValidatorFactoryName = sourceValue.ValidatorName,

        ValidatorInformation = toReturn
      };
    }
    #endregion
  }
}

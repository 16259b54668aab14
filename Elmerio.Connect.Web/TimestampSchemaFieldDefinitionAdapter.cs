using Elmerio.Product.IdentityBroker;

namespace Elmerio.Connect.Web
{
  /// <summary>
  /// An entity schema field definition adapter for the
  /// timestamp entity schema field definition information view model.
  /// </summary>
  public class TimestampSchemaFieldDefinitionAdapter 
    : SchemaFieldDefinitionAdapterBase<TimestampSchemaFieldDefinitionInformation>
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
      TimestampSchemaFieldDefinitionInformation sourceValue)
    {
      EntitySchemaFieldValidatorInformation toReturn = new EntitySchemaFieldValidatorInformation();

      // A bound is written only when it is both enabled and non-null. Without the null check, an
      // enabled but empty bound would throw on Value.
      if (sourceValue.EnableMaxValueFlag && sourceValue.MaxValue.HasValue)
      {
        // The "s" sortable format writes the timestamp as yyyy-MM-ddTHH:mm:ss with no fraction or
        // offset. For example, 2:30:15.7 PM on a given day is stored as that day's date followed
        // by T14:30:15, and the .7 second is lost.
        toReturn.MaxValue = sourceValue.MaxValue.Value.ToString("s");
      }

      if (sourceValue.EnableMinValueFlag && sourceValue.MinValue.HasValue)
      {
        toReturn.MinValue = sourceValue.MinValue.Value.ToString("s");
      }

      return toReturn;
    }
    #endregion
  }
}

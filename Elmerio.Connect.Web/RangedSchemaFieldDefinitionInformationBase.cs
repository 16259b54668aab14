using ZenmeDor.Web;

namespace Elmerio.Connect.Web
{
  /// <summary>
  /// Provides a base view model for the validation rules for ranged field values.
  /// </summary>
  public class RangedSchemaFieldDefinitionInformationBase<TValueType>
    : SchemaFieldDefinitionInformation, IRangedSchemaFieldDefinitionInformation<TValueType>
  {
    #region Properties
    /// <summary>
    /// Gets or sets the minimum value allowed in the field.
    /// </summary>
    [RequiredIfTrue("EnableMinValueFlag")]
    public TValueType MinValue { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether a minimum value should be enforced.
    /// </summary>
    public bool EnableMinValueFlag { get; set; }

    /// <summary>
    /// Gets or sets the maximum value allowed in the field.
    /// </summary>
    [RequiredIfTrue("EnableMaxValueFlag")]
    public TValueType MaxValue { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether a maximum value should be enforced.
    /// </summary>
    public bool EnableMaxValueFlag { get; set; }
    #endregion
  }
}

using ZenmeDor.Web;
using System;
using System.ComponentModel.DataAnnotations;

namespace Elmerio.Connect.Web
{
  /// <summary>
  /// Provides a view model for the validation rules for timestamp field values.
  /// </summary>
  public class TimestampSchemaFieldDefinitionInformation
    : SchemaFieldDefinitionInformation,
    IRangedSchemaFieldDefinitionInformation<DateTime?>
  {
    #region Constructors
    /// <summary>
    /// Creates a new instance of the
    /// <see cref="TimestampSchemaFieldDefinitionInformation"/>
    /// type.
    /// </summary>
    public TimestampSchemaFieldDefinitionInformation()
    {
      // Both bounds start at the current local time so the form opens with a usable value. Because
      // the enable flags default to false, the adapter ignores these defaults.
      MinValue = DateTime.Now;
      MaxValue = DateTime.Now;
    }
    #endregion

    #region Properties
    /// <summary>
    /// Gets or sets the minimum value allowed in the field.
    /// </summary>
    [RequiredIfTrue("EnableMinValueFlag")]
    public DateTime? MinValue { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether a minimum value should be enforced.
    /// </summary>
    public bool EnableMinValueFlag { get; set; }

    /// <summary>
    /// Gets or sets the maximum value allowed in the field.
    /// </summary>
    [RequiredIfTrue("EnableMaxValueFlag")]
    public DateTime? MaxValue { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether a maximum value should be enforced.
    /// </summary>
    public bool EnableMaxValueFlag { get; set; }
    #endregion
  }
}

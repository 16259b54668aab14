using ZenmeDor.Web;
using System;
using System.ComponentModel.DataAnnotations;

namespace Elmerio.Connect.Web
{
  /// <summary>
  /// Provides a view model for the validation rules for date field values.
  /// </summary>
  public class DateSchemaFieldDefinitionInformation
    : SchemaFieldDefinitionInformation,
    IRangedSchemaFieldDefinitionInformation<DateTime?>
  {
    #region Constructors
    /// <summary>
    /// Creates a new instance of the
    /// <see cref="DateSchemaFieldDefinitionInformation"/>
    /// type.
    /// </summary>
    public DateSchemaFieldDefinitionInformation()
    {
      // Both bounds start at the current local time, so a new form shows a date instead of an
      // empty box. The enable flags stay false, so these defaults are not stored unless the user
      // ticks a box.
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

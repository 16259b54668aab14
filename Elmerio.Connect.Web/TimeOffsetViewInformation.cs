using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using ZenmeDor;
using ZenmeDor.Collections;
using Elmerio.Product.IdentityBroker;
using ValueType = ZenmeDor.ValueType;

namespace Elmerio.Connect.Web
{
  /// <summary>
  /// Form model that offsets a date or time column by a fixed TimeSpan from Source into Target.
  /// </summary>
  public class TimeOffsetViewInformation : ITransformationViewInformation
  {
    /// <summary>
    /// Gets or sets a value indicating whether this instance is for edit.
    /// </summary>
    /// <value>
    /// <c>true</c> if this instance is for edit; otherwise, <c>false</c>.
    /// </value>
    public Boolean EditMode
    {
      get;
      set;
    }

    /// <summary>
    /// Gets the core details.
    /// </summary>
    /// <value>
    /// The core details.
    /// </value>
    public TransformationDetailsViewInformation CoreDetails
    {
      get;
      set;
    }

    #region ITransformationViewInformation Members

    /// <summary>
    /// Gets the adapters.
    /// </summary>
    /// <value>
    /// The adapters.
    /// </value>
    public IDictionary<Guid, String> Adapters
    {
      get;
      set;
    }

    /// <summary>
    /// Gets or sets the adapter schema.
    /// </summary>
    /// <value>
    /// The adapter schema.
    /// </value>
    public IEntitySchemaConfiguration AdapterSchema
    {
      get;
      set;
    }

    /// <summary>
    /// Gets the adapter schema types.
    /// </summary>
    /// <value>
    /// The adapter schema types.
    /// </value>
    public IDictionary<GroupedNameValueCollectionKey, ValueType> AdapterSchemaTypes
    {
      get;
      set;
    }

    /// <summary>
    /// Gets the required types.
    /// </summary>
    /// <value>
    /// The required types.
    /// </value>
    public IEnumerable<ValueType> RequiredTypes
    {
      get
      {
        // Only DateTime and TimeSpan columns are offered, because the offset is applied to time
        // values.
        return new[] { ValueType.DateTime, ValueType.TimeSpan };
      }
    }

    /// <summary>
    /// Gets or sets the offset.
    /// </summary>
    /// <value>
    /// The offset.
    /// </value>
    [Required]
    [DisplayFormat(ApplyFormatInEditMode = true, DataFormatString = "{0:c}")]
    public TimeSpan Offset
    {
      get;
      set;
    }

    /// <summary>
    /// Gets or sets the source.
    /// </summary>
    /// <value>
    /// The source.
    /// </value>
    [Required]
    public String Source
    {
      get;
      set;
    }

    /// <summary>
    /// Gets or sets the target.
    /// </summary>
    /// <value>
    /// The target.
    /// </value>
    [Required]
    public String Target
    {
      get;
      set;
    }

    /// <summary>
    /// Gets or sets a value indicating whether this instance is local.
    /// </summary>
    /// <value>
    ///   <c>true</c> if this instance is local; otherwise, <c>false</c>.
    /// </value>
    [Required]
    public Boolean Local
    {
      // Required has no effect on a non-nullable bool.
      get;
      set;
    }

    #endregion
  }
}

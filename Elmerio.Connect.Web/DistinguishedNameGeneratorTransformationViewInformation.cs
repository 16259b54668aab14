#if (CONNECT_ENABLED)
namespace Elmerio.Connect.Web
{
  using System;
  using System.Collections.Generic;
  using System.Linq;
  using System.Web.Mvc;
  using System.ComponentModel.DataAnnotations;
  using ZenmeDor;
  using ZenmeDor.Collections;
  using Elmerio.Product.IdentityBroker;
  using ValueType = ZenmeDor.ValueType;

  /// <summary>
  /// The DistinguishedNameGeneratorTransformationViewInformation type that defines the user interface model for DistinguishedNameGeneratorTransformation view.
  /// </summary>
  /// <seealso cref="Elmerio.Connect.Web.ITransformationViewInformation" />
  public class DistinguishedNameGeneratorTransformationViewInformation : ITransformationViewInformation
  {
    /// <summary>
    /// Gets or sets the Input property.
    /// </summary>
    /// <value>
    /// The Input instance.
    /// </value>
    [Required]
    public string Input { get; set; }

    /// <summary>
    /// Gets or sets the Target property.
    /// </summary>
    /// <value>
    /// The Target instance.
    /// </value>
    [Required]
    public string Target { get; set; }

    /// <summary>
    /// Gets or sets the Template property.
    /// </summary>
    /// <value>
    /// The Template instance.
    /// </value>
    [Required]
    public string Template { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether to Flatten To Single Value.
    /// </summary>
    /// <value>
    /// The FlattenToSingleValue instance.
    /// </value>
    public bool FlattenToSingleValue { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether to Skip Missing Data.
    /// </summary>
    /// <value>
    /// The SkipMissingData instance.
    /// </value>
    public bool SkipMissingData { get; set; }

    /// <summary>
    /// Gets or sets the DnAdapterId property.
    /// </summary>
    /// <value>
    /// The DnAdapterId instance.
    /// </value>
    public Guid? DnAdapterId { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether to edit the transform.
    /// </summary>
    /// <value>
    /// The EditMode instance.
    /// </value>
    public bool EditMode { get; set; }

    /// <summary>
    /// Gets or sets the CoreDetails property.
    /// </summary>
    /// <value>
    /// The CoreDetails instance.
    /// </value>
    public TransformationDetailsViewInformation CoreDetails { get; set; }

    /// <summary>
    /// Gets or sets the Adapters property.
    /// </summary>
    /// <value>
    /// The Adapters instance.
    /// </value>
    public IDictionary<Guid, string> Adapters { get; set; }

    /// <summary>
    /// Gets or sets the AdapterSchema property.
    /// </summary>
    /// <value>
    /// The AdapterSchema instance.
    /// </value>
    public IEntitySchemaConfiguration AdapterSchema { get; set; }

    /// <summary>
    /// Gets or sets the AdapterSchemaTypes property.
    /// </summary>
    /// <value>
    /// The AdapterSchemaTypes instance.
    /// </value>
    public IDictionary<GroupedNameValueCollectionKey, ValueType> AdapterSchemaTypes { get; set; }

    /// <summary>
    /// Gets the required types.
    /// </summary>
    /// <value>
    /// The required types.
    /// </value>
    public IEnumerable<ValueType> RequiredTypes
    {
      get { return Enumerable.Empty<ValueType>(); }
    }

  }
}
#endif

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
  using ZenmeDor.Web;

  /// <summary>
  /// The ForeignMultiValueGroupTransformationViewInformation type that defines the user interface model for ForeignMultiValueGroupTransformation view.
  /// </summary>
  /// <seealso cref="Elmerio.Connect.Web.ITransformationViewInformation" />
  public class ForeignMultiValueGroupTransformationViewInformation : ITransformationViewInformation
  {
    /// <summary>
    /// Gets or sets the RelationshipConnectorId property.
    /// </summary>
    /// <value>
    /// The RelationshipConnectorId instance.
    /// </value>
    [Required]
    public Guid RelationshipConnectorId { get; set; }

    /// <summary>
    /// Gets or sets the InputKey property.
    /// </summary>
    /// <value>
    /// The InputKey instance.
    /// </value>
    [Required]
    public string InputKey { get; set; }

    /// <summary>
    /// Gets or sets the RelationKey property.
    /// </summary>
    /// <value>
    /// The RelationKey instance.
    /// </value>
    [Required]
    public string RelationKey { get; set; }

    /// <summary>
    /// Gets or sets the GroupTarget property.
    /// </summary>
    /// <value>
    /// The GroupTarget instance.
    /// </value>
    [Required]
    public string GroupTarget { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether to Distinct the output.
    /// </summary>
    /// <value>
    /// The Distinct instance.
    /// </value>
    public bool Distinct { get; set; }

    /// <summary>
    /// Gets or sets the Relation Reference.
    /// </summary>
    /// <value>
    /// The Relation Reference instance.
    /// </value>
    [Required]
    public string RelationReference { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether to Generate the distinguished name.
    /// </summary>
    /// <value>
    /// The GenerateDistinguishedNames instance.
    /// </value>
    public bool GenerateDistinguishedNames { get; set; }

    /// <summary>
    /// Gets or sets the Template property.
    /// </summary>
    /// <value>
    /// The Template instance.
    /// </value>
    [RequiredIfTrue("GenerateDistinguishedNames")]
    public string Template { get; set; }

    /// <summary>
    /// Gets or sets the DnAdapterId property.
    /// </summary>
    /// <value>
    /// The DnAdapterId instance.
    /// </value>
    public Guid? DnAdapterId { get; set; }

    /// <summary>
    /// Gets or sets the Source property.
    /// </summary>
    /// <value>
    /// The Source instance.
    /// </value>
    [RequiredIfFalse("GenerateDistinguishedNames")]
    public string Source { get; set; }

    #region Properties

    /// <summary>
    /// Gets or sets the RelationshipSchema property.
    /// </summary>
    /// <value>
    /// The RelationshipSchema instance.
    /// </value>
    public IEntitySchemaConfiguration RelationshipSchema { get; set; }

    /// <summary>
    /// Gets or sets the RelationshipSchemaTypes property.
    /// </summary>
    /// <value>
    /// The RelationshipSchemaTypes instance.
    /// </value>
    public IDictionary<GroupedNameValueCollectionKey, ValueType> RelationshipSchemaTypes { get; set; }

    /// <summary>
    /// Gets or sets the EditMode property.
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
    #endregion
  }
}
#endif

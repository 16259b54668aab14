using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using ZenmeDor;
using ZenmeDor.Collections;
using ZenmeDor.Web;
using Elmerio.Product.IdentityBroker;
using ValueType = ZenmeDor.ValueType;

namespace Elmerio.Connect.Web
{
  /// <summary>
  /// View information for transformation.
  /// </summary>
  /// <seealso cref="Elmerio.Connect.Web.ITransformationViewInformation" />
  /// <seealso cref="Elmerio.Connect.Web.IMappedTransformation" />
  /// <seealso cref="Elmerio.Connect.Web.IRelationshipsTransformation" />
  public class JoinTransformationViewInformation : ITransformationViewInformation, IMappedTransformation, IRelationshipsTransformation
  {
    /// <summary>
    /// Default display text for the separator shown between the left and right sides; the view may
    /// overwrite it through LeftAndRightSeparatorStrDisplay.
    /// </summary>
    private string _LeftAndRightSeparatorStrDisplayValue = String.Empty;

    /// <summary>
    /// Initializes a new instance of the <see cref="JoinTransformationViewInformation" /> class.
    /// </summary>
    public JoinTransformationViewInformation()
    {
      // Every sub-model is created here so that the schema setters below can write straight into
      // Mappings and Relationships without a null check.
      this.Mappings = new ColumnMappingsViewInformation();
      this.DateRelationalInformation = new DateRelationalViewInformation();
      this.Relationships = new RelationshipsViewInformation();
      this.PrioritySelectionInformation = new PrioritySelectionViewInformation();
      // A new join view assumes its join connector exists until the caller says otherwise.
      this.JoinConnectorExists = true;
    }

    /// <summary>
    /// Gets or sets the name of the join connector.
    /// </summary>
    /// <value>
    /// The name of the join connector.
    /// </value>
    public String JoinConnectorName
    {
      get;
      set;
    }

    /// <summary>
    /// Gets or sets a value indicating whether [join connector exists].
    /// </summary>
    /// <value>
    ///   <c>true</c> if [join connector exists]; otherwise, <c>false</c>.
    /// </value>
    public Boolean JoinConnectorExists
    {
      get;
      set;
    }

    /// <summary>
    /// Gets or sets the relationship connector.
    /// </summary>
    /// <value>
    /// The relationship connector.
    /// </value>
    public Guid RelationshipConnectorId
    {
      get;
      set;
    }

    /// <summary>
    /// Gets or sets a value indicating whether the relationship distinguished name is mapped.
    /// </summary>
    /// <value>
    ///   <c>true</c> if the relationship distinguished name is mapped; otherwise, <c>false</c>.
    /// </value>
    [Required]
    public Boolean MapRelationshipDistinguishedName
    {
      get;
      set;
    }

    /// <summary>
    /// Gets or sets the distinguished name target.
    /// </summary>
    /// <value>
    /// The distinguished name target.
    /// </value>
    [RequiredIfTrue("MapRelationshipDistinguishedName")]
    public String DistinguishedNameTarget
    {
      get;
      set;
    }

    /// <summary>
    /// Gets or sets the template.
    /// </summary>
    /// <value>
    /// The template.
    /// </value>
    [RequiredIfTrue("MapRelationshipDistinguishedName")]
    public String Template
    {
      get;
      set;
    }

    /// <summary>
    /// Gets or sets the relationship distinguished name adapter identifier.
    /// </summary>
    /// <value>
    /// The relationship distinguished name adapter identifier.
    /// </value>
    public Guid? DnAdapterId
    {
      get;
      set;
    }

    /// <summary>
    /// Gets or sets a value indicating whether this instance is for edit.
    /// </summary>
    /// <value>
    ///   <c>true</c> if this instance is for edit; otherwise, <c>false</c>.
    /// </value>
    [Required]
    public Boolean EditMode
    {
      get;
      set;
    }

    /// <summary>
    /// Shared name and description details of the transformation, filled in by the caller.
    /// </summary>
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
      // The adapter schema has no field of its own; it is the left side of Relationships, so
      // replacing Relationships also replaces this value.
      get
      {
        return this.Relationships.LeftSchema;
      }
      set
      {
        this.Relationships.LeftSchema = value;
      }
    }

    /// <summary>
    /// Gets or sets the relationship schema.
    /// </summary>
    /// <value>
    /// The relationship schema.
    /// </value>
    public IEntitySchemaConfiguration RelationshipSchema
    {
      // The relationship schema is the right side of Relationships.
      get
      {
        return this.Relationships.RightSchema;
      }
      set
      {
        this.Relationships.RightSchema = value;
        // The mapping grid works against the joined (right) schema, so both are set together.
        // Assigning Relationships.RightSchema directly leaves Mappings.Schema stale.
        this.Mappings.Schema = value;
      }
    }

    /// <summary>
    /// Gets the relationship schema types.
    /// </summary>
    /// <value>
    /// The relationship schema types.
    /// </value>
    public IDictionary<GroupedNameValueCollectionKey, ValueType> RelationshipSchemaTypes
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
        // A join places no type constraint on the columns it accepts, so the list is empty.
        return new ValueType[0] { };
      }
    }

    /// <summary>
    /// Window and date-relational settings have no validation attributes here and are passed to the
    /// view as they are.
    /// </summary>
    public WindowType WindowType
    {
      get;
      set;
    }

    public DateRelationalType DateRelationalWindowType
    {
      get;
      set;
    }

    public DateRelationalViewInformation DateRelationalInformation
    {
      get;
      set;
    }

    public SelectionType SelectionType
    {
      get;
      set;
    }

    /// <summary>
    /// Created in the constructor, so the view can bind its fields even when no priority is
    /// defined.
    /// </summary>
    public PrioritySelectionViewInformation PrioritySelectionInformation
    {
      get;
      set;
    }

    /// <summary>
    /// Gets the mappings.
    /// </summary>
    /// <value>
    /// The mappings.
    /// </value>
    public ColumnMappingsViewInformation Mappings
    {
      get;
      set;
    }

    /// <summary>
    /// Help text is read from the resources on every get and cannot be set.
    /// </summary>
    public String MappingsDescription
    {
      get
      {
        return Extensions.TransformationResources.JoinTransformationMappingsDescription;
      }
    }

    /// <summary>
    /// Gets the relationships.
    /// </summary>
    /// <value>
    /// The relationships.
    /// </value>
    public RelationshipsViewInformation Relationships
    {
      get;
      set;
    }

    /// <summary>
    /// Help text for the relationship section, read from the resources.
    /// </summary>
    public String RelationshipsDescription
    {
      get
      {
        return Extensions.TransformationResources.JoinTransformationRelationshipsDescription;
      }
    }

    /// <summary>
    /// Gets or sets the Left and Right separator display.
    /// </summary>
    /// <value>
    /// The Left And Right Separator Display string.
    /// </value>
    public String LeftAndRightSeparatorStrDisplay
    {
      get
      {
        return _LeftAndRightSeparatorStrDisplayValue;
      }
      set
      {
        _LeftAndRightSeparatorStrDisplayValue = value;
      }
    }

    #endregion
  }
}

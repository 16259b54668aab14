using System;
using System.Collections.Generic;
using System.Web;
using ZenmeDor;
using ZenmeDor.Collections;
using Elmerio.Product.IdentityBroker;
using ValueType = ZenmeDor.ValueType;

namespace Elmerio.Connect.Web
{
  /// <summary>
  /// Agent view for Rename Transformation View Information.
  /// </summary>
  /// <seealso cref="Elmerio.Connect.Web.ITransformationViewInformation" />
  /// <seealso cref="Elmerio.Connect.Web.IMappedTransformation" />
  public class RenameTransformationViewInformation : ITransformationViewInformation, IMappedTransformation
  {
    /// <summary>
    /// Default text shown between the original and the new column name in the mapping grid.
    /// </summary>
    private String _LeftAndRightSeparatorStrDisplayValue = "rename to";

    /// <summary>
    /// Initializes a new instance of the <see cref="RenameTransformationViewInformation" /> class.
    /// </summary>
    public RenameTransformationViewInformation()
    {
      // Mappings must exist before AdapterSchema is set, because that setter writes into Mappings.
      this.Mappings = new ColumnMappingsViewInformation();
    }

    /// <summary>
    /// Gets or sets a value indicating whether [for edit].
    /// </summary>
    /// <value>
    ///   <c>true</c> if [for edit]; otherwise, <c>false</c>.
    /// </value>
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
      // The adapter schema is stored only in Mappings.Schema, so replacing Mappings also changes
      // the value read here.
      get
      {
        return this.Mappings.Schema;
      }
      set
      {
        this.Mappings.Schema = value;
      }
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
        // A rename accepts columns of any type, so no types are required.
        return new ValueType[0] { };
      }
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
    /// Mapping help text, read from the resources and read-only.
    /// </summary>
    public String MappingsDescription
    {
      get
      {
        return Extensions.TransformationResources.RenameTransformationMappingsDescription;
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

using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Web;
using ZenmeDor;
using ZenmeDor.Collections;
using ZenmeDor.Web;
using Elmerio.Product.IdentityBroker;
using ValueType = ZenmeDor.ValueType;

namespace Elmerio.Connect.Web
{
  /// <summary>
  /// Agent view for select connector.
  /// </summary>
  /// <seealso cref="Elmerio.Connect.Web.ITransformationViewInformation" />
  public class SelectRelationalConnectorViewInformation : ITransformationViewInformation
  {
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
    /// Shared transformation details, filled in by the caller.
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
    /// Gets the adapter schema.
    /// </summary>
    /// <value>
    /// The adapter schema.
    /// </value>
    public IEntitySchemaConfiguration AdapterSchema
    {
      // Unlike the mapped views, this schema is a plain property and is not linked to any other
      // sub-model.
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
        // Selecting a connector imposes no column type requirement.
        return new ValueType[0] { };
      }
    }
    #endregion

    /// <summary>
    /// Gets the selected connector.
    /// </summary>
    /// <value>
    /// The selected connector.
    /// </value>
    [Required]
    public Guid ConnectorId
    {
      // Required cannot reject an unselected value here, because a Guid is never null; an unposted
      // selection binds as Guid.Empty.
      get;
      set;
    }

    /// <summary>
    /// Gets the connectors.
    /// </summary>
    /// <value>
    /// The connectors.
    /// </value>
    public IDictionary<String, Guid> Connectors
    {
      // Keyed by display name, with the connector id as the value, for the drop-down.
      get;
      set;
    }

  }
}

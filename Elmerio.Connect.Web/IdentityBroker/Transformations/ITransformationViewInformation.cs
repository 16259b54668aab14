namespace Elmerio.Connect.Web
{
    using System;
    using System.Collections.Generic;
    using Elmerio.Product.IdentityBroker;
    using ZenmeDor;
    using ValueType = ZenmeDor.ValueType;

    /// <summary>
    /// The view information of a transformation form.
    /// </summary>
    public interface ITransformationViewInformation
    {
        /// <summary>Gets or sets a value indicating whether the form edits an existing transformation.</summary>
        bool EditMode { get; set; }

        /// <summary>Gets or sets where the transformation stands in its adapter's chain.</summary>
        TransformationDetailsViewInformation CoreDetails { get; set; }

        /// <summary>Gets or sets the adapters by id.</summary>
        IDictionary<Guid, string> Adapters { get; set; }

        /// <summary>Gets or sets the adapter schema before the transformation.</summary>
        IEntitySchemaConfiguration AdapterSchema { get; set; }

        /// <summary>Gets or sets the types of the adapter schema's fields.</summary>
        IDictionary<GroupedNameValueCollectionKey, ValueType> AdapterSchemaTypes { get; set; }

        /// <summary>Gets the value types the transformation's source fields may have (none: any).</summary>
        IEnumerable<ValueType> RequiredTypes { get; }
    }
}

namespace Elmerio.Connect.Web
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.Linq;
    using ZenmeDor;
    using ZenmeDor.Collections;
    using ZenmeDor.Web;
    using Elmerio.IdentityBroker.Adapter;
    using Elmerio.IdentityBroker.Transformation;
    using Elmerio.Product.IdentityBroker;
    using ValueType = ZenmeDor.ValueType;

    /// <summary>
    /// Represents a powershell transformation view
    /// </summary>
    public class PowerShellTransformationViewInformation : ITransformationViewInformation
    {
        #region Properties

        /// <summary>
        /// Gets or sets the edit mode.
        /// </summary>
        public bool EditMode { get; set; }

        /// <summary>
        /// Gets or sets the core details.
        /// </summary>
        public TransformationDetailsViewInformation CoreDetails { get; set; }

        /// <summary>
        /// Gets or sets the Broker Adapters
        /// </summary>
        public IDictionary<Guid, string> Adapters { get; set; }

        /// <summary>
        /// Gets or sets the Associated Adapter Schema.
        /// </summary>
        public IEntitySchemaConfiguration AdapterSchema { get; set; }

        /// <summary>
        /// Gets or sets the Associated Adapter Schema types.
        /// </summary>
        public IDictionary<GroupedNameValueCollectionKey, ValueType> AdapterSchemaTypes { get; set; }

        /// <summary>
        /// Gets the Required Types Enumerable.
        /// </summary>
        public IEnumerable<ValueType> RequiredTypes => Enumerable.Empty<ValueType>();

        /// <summary>
        /// Gets or sets the transformation script.
        /// </summary>
        public string TransformationScript { get; set; }

        /// <summary>
        /// Gets or sets the reverse transformation script.
        /// </summary>
        public string ReverseTransformationScript { get; set; }

        /// <summary>
        /// Gets or sets the schema script.
        /// </summary>
        public string SchemaScript { get; set; }

        #endregion
    }
}

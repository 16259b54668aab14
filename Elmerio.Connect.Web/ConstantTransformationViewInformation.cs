/*
 * View model for creating or editing a constant transformation. Besides the edit flag, core
 * details, adapter list and adapter schema shared by transformation views, it holds a Value, its
 * ValueType and a Target, and all three are marked Required for model validation.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using ZenmeDor;
using ZenmeDor.Collections;
using ZenmeDor.Web.Validation;
using Elmerio.Product.IdentityBroker;
using Elmerio.Product.IdentityBroker.Transformations;
using ValueType = ZenmeDor.ValueType;


namespace Elmerio.Connect.Web
{
    public class ConstantTransformationViewInformation
        : ITransformationViewInformation
    {
        #region Core Information

        public bool EditMode { get; set; }

        public TransformationDetailsViewInformation CoreDetails { get; set; }

        public IDictionary<Guid, string> Adapters { get; set; }

        #endregion
        #region Schema Information

        public IEntitySchemaConfiguration AdapterSchema { get; set; }

        public IDictionary<GroupedNameValueCollectionKey, ValueType> AdapterSchemaTypes { get; set; }

        #endregion

        /// <summary>
        /// Always an empty sequence, because this view declares no required value types.
        /// </summary>
        public IEnumerable<ValueType> RequiredTypes => Enumerable.Empty<ValueType>();

        [Required]
        public string Value { get; set; }

        [Required]
        public ValueType Type { get; set; }

        [Required]
        public string Target { get; set; }
    }
}

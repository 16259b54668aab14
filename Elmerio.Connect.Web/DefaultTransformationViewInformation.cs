/*
 * Holds the data a transformation view needs as plain settable properties behind
 * ITransformationViewInformation; nothing here validates or fills them, so callers must set each
 * property before use.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZenmeDor.Collections;
using Elmerio.Product.IdentityBroker;
using ValueType = ZenmeDor.ValueType;

namespace Elmerio.Connect.Web
{
    public class DefaultTransformationViewInformation : ITransformationViewInformation
    {
        public bool EditMode { get; set; }

        public TransformationDetailsViewInformation CoreDetails { get; set; }

        public IDictionary<Guid, string> Adapters { get; set; }

        public IEntitySchemaConfiguration AdapterSchema { get; set; }

        public IDictionary<GroupedNameValueCollectionKey, ValueType> AdapterSchemaTypes { get; set; }

        /// <summary>
        /// Always yields an empty sequence and has no setter, so this class never reports any
        /// required value types.
        /// </summary>
        public IEnumerable<ValueType> RequiredTypes => Enumerable.Empty<ValueType>();

        public KeyValuePair<string,string>[] KnownTransformations { get; set; }
    }
}

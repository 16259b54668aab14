/*
 * Form model for a transformation that merges several source fields into one target field. Sources
 * holds the chosen field names, AvailableSources holds the names on offer, and RemoveDuplicates is
 * the flag for dropping repeated values, alongside the shared transformation context.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using ZenmeDor.Collections;
using Elmerio.Product.IdentityBroker;

namespace Elmerio.Connect.Web
{
    public class MergeCollectionsTransformationViewInformation : ITransformationViewInformation
    {
        [Required]
        public string Target { get; set; }

        [Required]
        public List<string> Sources { get; set; }

        public IEnumerable<string> AvailableSources { get; set; }

        [Required]
        public bool RemoveDuplicates
        {
            get;
            set;
        }

        public bool EditMode
        {
            get;
            set;
        }

        public TransformationDetailsViewInformation CoreDetails { get; set; }
        public IDictionary<Guid, string> Adapters { get; set; }
        public IEntitySchemaConfiguration AdapterSchema { get; set; }
        public IDictionary<GroupedNameValueCollectionKey, ZenmeDor.ValueType> AdapterSchemaTypes { get; set; }

        /// <summary>
        /// Returns an empty sequence on each read, so this model lists no required value types.
        /// </summary>
        public IEnumerable<ZenmeDor.ValueType> RequiredTypes { get { return Enumerable.Empty<ZenmeDor.ValueType>(); } }
    }
}

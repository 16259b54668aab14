/*
 * Form model for a group transformation that links records through a relationship connector:
 * InputKey and RelationKey name the fields matched on each side, GroupTarget names the destination
 * field, and RelationReference is also required. As in GroupTransformationViewInformation,
 * Template is required when GenerateDistinguishedNames is true and Source when it is false. Unlike
 * that class, RelationalSchema here is a plain property and does not forward to a relationships
 * object.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using ZenmeDor;
using ZenmeDor.Collections;
using ZenmeDor.Web;
using Elmerio.Product.IdentityBroker;

namespace Elmerio.Connect.Web
{
    public class MultivalueGroupTransformationViewInformation : ITransformationViewInformation
    {
        [Required]
        public Guid RelationshipConnectorId { get; set; }

        [Required]
        public string InputKey { get; set; }

        [Required]
        public string RelationKey { get; set; }

        [Required]
        public string GroupTarget { get; set; }

        public bool Distinct
        {
            get;
            set;
        }

        [Required]
        public string RelationReference { get; set; }

        public bool GenerateDistinguishedNames { get; set; }

        [RequiredIfTrue("GenerateDistinguishedNames")]
        public string Template { get; set; }

        public Guid? DnAdapterId { get; set; }

        [RequiredIfFalse("GenerateDistinguishedNames")]
        public string Source { get; set; }
        
        public IEntitySchemaConfiguration RelationalSchema { get; set; }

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
        /// Each read builds a new one-element array that holds only the Group value type.
        /// </summary>
        public IEnumerable<ZenmeDor.ValueType> RequiredTypes { get { return new[] { ZenmeDor.ValueType.Group }; } }
    }
}

/*
 * View model for a copy transformation, whose source-to-target pairs live in a
 * ColumnMappingsViewInformation that the constructor creates. AdapterSchema has no storage of its
 * own: it reads and writes the schema held on Mappings, so the view and its mappings see the same
 * schema object. The model also supplies display text, namely a resource description of the
 * mappings and a settable separator label shown between the two sides.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using Elmerio.Connect.Web.Extensions;
using ZenmeDor;
using ZenmeDor.Collections;
using Elmerio.Product.IdentityBroker;
using Elmerio.Product.IdentityBroker.Transformations;
using ValueType = ZenmeDor.ValueType;

namespace Elmerio.Connect.Web
{
    public class CopyTransformationViewInformation
        : ITransformationViewInformation, IMappedTransformation
    {
        private string _LeftAndRightSeparatorStrDisplayValue = "copy to";
        public CopyTransformationViewInformation()
        {
            Mappings = new ColumnMappingsViewInformation();    
        }

        #region Core Information

        public bool EditMode { get; set; }

        public TransformationDetailsViewInformation CoreDetails { get; set; }

        public IDictionary<Guid, string> Adapters { get; set; }

        #endregion

        #region Schema Information

        /// <summary>
        /// Forwards to Mappings, so both accessors need Mappings to be non-null. The constructor
        /// guarantees that until the property is reassigned.
        /// </summary>
        public IEntitySchemaConfiguration AdapterSchema
        {
            get { return Mappings.Schema; }
            set { Mappings.Schema = value; }
        }

        public IDictionary<GroupedNameValueCollectionKey, ValueType> AdapterSchemaTypes { get; set; }

        #endregion

        #region Copy Transformation Information

        public IEnumerable<ValueType> RequiredTypes => Enumerable.Empty<ValueType>();

        [Required]
        public ColumnMappingsViewInformation Mappings { get; set; }

        public string MappingsDescription
        {
            get { return TransformationResources.CopyTransformationMappingsDescription; }
        }

        /// <summary>
        /// Starts as "copy to" and can be replaced.
        /// </summary>
        public string LeftAndRightSeparatorStrDisplay
        {
            get { return _LeftAndRightSeparatorStrDisplayValue; }
            set
            {
                _LeftAndRightSeparatorStrDisplayValue = value;
            }
        }

        #endregion
    }
}

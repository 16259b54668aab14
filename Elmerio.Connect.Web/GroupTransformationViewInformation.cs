/*
 * Holds the form state for a group transformation, which joins records through a relationship and
 * can generate distinguished names, apply a date window and filter the results. AdapterSchema and
 * RelationalSchema keep no state of their own: they read and write the left and right schemas of
 * Relationships, so that object has to exist whenever either accessor is used, and replacing it
 * swaps both schemas. Validation is conditional: Template is required when
 * GenerateDistinguishedNames is true and Source when it is false, while FilterField and
 * FilterWhiteList become required only when Filter is set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using Elmerio.Connect.Web.Extensions;
using ZenmeDor;
using ZenmeDor.Collections;
using ZenmeDor.Web;
using Elmerio.Product.IdentityBroker;

namespace Elmerio.Connect.Web
{
    public class GroupTransformationViewInformation : ITransformationViewInformation, IRelationshipsTransformation
    {
        /// <summary>
        /// Relationships and DateRelationalInformation are created up front so the schema accessors
        /// and form binding have objects to work on; GroupConnectorExists starts as true.
        /// </summary>
        public GroupTransformationViewInformation()
        {
            this.Relationships = new RelationshipsViewInformation();
            this.DateRelationalInformation = new DateRelationalViewInformation();
            this.GroupConnectorExists = true;
        }
        

        public string GroupConnectorName { get; set; }
        public bool GroupConnectorExists { get; set; }
        public Guid JoinConnectorId { get; set; }

        public RelationshipsViewInformation Relationships { get; set; }

        public string RelationshipsDescription => TransformationResources.GroupTransformationRelationshipsDescription;

        public bool GenerateDistinguishedNames { get; set; }

        [RequiredIfTrue("GenerateDistinguishedNames")]
        public string Template { get; set; }

        public Guid? DnAdapterId { get; set; }

        [RequiredIfFalse("GenerateDistinguishedNames")]
        public string Source { get; set; }

        [Required]
        public string Target { get; set; }

        public bool Distinct
        {
            get;
            set;
        }

        [Required]
        public WindowType WindowType { get; set; }

        public DateRelationalViewInformation DateRelationalInformation { get; set; }

        public bool Filter { get; set; }

        [RequiredIfTrue("Filter")]
        public string FilterField { get; set; }

        [RequiredIfTrue("Filter")]
        public string FilterWhiteList { get; set; }

        public bool EditMode
        {
            get;
            set;
        }

        public TransformationDetailsViewInformation CoreDetails { get; set; }

        public IDictionary<Guid, string> Adapters { get; set; }

        /// <summary>
        /// Forwards to Relationships.LeftSchema, so setting Relationships to null makes this
        /// accessor throw a NullReferenceException.
        /// </summary>
        public IEntitySchemaConfiguration AdapterSchema
        {
            get
            {
                return this.Relationships.LeftSchema;
            }
            set
            {
                this.Relationships.LeftSchema = value;
            }
        }

        public IDictionary<GroupedNameValueCollectionKey, ZenmeDor.ValueType> AdapterSchemaTypes { get; set; }

        /// <summary>
        /// No value types are listed, unlike the business-day and multivalue group models.
        /// </summary>
        public IEnumerable<ZenmeDor.ValueType> RequiredTypes => Enumerable.Empty<ZenmeDor.ValueType>();

        /// <summary>
        /// Forwards to Relationships.RightSchema, the other side of the join.
        /// </summary>
        public IEntitySchemaConfiguration RelationalSchema
        {
            get
            {
                return this.Relationships.RightSchema;
            }
            set
            {
                this.Relationships.RightSchema = value;
            }
        }

        public IDictionary<GroupedNameValueCollectionKey, ZenmeDor.ValueType> RelationalSchemaTypes { get; set; }

        /// <summary>
        /// The text shown between the left and right sides of a relationship; it starts as "equals"
        /// and can be replaced through the property below.
        /// </summary>
        private string _LeftAndRightSeparatorStrDisplayValue = "equals";

        public string LeftAndRightSeparatorStrDisplay
        {
            get { return _LeftAndRightSeparatorStrDisplayValue; }
            set { _LeftAndRightSeparatorStrDisplayValue = value; }
        }
    }
}

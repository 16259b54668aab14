/*
 * Carries the form fields for one transformation: source and target field names, an integer
 * offset, and four output strings, all marked required for model validation, along with the shared
 * editing context that ITransformationViewInformation asks for.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Elmerio.Connect.Web.Extensions;
using ZenmeDor;
using ZenmeDor.Collections;
using Elmerio.Product.IdentityBroker;

namespace Elmerio.Connect.Web
{
    public class BusinessDayOffsetFlagViewInformation : ITransformationViewInformation
    {
        [Required]
        public string Source { get; set; }

        [Required]
        public string Target { get; set; }

        [Required]
        public int Offset { get; set; }

        [Required]
        public string LesserValue { get; set; }

        [Required]
        public string GreaterValue { get; set; }

        [Required]
        public string EqualValue { get; set; }

        [Required]
        public string NullValue { get; set; }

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
        /// Each read builds a new two-element array, Date then Time, so no caller shares or can
        /// change another caller's instance.
        /// </summary>
        public IEnumerable<ZenmeDor.ValueType> RequiredTypes
        {
            get { return new[] { ZenmeDor.ValueType.Date, ZenmeDor.ValueType.Time }; }
        }
    }
}

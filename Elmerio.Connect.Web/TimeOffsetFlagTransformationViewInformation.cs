using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Web;
using Elmerio.Connect.Web.Transformations;
using ZenmeDor.Collections;
using ZenmeDor.Schema;
using ZenmeDor.ValueAdapter;
using Elmerio.Product.IdentityBroker;
using ValueType = ZenmeDor.ValueType;

namespace Elmerio.Connect.Web
{
    /// <summary>
    /// TimeOffsetFlagTransformationViewInformation class.
    /// </summary>
    public class TimeOffsetFlagTransformationViewInformation : ITransformationViewInformation
    {
        /// <summary>
        /// Gets or sets the source.
        /// </summary>
        /// <value>The source.</value>
        [Required]
        public string Source
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the target.
        /// </summary>
        /// <value>The target.</value>
        [Required]
        public string Target
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the offset.
        /// </summary>
        /// <value>The offset.</value>
        [Required]
        [DisplayFormat(ApplyFormatInEditMode = true, DataFormatString = "{0:c}")]
        public TimeSpan Offset
        {
            // Offset is edited in the constant format, [-][d.]hh:mm:ss, so negative spans and
            // spans of a day or more keep their sign and days.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the value if less than.
        /// </summary>
        /// <value>The value if less than.</value>
        [Required]
        public string LessThanValue
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the value if equal.
        /// </summary>
        /// <value>The value if equal.</value>
        [Required]
        public string EqualValue
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the value if greater than.
        /// </summary>
        /// <value>The value if greater than.</value>
        [Required]
        public string GreaterValue
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the value if null.
        /// </summary>
        /// <value>The value if null.</value>
        [Required]
        public string NullValue
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="TimeOffsetFlagTransformationViewInformation"/> is local.
        /// </summary>
        /// <value><c>true</c> if local; otherwise, <c>false</c>.</value>
        [Required]
        public bool Local
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets a value indicating whether [edit mode].
        /// </summary>
        /// <value><c>true</c> if [edit mode]; otherwise, <c>false</c>.</value>
        public bool EditMode
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the core details.
        /// </summary>
        /// <value>The core details.</value>
        public TransformationDetailsViewInformation CoreDetails
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the adapters.
        /// </summary>
        /// <value>The adapters.</value>
        public IDictionary<Guid, string> Adapters
        {
            get;
            set;
        }

        /// <summary>
        /// This holds the selected adapter's schema. The create action reads its grouped keys to
        /// choose a default source.
        /// </summary>
        public IEntitySchemaConfiguration AdapterSchema
        {
            get;
            set;
        }

        /// <summary>
        /// Required types
        /// </summary>
        public IEnumerable<ValueType> RequiredTypes
        {
            // A new array is built on each read. Only date and flag fields are offered as source
            // or target.
            get
            {
                // return the datetime types plus the flag
                return new ValueType[] { ValueType.DateTime, ValueType.Flag };
            }
        }

        /// <summary>
        /// Field types keyed by schema key are used with RequiredTypes to limit which fields can be
        /// chosen.
        /// </summary>
        public IDictionary<GroupedNameValueCollectionKey, ValueType> AdapterSchemaTypes { get; set; }
    }
}

using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Elmerio.Connect.Web.Extensions;
using ZenmeDor.Web;
using Elmerio.Product.IdentityBroker;

namespace Elmerio.Connect.Web
{

    /// <summary>
    /// Contains definition information about how a particular connector field should be treated in the composite schema.
    /// </summary>
    public class SchemaFieldDefinitionInformation : ISchemaFieldDefinitionInformation
    {
        /// <summary>
        /// Gets or sets the identifier for the connector that this field refers to.
        /// </summary>
        [Required]
        public Guid ConnectorId { get; set; }

        /// <summary>
        /// Gets or sets the name of the field.
        /// </summary>
        [Required]
        public string FieldName { get; set; }

        /// <summary>
        /// Gets or sets Flag specifying whether the field is required or not.
        /// </summary>
        [Required]
        public bool Required { get; set; }

        /// <summary>
        /// Gets or set thes a list of known types.
        /// </summary>
        public IDictionary<string, EntitySchemaFieldDefinitionFactoryDescription> KnownTypes { get; set; }

        /// <summary>
        /// Gets or sets a flag stating whether the field is a key field or not.
        /// </summary>
        [Required]
        public bool Key { get; set; }

        /// <summary>
        /// Gets or sets a flag stating whether the field is read only or not.
        /// </summary>
        [Required]
        public bool ReadOnly { get; set; }

        /// <summary>
        /// Gets or sets the validator name for the field.
        /// </summary>
        [Required]
        public string ValidatorName { get; set; }

        /// <summary>
        /// Gets or sets the edit value.
        /// </summary>
        /// <value>
        /// The edit.
        /// </value>
        [Required]
        public bool Edit { get; set; }

        /// <summary>
        /// Gets are sets the maximum value count that the field can contain.
        /// </summary>
        /// <value>
        /// The maximum value count.
        /// </value>
        [RequiredIfTrue("EnableMaxValueCountFlag")]
        public int MaxValueCount { get; set; }

        /// <summary>
        /// Gets are sets a value indicating whether max value count should be enabled.
        /// </summary>
        [Required]
        public Boolean EnableMaxValueCountFlag { get; set; }

        /// <summary>
        /// Gets are sets the minimum value count that the field can contain.
        /// </summary>
        /// <value>
        /// The minimum value count.
        /// </value>
        [RequiredIfTrue("EnableMinValueCountFlag")]
        public int MinValueCount { get; set; }

        /// <summary>
        /// Gets are sets a value indicating whether min value count should be enabled.
        /// </summary>
        [Required]
        public Boolean EnableMinValueCountFlag { get; set; }

        /// <summary>
        /// Gets are sets the schema key that the field is associated with.
        /// </summary>
        /// <value>
        /// The schema key.
        /// </value>
        [Required]
        public Guid SchemaKey { get; set; }
    }
}

using System;
using System.Collections.Generic;
using Elmerio.Product.IdentityBroker;

namespace Elmerio.Connect.Web
{
    /// <summary>
    ///   Defines the entity schema view information.
    /// </summary>
    public class EntitySchemaViewInformation
    {
        /// <summary>
        ///   Gets or sets the rows.
        /// </summary>
        public IEnumerable<EntitySchemaRowViewInformation> Rows { get; set; }

        /// <summary>
        ///   Gets or sets the object class.
        /// </summary>
        public string ObjectClass { get; set; }

        /// <summary>
        ///   Gets or sets the errors.
        /// </summary>
        public string[] Errors { get; set; }

        /// <summary>
        ///   Gets or sets the parition key.
        /// </summary>
        public Guid PartitionId { get; set; }

        /// <summary>
        ///   Gets or sets the name of the partition.
        /// </summary>
        public string PartitionName { get; set; }

        /// <summary>
        ///   Gets or sets a flag stating whether the schema is enabled or not.
        /// </summary>
        public Boolean Enabled { get; set; }

        /// <summary>
        /// Gets are sets the known validators.
        /// </summary>
        /// <value>
        /// The validator names.
        /// </value>
        public IDictionary<string, EntitySchemaFieldDefinitionFactoryDescription> ValidatorNames { get; set; }
    }
}

using System.Collections.Generic;
using Elmerio.Product.IdentityBroker;

namespace Elmerio.Connect.Web
{

    /// <summary>
    ///   Contains view information for an attribute mapping comparison, such as used in schema comparison.
    /// </summary>
    public class EntityMergedSchemaViewInformation
    {

        /// <summary>
        ///   Gets or sets the new rows.
        /// </summary>
        public IEnumerable<EntitySchemaRowViewInformation> NewRows { get; set; }

        /// <summary>
        ///   Gets or sets the intersecting rows that are conflicting.
        /// </summary>
        public IEnumerable<EntitySchemaRowViewInformation> IntersectingRows { get; set; }

        /// <summary>
        ///   Gets or sets the existing rows.
        /// </summary>
        public IEnumerable<EntitySchemaRowViewInformation> ExistingRows { get; set; }

        /// <summary>
        /// Gets are sets the known validators.
        /// </summary>
        /// <value>
        /// The validator names.
        /// </value>
        public IDictionary<string, EntitySchemaFieldDefinitionFactoryDescription> ValidatorNames { get; set; }
    }
}

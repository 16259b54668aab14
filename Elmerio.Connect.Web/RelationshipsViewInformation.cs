using System.ComponentModel.DataAnnotations;
using Elmerio.Product.IdentityBroker;

namespace Elmerio.Connect.Web
{
    /// <summary>
    ///   Contains view information for relationships in the connect templates.
    /// </summary>
    public class RelationshipsViewInformation
    {
        /// <summary>
        ///   Gets or sets the left schema view information.
        /// </summary>
        public IEntitySchemaConfiguration LeftSchema { get; set; }

        /// <summary>
        ///   Gets or sets the right schema view information.
        /// </summary>
        public IEntitySchemaConfiguration RightSchema { get; set; }

        /// <summary>
        ///   Gets or sets the join criteria.
        /// </summary>
        [Required(ErrorMessage = "At least join criteria must be supplied.")]
        public string Text { get; set; }
    }
}

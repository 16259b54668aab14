namespace Elmerio.Product.IdentityBroker
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// An entity found by a search (API data contract).
    /// </summary>
    public class EntityInformation
    {
        /// <summary>
        /// Gets or sets the entity identifier.
        /// </summary>
        public Guid EntityId { get; set; }

        /// <summary>
        /// Gets or sets the distinguished name.
        /// </summary>
        public string DN { get; set; }

        /// <summary>
        /// Gets or sets the values of the entity, by field name.
        /// </summary>
        public Dictionary<string, object> Values { get; set; }

        /// <summary>Gets or sets when the entity was created.</summary>
        public DateTime? CreatedTime { get; set; }

        /// <summary>Gets or sets when the entity was last modified.</summary>
        public DateTime? ModifiedTime { get; set; }
    }
}

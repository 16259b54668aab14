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
    }
}

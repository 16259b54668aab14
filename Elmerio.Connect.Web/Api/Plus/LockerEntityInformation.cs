namespace Elmerio.Product.Plus
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// An entity of a locker (API data contract).
    /// </summary>
    public class LockerEntityInformation
    {
        /// <summary>
        /// Gets or sets the entity identifier.
        /// </summary>
        public Guid EntityId { get; set; }

        /// <summary>
        /// Gets or sets the values of the entity, by field name.
        /// </summary>
        public Dictionary<string, object> Values { get; set; }

        /// <summary>
        /// Gets or sets when the entity was created in the locker.
        /// </summary>
        public DateTime CreatedTime { get; set; }

        /// <summary>
        /// Gets or sets when the entity was last modified in the locker.
        /// </summary>
        public DateTime ModifiedTime { get; set; }
    }
}

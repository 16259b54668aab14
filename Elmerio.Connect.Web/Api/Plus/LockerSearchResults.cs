namespace Elmerio.Product.Plus
{
    using System;
    using System.Collections.Generic;
    using Elmerio.Product.IdentityBroker;

    /// <summary>
    /// A page of locker entities (API data contract).
    /// </summary>
    public class LockerSearchResults
    {
        /// <summary>
        /// Gets or sets the Entities.
        /// </summary>
        public List<LockerEntityInformation> Entities { get; set; }

        /// <summary>
        /// Gets or sets the number of entities matching.
        /// </summary>
        public long Count { get; set; }
    }
}

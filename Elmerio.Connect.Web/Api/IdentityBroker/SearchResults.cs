namespace Elmerio.Product.IdentityBroker
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// The page of entities a search returns (API data contract).
    /// </summary>
    public class SearchResults
    {
        /// <summary>
        /// Gets or sets the entities of the requested page.
        /// </summary>
        public List<EntityInformation> Entities { get; set; }

        /// <summary>
        /// Gets or sets the number of entities the search matches.
        /// </summary>
        public int Count { get; set; }
    }
}

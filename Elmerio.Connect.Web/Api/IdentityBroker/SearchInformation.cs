namespace Elmerio.Product.IdentityBroker
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// A search of the entities of a partition: its filters, its ordering and the page asked for
    /// (API data contract).
    /// </summary>
    public class SearchInformation
    {
        /// <summary>
        /// Gets or sets the filters, all of which an entity must match.
        /// </summary>
        public FilterInformation[] FilterInformation { get; set; }

        /// <summary>
        /// Gets or sets the ordering; null keeps the partition's order.
        /// </summary>
        public OrderingInformation OrderingInformation { get; set; }

        /// <summary>
        /// Gets or sets the number of entities skipped.
        /// </summary>
        public int Skip { get; set; }

        /// <summary>
        /// Gets or sets the number of entities returned at most.
        /// </summary>
        public int Take { get; set; }
    }

    /// <summary>
    /// A filter of a search: a field, an operator ("==", "!=", "&lt;", "&gt;", "Contains"…) and a value (API data contract).
    /// </summary>
    public class FilterInformation
    {
        /// <summary>
        /// Gets or sets the field name.
        /// </summary>
        public string Field { get; set; }

        /// <summary>
        /// Gets or sets the operator.
        /// </summary>
        public string Operator { get; set; }

        /// <summary>
        /// Gets or sets the value compared with.
        /// </summary>
        public string Value { get; set; }
    }

    /// <summary>
    /// The ordering of a search (API data contract).
    /// </summary>
    public class OrderingInformation
    {
        /// <summary>
        /// Gets or sets the field name.
        /// </summary>
        public string Field { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the order is ascending.
        /// </summary>
        public bool Ascending { get; set; }
    }
}

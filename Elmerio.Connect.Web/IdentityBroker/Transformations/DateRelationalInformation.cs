namespace Elmerio.Product.IdentityBroker
{
    using ZenmeDor;

    /// <summary>
    /// Identity Broker API data contract: a date window between two fields of the related entities.
    /// </summary>
    public class DateRelationalInformation
    {
        /// <summary>Gets or sets a value indicating whether dates are compared in local time.</summary>
        public bool UseLocal { get; set; }

        /// <summary>Gets or sets the start date field.</summary>
        public GroupedNameValueCollectionKey Start { get; set; }

        /// <summary>Gets or sets the end date field.</summary>
        public GroupedNameValueCollectionKey End { get; set; }

        /// <summary>Gets or sets the offset of the start, in ticks.</summary>
        public long StartOffsetTicks { get; set; }

        /// <summary>Gets or sets the offset of the end, in ticks.</summary>
        public long EndOffsetTicks { get; set; }
    }
}

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>
    /// Identity Broker API data contract: the configuration of a time offset transformation.
    /// </summary>
    public class TimeOffsetTransformationExtendedInformation
    {
        /// <summary>Gets or sets the date field read and the field written.</summary>
        public AttributeMappingInformation ColumnMapping { get; set; }

        /// <summary>Gets or sets a value indicating whether the offset applies to local time.</summary>
        public bool LocalTime { get; set; }

        /// <summary>Gets or sets the offset, in ticks.</summary>
        public long TimeOffsetTicks { get; set; }
    }
}

namespace Elmerio.Product.IdentityBroker
{
    using System;

    /// <summary>
    /// The configuration of a time offset transformation.
    /// </summary>
    public class TimeOffsetTransformationInformation : ITimeOffsetTransformationInformation
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TimeOffsetTransformationInformation"/> class.
        /// </summary>
        public TimeOffsetTransformationInformation(TimeSpan timeOffset, AttributeMappingInformation columnMapping, bool localTime)
        {
            TimeOffset = timeOffset;
            ColumnMapping = columnMapping ?? new AttributeMappingInformation();
            LocalTime = localTime;
        }

        /// <inheritdoc/>
        public TimeSpan TimeOffset { get; private set; }

        /// <inheritdoc/>
        public AttributeMappingInformation ColumnMapping { get; private set; }

        /// <inheritdoc/>
        public bool LocalTime { get; private set; }
    }
}

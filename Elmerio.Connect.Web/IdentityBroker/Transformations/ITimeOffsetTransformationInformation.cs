namespace Elmerio.Product.IdentityBroker
{
    using System;

    /// <summary>
    /// The configuration of a time offset transformation.
    /// </summary>
    public interface ITimeOffsetTransformationInformation
    {
        /// <summary>Gets the offset.</summary>
        TimeSpan TimeOffset { get; }

        /// <summary>Gets the date field read and the field written.</summary>
        AttributeMappingInformation ColumnMapping { get; }

        /// <summary>Gets a value indicating whether the offset applies to local time.</summary>
        bool LocalTime { get; }
    }
}

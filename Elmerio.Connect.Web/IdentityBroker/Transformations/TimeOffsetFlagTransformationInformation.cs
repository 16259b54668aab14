namespace Elmerio.Product.IdentityBroker
{
    using System;

    /// <summary>
    /// The configuration of a time offset flag transformation.
    /// </summary>
    public class TimeOffsetFlagTransformationInformation : TimeOffsetTransformationInformation, ITimeOffsetFlagTransformationInformation
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TimeOffsetFlagTransformationInformation"/> class.
        /// </summary>
        public TimeOffsetFlagTransformationInformation(TimeSpan timeOffset, AttributeMappingInformation columnMapping, string lesserValue, string equalValue, string greaterValue, string nullValue, bool localTime)
            : base(timeOffset, columnMapping, localTime)
        {
            LesserValue = lesserValue;
            EqualValue = equalValue;
            GreaterValue = greaterValue;
            NullValue = nullValue;
        }

        /// <inheritdoc/>
        public string LesserValue { get; private set; }

        /// <inheritdoc/>
        public string EqualValue { get; private set; }

        /// <inheritdoc/>
        public string GreaterValue { get; private set; }

        /// <inheritdoc/>
        public string NullValue { get; private set; }
    }
}

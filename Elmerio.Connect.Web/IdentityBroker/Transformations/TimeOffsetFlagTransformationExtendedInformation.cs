namespace Elmerio.Product.IdentityBroker
{
    /// <summary>
    /// Identity Broker API data contract: the configuration of a time offset flag transformation.
    /// </summary>
    public class TimeOffsetFlagTransformationExtendedInformation : TimeOffsetTransformationExtendedInformation
    {
        /// <summary>Gets or sets the value written when the date is before now plus the offset.</summary>
        public string LesserValue { get; set; }

        /// <summary>Gets or sets the value written when the date is now plus the offset.</summary>
        public string EqualValue { get; set; }

        /// <summary>Gets or sets the value written when the date is after now plus the offset.</summary>
        public string GreaterValue { get; set; }

        /// <summary>Gets or sets the value written when there is no date.</summary>
        public string NullValue { get; set; }
    }
}

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>
    /// Identity Broker API data contract: the configuration of a business day offset flag transformation.
    /// </summary>
    public class BusinessDayOffsetTransformationExtendedInformation
    {
        /// <summary>Gets or sets the date field read and the field written.</summary>
        public AttributeMappingInformation AttributeMapping { get; set; }

        /// <summary>Gets or sets the offset, in business days.</summary>
        public int Offset { get; set; }

        /// <summary>Gets or sets the value written when the date is before the offset day.</summary>
        public string LesserValue { get; set; }

        /// <summary>Gets or sets the value written when the date is after the offset day.</summary>
        public string GreaterValue { get; set; }

        /// <summary>Gets or sets the value written when the date is the offset day.</summary>
        public string EqualValue { get; set; }

        /// <summary>Gets or sets the value written when there is no date.</summary>
        public string NullValue { get; set; }
    }
}

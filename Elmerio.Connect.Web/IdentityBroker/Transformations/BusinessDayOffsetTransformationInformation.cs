namespace Elmerio.Product.IdentityBroker
{
    /// <summary>
    /// The configuration of a business day offset flag transformation.
    /// </summary>
    public class BusinessDayOffsetTransformationInformation
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="BusinessDayOffsetTransformationInformation"/> class.
        /// </summary>
        public BusinessDayOffsetTransformationInformation(AttributeMappingInformation attributeMapping, int offset, string lesserValue, string greaterValue, string equalValue, string nullValue)
        {
            AttributeMapping = attributeMapping ?? new AttributeMappingInformation();
            Offset = offset;
            LesserValue = lesserValue;
            GreaterValue = greaterValue;
            EqualValue = equalValue;
            NullValue = nullValue;
        }

        /// <summary>Gets the date field read and the field written.</summary>
        public AttributeMappingInformation AttributeMapping { get; private set; }

        /// <summary>Gets the offset, in business days.</summary>
        public int Offset { get; private set; }

        /// <summary>Gets the value written when the date is before the offset day.</summary>
        public string LesserValue { get; private set; }

        /// <summary>Gets the value written when the date is after the offset day.</summary>
        public string GreaterValue { get; private set; }

        /// <summary>Gets the value written when the date is the offset day.</summary>
        public string EqualValue { get; private set; }

        /// <summary>Gets the value written when there is no date.</summary>
        public string NullValue { get; private set; }
    }
}

namespace Elmerio.Connect.Web
{
    using ValueType = ZenmeDor.ValueType;

    /// <summary>
    /// A validator limiting the length of text values.
    /// </summary>
    public class MaxLengthSchemaValidatorConfiguration : CoreSchemaValidatorConfiguration
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MaxLengthSchemaValidatorConfiguration"/> class.
        /// </summary>
        public MaxLengthSchemaValidatorConfiguration(string factoryName, ValueType valueType, int maximumLength, bool maximumLengthProvided)
            : base(factoryName, valueType)
        {
            MaximumLength = maximumLength;
            MaximumLengthProvided = maximumLengthProvided;
        }

        /// <summary>Gets the greatest length.</summary>
        public int MaximumLength { get; private set; }

        /// <summary>Gets a value indicating whether a greatest length is set.</summary>
        public bool MaximumLengthProvided { get; private set; }
    }
}

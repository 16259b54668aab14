namespace Elmerio.Connect.Web
{
    using System;
    using ValueType = ZenmeDor.ValueType;

    /// <summary>
    /// A validator keeping values within a range.
    /// </summary>
    public class RangedSchemaValidatorConfiguration<TValue> : CoreSchemaValidatorConfiguration
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RangedSchemaValidatorConfiguration{TValue}"/> class.
        /// </summary>
        public RangedSchemaValidatorConfiguration(string factoryName, ValueType valueType, MinValueValidatorConfiguration<TValue> minimum, MaxValueValidatorConfiguration<TValue> maximum)
            : base(factoryName, valueType)
        {
            if (minimum == null)
            {
                throw new ArgumentNullException("minimum");
            }

            if (maximum == null)
            {
                throw new ArgumentNullException("maximum");
            }

            MinimumValue = minimum.Value;
            MinimumValueProvided = minimum.Provided;
            MaximumValue = maximum.Value;
            MaximumValueProvided = maximum.Provided;
        }

        /// <summary>Gets the least value.</summary>
        public TValue MinimumValue { get; private set; }

        /// <summary>Gets a value indicating whether the least value is set.</summary>
        public bool MinimumValueProvided { get; private set; }

        /// <summary>Gets the greatest value.</summary>
        public TValue MaximumValue { get; private set; }

        /// <summary>Gets a value indicating whether the greatest value is set.</summary>
        public bool MaximumValueProvided { get; private set; }
    }
}

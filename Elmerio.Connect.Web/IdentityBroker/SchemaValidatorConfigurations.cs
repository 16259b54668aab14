namespace Elmerio.Connect.Web
{
    using System;
    using ValueType = ZenmeDor.ValueType;

    /// <summary>
    /// The validator of a schema field as configured: the name of its factory and the type of value it checks.
    /// </summary>
    public class CoreSchemaValidatorConfiguration
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CoreSchemaValidatorConfiguration"/> class.
        /// </summary>
        public CoreSchemaValidatorConfiguration(string factoryName, ValueType valueType)
        {
            FactoryName = factoryName;
            ValueType = valueType;
        }

        /// <summary>Gets the name of the field factory.</summary>
        public string FactoryName { get; private set; }

        /// <summary>Gets the type of value checked.</summary>
        public ValueType ValueType { get; private set; }
    }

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

    /// <summary>
    /// The least value a ranged validator takes, if set.
    /// </summary>
    public class MinValueValidatorConfiguration<TValue>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MinValueValidatorConfiguration{TValue}"/> class.
        /// </summary>
        public MinValueValidatorConfiguration(TValue value, bool provided)
        {
            Value = value;
            Provided = provided;
        }

        /// <summary>Gets the least value.</summary>
        public TValue Value { get; private set; }

        /// <summary>Gets a value indicating whether the least value is set.</summary>
        public bool Provided { get; private set; }
    }

    /// <summary>
    /// The greatest value a ranged validator takes, if set.
    /// </summary>
    public class MaxValueValidatorConfiguration<TValue>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MaxValueValidatorConfiguration{TValue}"/> class.
        /// </summary>
        public MaxValueValidatorConfiguration(TValue value, bool provided)
        {
            Value = value;
            Provided = provided;
        }

        /// <summary>Gets the greatest value.</summary>
        public TValue Value { get; private set; }

        /// <summary>Gets a value indicating whether the greatest value is set.</summary>
        public bool Provided { get; private set; }
    }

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

    /// <summary>
    /// A validator of a multi-valued field: how many values it may have, and one validator every value must pass.
    /// </summary>
    public class SingularInnerValidatorMultiValuedSchemaValidatorConfiguration<TInnerConfiguration> : CoreSchemaValidatorConfiguration
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SingularInnerValidatorMultiValuedSchemaValidatorConfiguration{TInnerConfiguration}"/> class.
        /// </summary>
        public SingularInnerValidatorMultiValuedSchemaValidatorConfiguration(string factoryName, int? minimumCount, int? maximumCount)
            : base(factoryName, ValueType.MultiValue)
        {
            MinimumCount = minimumCount ?? 0;
            MinimumCountProvided = minimumCount.HasValue;
            MaximumCount = maximumCount ?? 0;
            MaximumCountProvided = maximumCount.HasValue;
        }

        /// <summary>Gets the least number of values.</summary>
        public int MinimumCount { get; private set; }

        /// <summary>Gets a value indicating whether a least number of values is set.</summary>
        public bool MinimumCountProvided { get; private set; }

        /// <summary>Gets the greatest number of values.</summary>
        public int MaximumCount { get; private set; }

        /// <summary>Gets a value indicating whether a greatest number of values is set.</summary>
        public bool MaximumCountProvided { get; private set; }

        /// <summary>Gets or sets the validator every value must pass.</summary>
        public TInnerConfiguration InnerValidatorConfiguration { get; set; }
    }
}

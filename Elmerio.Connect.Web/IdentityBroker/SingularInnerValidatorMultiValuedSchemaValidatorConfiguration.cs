namespace Elmerio.Connect.Web
{
    using ValueType = ZenmeDor.ValueType;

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

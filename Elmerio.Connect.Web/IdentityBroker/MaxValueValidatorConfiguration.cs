namespace Elmerio.Connect.Web
{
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
}

namespace Elmerio.Connect.Web
{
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
}

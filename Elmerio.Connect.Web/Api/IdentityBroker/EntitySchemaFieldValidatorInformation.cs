namespace Elmerio.Product.IdentityBroker
{
    /// <summary>
    /// The settings of a field's validator (API data contract): value range, length and value count.
    /// </summary>
    public class EntitySchemaFieldValidatorInformation
    {
        /// <summary>Gets or sets the least value (invariant text).</summary>
        public string MinValue { get; set; }

        /// <summary>Gets or sets the greatest value (invariant text).</summary>
        public string MaxValue { get; set; }

        /// <summary>Gets or sets the greatest length.</summary>
        public int? MaxLength { get; set; }

        /// <summary>Gets or sets the least number of values.</summary>
        public int? MinCount { get; set; }

        /// <summary>Gets or sets the greatest number of values.</summary>
        public int? MaxCount { get; set; }
    }
}

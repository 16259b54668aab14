namespace Elmerio.Connect.Web
{
    using System.Collections.Generic;
    using ValueType = ZenmeDor.ValueType;

    /// <summary>
    /// The validator factory name a schema field of each value type carries ("string", "int",
    /// "string.multi"…, the names the schema pages offer); inverted, it gives a field's value type
    /// from its validator name.
    /// </summary>
    public class ValueTypeToValidatorNameDictionary : Dictionary<ValueType, string>
    {
        /// <summary>
        /// The suffix of the validator name of a multi-valued field.
        /// </summary>
        public const string MultiValuedSuffix = ".multi";

        /// <summary>
        /// Initializes a new instance of the <see cref="ValueTypeToValidatorNameDictionary"/> class.
        /// </summary>
        public ValueTypeToValidatorNameDictionary()
        {
            var singleValued = new Dictionary<ValueType, string>
            {
                { ValueType.String, "string" },
                { ValueType.Integer, "int" },
                { ValueType.Long, "long" },
                { ValueType.Boolean, "boolean" },
                { ValueType.Date, "date" },
                { ValueType.Timestamp, "timestamp" },
                { ValueType.Time, "time" },
                { ValueType.Guid, "guid" },
                { ValueType.DistinguishedName, "dn" },
                { ValueType.Decimal, "decimal" },
                { ValueType.Double, "double" },
                { ValueType.Single, "single" },
                { ValueType.Short, "short" },
            };
            foreach (var pair in singleValued)
            {
                Add(pair.Key, pair.Value);
                Add(pair.Key | ValueType.MultiValue, pair.Value + MultiValuedSuffix);
            }

            Add(ValueType.Binary, "binary");
        }
    }
}

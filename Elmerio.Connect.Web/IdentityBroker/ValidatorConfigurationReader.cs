namespace Elmerio.Connect.Web
{
    using System;
    using System.Globalization;
    using System.Linq;
    using System.Xml.Linq;
    using ValueType = ZenmeDor.ValueType;

    /// <summary>
    /// Reads a field validator's settings from the extended configuration of its schema field: the
    /// elements (or attributes) MinValue, MaxValue, MaxLength, MinCount and MaxCount, in invariant form
    /// (the form <see cref="Elmerio.Product.IdentityBroker.EntitySchemaFieldValidatorInformationAdapter"/> writes).
    /// </summary>
    public static class ValidatorConfigurationReader
    {
        /// <summary>
        /// A setting's text, or null when it is not set.
        /// </summary>
        public static string Read(XElement configuration, string name)
        {
            if (configuration == null)
            {
                return null;
            }

            var element = configuration.DescendantsAndSelf().FirstOrDefault(candidate => candidate.Name.LocalName == name);
            if (element != null && element != configuration)
            {
                return element.Value;
            }

            var attribute = configuration.DescendantsAndSelf().Attributes().FirstOrDefault(candidate => candidate.Name.LocalName == name);
            return attribute == null ? null : attribute.Value;
        }

        /// <summary>
        /// A whole-number setting, or null when it is not set or not a number.
        /// </summary>
        public static int? ReadInteger(XElement configuration, string name)
        {
            int value;
            return int.TryParse(Read(configuration, name), NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : (int?)null;
        }

        /// <summary>
        /// The range of a ranged validator.
        /// </summary>
        public static RangedSchemaValidatorConfiguration<TValue> Ranged<TValue>(XElement configuration, string factoryName, ValueType valueType, Func<string, TValue> parse)
        {
            var minimum = Read(configuration, "MinValue");
            var maximum = Read(configuration, "MaxValue");
            return new RangedSchemaValidatorConfiguration<TValue>(factoryName, valueType,
                new MinValueValidatorConfiguration<TValue>(string.IsNullOrEmpty(minimum) ? default(TValue) : parse(minimum), !string.IsNullOrEmpty(minimum)),
                new MaxValueValidatorConfiguration<TValue>(string.IsNullOrEmpty(maximum) ? default(TValue) : parse(maximum), !string.IsNullOrEmpty(maximum)));
        }

        /// <summary>
        /// The length limit of a text validator.
        /// </summary>
        public static MaxLengthSchemaValidatorConfiguration MaxLength(XElement configuration, string factoryName)
        {
            var maximumLength = ReadInteger(configuration, "MaxLength");
            return new MaxLengthSchemaValidatorConfiguration(factoryName, ValueType.String, maximumLength ?? 0, maximumLength.HasValue);
        }

        /// <summary>
        /// The value count limits of a multi-valued validator around <paramref name="inner"/>.
        /// </summary>
        public static SingularInnerValidatorMultiValuedSchemaValidatorConfiguration<TInner> MultiValued<TInner>(XElement configuration, string factoryName, TInner inner)
        {
            return new SingularInnerValidatorMultiValuedSchemaValidatorConfiguration<TInner>(factoryName, ReadInteger(configuration, "MinCount"), ReadInteger(configuration, "MaxCount"))
            {
                InnerValidatorConfiguration = inner
            };
        }

        /// <summary>Parses an invariant date and time.</summary>
        public static DateTime ParseDateTime(string text)
        {
            return DateTime.Parse(text, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
        }

        /// <summary>Parses an invariant duration.</summary>
        public static TimeSpan ParseTimeSpan(string text)
        {
            return TimeSpan.Parse(text, CultureInfo.InvariantCulture);
        }
    }
}

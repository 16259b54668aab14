namespace Elmerio.Connect.Web
{
    using System;
    using System.Globalization;
    using System.Linq;
    using System.Xml.Linq;
    using ZenmeDor;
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

    /// <summary>Reads the validator of a boolean field.</summary>
    public class BooleanValidatorConfigurationFactory : IPlugInFactory<CoreSchemaValidatorConfiguration, XElement>
    {
        /// <inheritdoc/>
        public CoreSchemaValidatorConfiguration CreateComponent(XElement factoryInformation) { return new CoreSchemaValidatorConfiguration("boolean", ValueType.Boolean); }
    }

    /// <summary>Reads the validator of a binary field.</summary>
    public class ByteArrayValidatorConfigurationFactory : IPlugInFactory<CoreSchemaValidatorConfiguration, XElement>
    {
        /// <inheritdoc/>
        public CoreSchemaValidatorConfiguration CreateComponent(XElement factoryInformation) { return new CoreSchemaValidatorConfiguration("binary", ValueType.Binary); }
    }

    /// <summary>Reads the validator of a distinguished name field.</summary>
    public class DistinguishedNameValidatorConfigurationFactory : IPlugInFactory<CoreSchemaValidatorConfiguration, XElement>
    {
        /// <inheritdoc/>
        public CoreSchemaValidatorConfiguration CreateComponent(XElement factoryInformation) { return new CoreSchemaValidatorConfiguration("dn", ValueType.DistinguishedName); }
    }

    /// <summary>Reads the validator of a GUID field.</summary>
    public class GuidValidatorConfigurationFactory : IPlugInFactory<CoreSchemaValidatorConfiguration, XElement>
    {
        /// <inheritdoc/>
        public CoreSchemaValidatorConfiguration CreateComponent(XElement factoryInformation) { return new CoreSchemaValidatorConfiguration("guid", ValueType.Guid); }
    }

    /// <summary>Reads the validator of a multi-valued boolean field.</summary>
    public class MultiValueBooleanValidatorConfigurationFactory : IPlugInFactory<SingularInnerValidatorMultiValuedSchemaValidatorConfiguration<CoreSchemaValidatorConfiguration>, XElement>
    {
        /// <inheritdoc/>
        public SingularInnerValidatorMultiValuedSchemaValidatorConfiguration<CoreSchemaValidatorConfiguration> CreateComponent(XElement factoryInformation) { return ValidatorConfigurationReader.MultiValued(factoryInformation, "boolean.multi", new CoreSchemaValidatorConfiguration("boolean.multi", ValueType.Boolean)); }
    }

    /// <summary>Reads the validator of a multi-valued distinguished name field.</summary>
    public class MultiValueDistinguishedNameValidatorConfigurationFactory : IPlugInFactory<SingularInnerValidatorMultiValuedSchemaValidatorConfiguration<CoreSchemaValidatorConfiguration>, XElement>
    {
        /// <inheritdoc/>
        public SingularInnerValidatorMultiValuedSchemaValidatorConfiguration<CoreSchemaValidatorConfiguration> CreateComponent(XElement factoryInformation) { return ValidatorConfigurationReader.MultiValued(factoryInformation, "dn.multi", new CoreSchemaValidatorConfiguration("dn.multi", ValueType.DistinguishedName)); }
    }

    /// <summary>Reads the validator of a multi-valued GUID field.</summary>
    public class MultiValueGuidValidatorConfigurationFactory : IPlugInFactory<SingularInnerValidatorMultiValuedSchemaValidatorConfiguration<CoreSchemaValidatorConfiguration>, XElement>
    {
        /// <inheritdoc/>
        public SingularInnerValidatorMultiValuedSchemaValidatorConfiguration<CoreSchemaValidatorConfiguration> CreateComponent(XElement factoryInformation) { return ValidatorConfigurationReader.MultiValued(factoryInformation, "guid.multi", new CoreSchemaValidatorConfiguration("guid.multi", ValueType.Guid)); }
    }

    /// <summary>Reads the validator of a text field.</summary>
    public class StringValidatorConfigurationFactory : IPlugInFactory<MaxLengthSchemaValidatorConfiguration, XElement>
    {
        /// <inheritdoc/>
        public MaxLengthSchemaValidatorConfiguration CreateComponent(XElement factoryInformation) { return ValidatorConfigurationReader.MaxLength(factoryInformation, "string"); }
    }

    /// <summary>Reads the validator of a multi-valued text field.</summary>
    public class MultiValueStringValidatorConfigurationFactory : IPlugInFactory<SingularInnerValidatorMultiValuedSchemaValidatorConfiguration<MaxLengthSchemaValidatorConfiguration>, XElement>
    {
        /// <inheritdoc/>
        public SingularInnerValidatorMultiValuedSchemaValidatorConfiguration<MaxLengthSchemaValidatorConfiguration> CreateComponent(XElement factoryInformation) { return ValidatorConfigurationReader.MultiValued(factoryInformation, "string.multi", ValidatorConfigurationReader.MaxLength(factoryInformation, "string.multi")); }
    }

    /// <summary>Reads the validator of a date field.</summary>
    public class DateValidatorConfigurationFactory : IPlugInFactory<RangedSchemaValidatorConfiguration<DateTime>, XElement>
    {
        /// <inheritdoc/>
        public RangedSchemaValidatorConfiguration<DateTime> CreateComponent(XElement factoryInformation) { return ValidatorConfigurationReader.Ranged(factoryInformation, "date", ValueType.Date, ValidatorConfigurationReader.ParseDateTime); }
    }

    /// <summary>Reads the validator of a multi-valued date field.</summary>
    public class MultiValueDateValidatorConfigurationFactory : IPlugInFactory<SingularInnerValidatorMultiValuedSchemaValidatorConfiguration<RangedSchemaValidatorConfiguration<DateTime>>, XElement>
    {
        /// <inheritdoc/>
        public SingularInnerValidatorMultiValuedSchemaValidatorConfiguration<RangedSchemaValidatorConfiguration<DateTime>> CreateComponent(XElement factoryInformation) { return ValidatorConfigurationReader.MultiValued(factoryInformation, "date.multi", ValidatorConfigurationReader.Ranged(factoryInformation, "date.multi", ValueType.Date, ValidatorConfigurationReader.ParseDateTime)); }
    }

    /// <summary>Reads the validator of a timestamp field.</summary>
    public class TimestampValidatorConfigurationFactory : IPlugInFactory<RangedSchemaValidatorConfiguration<DateTime>, XElement>
    {
        /// <inheritdoc/>
        public RangedSchemaValidatorConfiguration<DateTime> CreateComponent(XElement factoryInformation) { return ValidatorConfigurationReader.Ranged(factoryInformation, "timestamp", ValueType.Timestamp, ValidatorConfigurationReader.ParseDateTime); }
    }

    /// <summary>Reads the validator of a multi-valued timestamp field.</summary>
    public class MultiValueTimestampValidatorConfigurationFactory : IPlugInFactory<SingularInnerValidatorMultiValuedSchemaValidatorConfiguration<RangedSchemaValidatorConfiguration<DateTime>>, XElement>
    {
        /// <inheritdoc/>
        public SingularInnerValidatorMultiValuedSchemaValidatorConfiguration<RangedSchemaValidatorConfiguration<DateTime>> CreateComponent(XElement factoryInformation) { return ValidatorConfigurationReader.MultiValued(factoryInformation, "timestamp.multi", ValidatorConfigurationReader.Ranged(factoryInformation, "timestamp.multi", ValueType.Timestamp, ValidatorConfigurationReader.ParseDateTime)); }
    }

    /// <summary>Reads the validator of a time of day field.</summary>
    public class TimeValidatorConfigurationFactory : IPlugInFactory<RangedSchemaValidatorConfiguration<TimeSpan>, XElement>
    {
        /// <inheritdoc/>
        public RangedSchemaValidatorConfiguration<TimeSpan> CreateComponent(XElement factoryInformation) { return ValidatorConfigurationReader.Ranged(factoryInformation, "time", ValueType.Time, ValidatorConfigurationReader.ParseTimeSpan); }
    }

    /// <summary>Reads the validator of a multi-valued time of day field.</summary>
    public class MultiValueTimeValidatorConfigurationFactory : IPlugInFactory<SingularInnerValidatorMultiValuedSchemaValidatorConfiguration<RangedSchemaValidatorConfiguration<TimeSpan>>, XElement>
    {
        /// <inheritdoc/>
        public SingularInnerValidatorMultiValuedSchemaValidatorConfiguration<RangedSchemaValidatorConfiguration<TimeSpan>> CreateComponent(XElement factoryInformation) { return ValidatorConfigurationReader.MultiValued(factoryInformation, "time.multi", ValidatorConfigurationReader.Ranged(factoryInformation, "time.multi", ValueType.Time, ValidatorConfigurationReader.ParseTimeSpan)); }
    }

    /// <summary>Reads the validator of a decimal field.</summary>
    public class DecimalValidatorConfigurationFactory : IPlugInFactory<RangedSchemaValidatorConfiguration<decimal>, XElement>
    {
        /// <inheritdoc/>
        public RangedSchemaValidatorConfiguration<decimal> CreateComponent(XElement factoryInformation) { return ValidatorConfigurationReader.Ranged(factoryInformation, "decimal", ValueType.Decimal, text => decimal.Parse(text, CultureInfo.InvariantCulture)); }
    }

    /// <summary>Reads the validator of a multi-valued decimal field.</summary>
    public class MultiValueDecimalValidatorConfigurationFactory : IPlugInFactory<SingularInnerValidatorMultiValuedSchemaValidatorConfiguration<RangedSchemaValidatorConfiguration<decimal>>, XElement>
    {
        /// <inheritdoc/>
        public SingularInnerValidatorMultiValuedSchemaValidatorConfiguration<RangedSchemaValidatorConfiguration<decimal>> CreateComponent(XElement factoryInformation) { return ValidatorConfigurationReader.MultiValued(factoryInformation, "decimal.multi", ValidatorConfigurationReader.Ranged(factoryInformation, "decimal.multi", ValueType.Decimal, text => decimal.Parse(text, CultureInfo.InvariantCulture))); }
    }

    /// <summary>Reads the validator of a double field.</summary>
    public class RealValidatorConfigurationFactory : IPlugInFactory<RangedSchemaValidatorConfiguration<double>, XElement>
    {
        /// <inheritdoc/>
        public RangedSchemaValidatorConfiguration<double> CreateComponent(XElement factoryInformation) { return ValidatorConfigurationReader.Ranged(factoryInformation, "double", ValueType.Double, text => double.Parse(text, CultureInfo.InvariantCulture)); }
    }

    /// <summary>Reads the validator of a multi-valued double field.</summary>
    public class MultiValueRealValidatorConfigurationFactory : IPlugInFactory<SingularInnerValidatorMultiValuedSchemaValidatorConfiguration<RangedSchemaValidatorConfiguration<double>>, XElement>
    {
        /// <inheritdoc/>
        public SingularInnerValidatorMultiValuedSchemaValidatorConfiguration<RangedSchemaValidatorConfiguration<double>> CreateComponent(XElement factoryInformation) { return ValidatorConfigurationReader.MultiValued(factoryInformation, "double.multi", ValidatorConfigurationReader.Ranged(factoryInformation, "double.multi", ValueType.Double, text => double.Parse(text, CultureInfo.InvariantCulture))); }
    }

    /// <summary>Reads the validator of a single field.</summary>
    public class SingleValidatorConfigurationFactory : IPlugInFactory<RangedSchemaValidatorConfiguration<float>, XElement>
    {
        /// <inheritdoc/>
        public RangedSchemaValidatorConfiguration<float> CreateComponent(XElement factoryInformation) { return ValidatorConfigurationReader.Ranged(factoryInformation, "single", ValueType.Float, text => float.Parse(text, CultureInfo.InvariantCulture)); }
    }

    /// <summary>Reads the validator of a multi-valued single field.</summary>
    public class MultiValueSingleValidatorConfigurationFactory : IPlugInFactory<SingularInnerValidatorMultiValuedSchemaValidatorConfiguration<RangedSchemaValidatorConfiguration<float>>, XElement>
    {
        /// <inheritdoc/>
        public SingularInnerValidatorMultiValuedSchemaValidatorConfiguration<RangedSchemaValidatorConfiguration<float>> CreateComponent(XElement factoryInformation) { return ValidatorConfigurationReader.MultiValued(factoryInformation, "single.multi", ValidatorConfigurationReader.Ranged(factoryInformation, "single.multi", ValueType.Float, text => float.Parse(text, CultureInfo.InvariantCulture))); }
    }

    /// <summary>Reads the validator of a int field.</summary>
    public class IntValidatorConfigurationFactory : IPlugInFactory<RangedSchemaValidatorConfiguration<int>, XElement>
    {
        /// <inheritdoc/>
        public RangedSchemaValidatorConfiguration<int> CreateComponent(XElement factoryInformation) { return ValidatorConfigurationReader.Ranged(factoryInformation, "int", ValueType.Integer, text => int.Parse(text, CultureInfo.InvariantCulture)); }
    }

    /// <summary>Reads the validator of a multi-valued int field.</summary>
    public class MultiValueIntValidatorConfigurationFactory : IPlugInFactory<SingularInnerValidatorMultiValuedSchemaValidatorConfiguration<RangedSchemaValidatorConfiguration<int>>, XElement>
    {
        /// <inheritdoc/>
        public SingularInnerValidatorMultiValuedSchemaValidatorConfiguration<RangedSchemaValidatorConfiguration<int>> CreateComponent(XElement factoryInformation) { return ValidatorConfigurationReader.MultiValued(factoryInformation, "int.multi", ValidatorConfigurationReader.Ranged(factoryInformation, "int.multi", ValueType.Integer, text => int.Parse(text, CultureInfo.InvariantCulture))); }
    }

    /// <summary>Reads the validator of a long field.</summary>
    public class LongValidatorConfigurationFactory : IPlugInFactory<RangedSchemaValidatorConfiguration<long>, XElement>
    {
        /// <inheritdoc/>
        public RangedSchemaValidatorConfiguration<long> CreateComponent(XElement factoryInformation) { return ValidatorConfigurationReader.Ranged(factoryInformation, "long", ValueType.Long, text => long.Parse(text, CultureInfo.InvariantCulture)); }
    }

    /// <summary>Reads the validator of a multi-valued long field.</summary>
    public class MultiValueLongValidatorConfigurationFactory : IPlugInFactory<SingularInnerValidatorMultiValuedSchemaValidatorConfiguration<RangedSchemaValidatorConfiguration<long>>, XElement>
    {
        /// <inheritdoc/>
        public SingularInnerValidatorMultiValuedSchemaValidatorConfiguration<RangedSchemaValidatorConfiguration<long>> CreateComponent(XElement factoryInformation) { return ValidatorConfigurationReader.MultiValued(factoryInformation, "long.multi", ValidatorConfigurationReader.Ranged(factoryInformation, "long.multi", ValueType.Long, text => long.Parse(text, CultureInfo.InvariantCulture))); }
    }

    /// <summary>Reads the validator of a short field.</summary>
    public class ShortValidatorConfigurationFactory : IPlugInFactory<RangedSchemaValidatorConfiguration<short>, XElement>
    {
        /// <inheritdoc/>
        public RangedSchemaValidatorConfiguration<short> CreateComponent(XElement factoryInformation) { return ValidatorConfigurationReader.Ranged(factoryInformation, "short", ValueType.Int16, text => short.Parse(text, CultureInfo.InvariantCulture)); }
    }

    /// <summary>Reads the validator of a multi-valued short field.</summary>
    public class MultiValueShortValidatorConfigurationFactory : IPlugInFactory<SingularInnerValidatorMultiValuedSchemaValidatorConfiguration<RangedSchemaValidatorConfiguration<short>>, XElement>
    {
        /// <inheritdoc/>
        public SingularInnerValidatorMultiValuedSchemaValidatorConfiguration<RangedSchemaValidatorConfiguration<short>> CreateComponent(XElement factoryInformation) { return ValidatorConfigurationReader.MultiValued(factoryInformation, "short.multi", ValidatorConfigurationReader.Ranged(factoryInformation, "short.multi", ValueType.Int16, text => short.Parse(text, CultureInfo.InvariantCulture))); }
    }
}

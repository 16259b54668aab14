namespace Elmerio.Product.IdentityBroker
{
    using System;
    using System.Xml.Linq;

    /// <summary>
    /// Writes a field's validator settings as its extended configuration (the form
    /// <see cref="EntitySchemaFieldValidatorInformationFactory"/> reads).
    /// </summary>
    public class EntitySchemaFieldValidatorInformationAdapter
    {
        /// <summary>
        /// Writes the validator settings; settings not given are left out.
        /// </summary>
        public XElement Transform(EntitySchemaFieldValidatorInformation sourceValue)
        {
            if (sourceValue == null)
            {
                throw new ArgumentNullException("sourceValue");
            }

            var configuration = new XElement("ValidatorConfiguration");
            Write(configuration, "MinValue", sourceValue.MinValue);
            Write(configuration, "MaxValue", sourceValue.MaxValue);
            Write(configuration, "MaxLength", sourceValue.MaxLength);
            Write(configuration, "MinCount", sourceValue.MinCount);
            Write(configuration, "MaxCount", sourceValue.MaxCount);
            return configuration;
        }

        private static void Write(XElement configuration, string name, object value)
        {
            if (value != null)
            {
                configuration.Add(new XElement(name, System.Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture)));
            }
        }
    }
}

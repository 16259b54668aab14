namespace Elmerio.Connect.Web
{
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
}

using System;
using System.Xml.Linq;
using ZenmeDor;

namespace ZenmeDor
{
    /// <summary>
    /// Defines a base factory class for <see cref="ILogWriter"/>'s.
    /// </summary>
    public abstract class LogWriterFactoryBase : ILogWriterFactory
    {
        #region Public Constants

        /// <summary>
        /// Refers to the error message appened when a required attribute is missing.
        /// </summary>
        public const string AttributeMustBeSpecifiedTemplate = "Attribute {0} must be specified";

        #endregion

        #region Protected static methods

        /// <summary>
        /// Gets the value of an attribute in a configuration element.
        /// </summary>
        /// <param name="configuration">XML element containing configuration data.</param>
        /// <param name="attributeName">The name of the attribute to retrieve.</param>
        /// <returns>Specified attribute value.</returns>
        protected static string GetAttributeValue(XElement configuration, string attributeName)
        {
            // A missing attribute and an empty one are treated the same, and both cause an
            // exception.
            string attributeValue = configuration.AttributeValue(attributeName);
            if (String.IsNullOrEmpty(attributeValue))
            {
                // The message names the attribute, for example "Attribute prefix must be
                // specified".
                throw new ArgumentException(String.Format(AttributeMustBeSpecifiedTemplate, attributeName));
            }

            return attributeValue;
        }

        /// <summary>
        /// Gets the value of an attribute in a configuration element.
        /// If the value is null or empty then the supplied default value will be returned.
        /// </summary>
        /// <param name="configuration">XML element containing configuration data.</param>
        /// <param name="attributeName">The name of the attribute to retrieve.</param>
        /// <param name="defaultValue">
        /// The value to return if the configuration value is null or empty.
        /// </param>
        /// <returns>Specified attribute value or a default value</returns>
        protected static string GetDefaultAttributeValue(XElement configuration, string attributeName, string defaultValue)
        {
            string attributeValue = configuration.AttributeValue(attributeName, defaultValue);
            // An empty attribute value also falls back to the default, not just a missing one.
            if (String.IsNullOrEmpty(attributeValue))
            {
                attributeValue = defaultValue;
            }

            return attributeValue;
        }

        #endregion

        #region Implicit Interface Implementations

        #region IPlugInFactory Implementations

        public abstract ILogWriter CreateComponent(XElement configuration);

        #endregion

        #endregion
    }
}

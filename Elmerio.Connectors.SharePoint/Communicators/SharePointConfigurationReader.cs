namespace Elmerio.Communicators
{
    using System;
    using System.Globalization;
    using System.Xml.Linq;
    using ZenmeDor;

    /// <summary>Attribute reading shared by the connector information factories.</summary>
    internal static class SharePointConfigurationReader
    {
        /// <summary>An integer attribute, or the default when it is absent.</summary>
        public static int IntegerValue(XElement element, XName name, int defaultValue)
        {
            var value = element.AttributeValue(name, null);
            return value == null ? defaultValue : int.Parse(value, CultureInfo.InvariantCulture);
        }

        /// <summary>A required attribute.</summary>
        public static string RequiredValue(XElement element, XName name)
        {
            var value = element.AttributeValue(name, null);
            if (string.IsNullOrEmpty(value))
            {
                throw new ArgumentException(string.Format("The <{0}> element has no {1} attribute.", element.Name, name), "element");
            }

            return value;
        }
    }
}

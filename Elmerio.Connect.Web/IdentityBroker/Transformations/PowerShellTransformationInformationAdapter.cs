namespace Elmerio.Product.IdentityBroker
{
    using System;
    using System.Xml.Linq;
    using ZenmeDor;

    /// <summary>
    /// Writes the configuration of a PowerShell transformation as its extended configuration element.
    /// </summary>
    public class PowerShellTransformationInformationAdapter : IValueAdapter<XElement, IPowerShellTransformationInformation>
    {
        /// <summary>
        /// Writes the configuration: the scripts become the elements named as its properties.
        /// </summary>
        public XElement Transform(IPowerShellTransformationInformation sourceValue)
        {
            if (sourceValue == null)
            {
                throw new ArgumentNullException("sourceValue");
            }

            return new XElement("Extended",
                new XElement("TransformationScript", sourceValue.TransformationScript ?? string.Empty),
                new XElement("ReverseTransformationScript", sourceValue.ReverseTransformationScript ?? string.Empty),
                new XElement("SchemaScript", sourceValue.SchemaScript ?? string.Empty));
        }
    }
}

/*
 * Turns a direct connector's table settings into a DirectConnector element whose attribute names
 * match those DirectConnectorInformationFactory reads. Writing and reading back therefore
 * round-trips the settings.
 */
namespace Elmerio.Product.IdentityBroker
{
    using System;
    using System.Globalization;
    using System.Xml.Linq;
    using ZenmeDor;

    /// <summary>
    /// Writes the table settings of a direct connector as its configuration element (one attribute a setting).
    /// </summary>
    public class DirectConnectorInformationAdapter : IValueAdapter<XElement, IDirectConnectorInformation>
    {
        /// <inheritdoc/>
        public XElement Transform(IDirectConnectorInformation sourceValue)
        {
            // A null source is rejected before any element is built.
            if (sourceValue == null)
            {
                throw new ArgumentNullException("sourceValue");
            }

            // Every attribute is always written, with null strings as empty text. So a null Owner
            // reads back through the factory as "", not null, and ReadThreshold is written in
            // invariant form.
            return new XElement(
                "DirectConnector",
                new XAttribute("Owner", sourceValue.Owner ?? string.Empty),
                new XAttribute("Table", sourceValue.Table ?? string.Empty),
                new XAttribute("ReadThreshold", sourceValue.ReadThreshold.ToString(CultureInfo.InvariantCulture)),
                new XAttribute("Filter", sourceValue.Filter ?? string.Empty),
                new XAttribute("Order", sourceValue.Order ?? string.Empty),
                new XAttribute("ModifiedColumn", sourceValue.ModifiedColumn ?? string.Empty));
        }
    }
}

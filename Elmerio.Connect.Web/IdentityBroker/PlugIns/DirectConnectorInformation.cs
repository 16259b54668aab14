namespace Elmerio.Product.IdentityBroker
{
    using System;
    using System.Globalization;
    using System.Xml.Linq;
    using ZenmeDor;

    /// <summary>
    /// The table settings of a direct (database) connector, as its configuration holds them.
    /// </summary>
    public interface IDirectConnectorInformation
    {
        /// <summary>Gets the owner (schema) of the table.</summary>
        string Owner { get; }

        /// <summary>Gets the table.</summary>
        string Table { get; }

        /// <summary>Gets the number of rows read at once.</summary>
        int ReadThreshold { get; }

        /// <summary>Gets the filter of the rows.</summary>
        string Filter { get; }

        /// <summary>Gets the order of the rows.</summary>
        string Order { get; }

        /// <summary>Gets the column that tells when a row changed.</summary>
        string ModifiedColumn { get; }
    }

    /// <summary>
    /// The table settings of a direct connector.
    /// </summary>
    public class DirectConnectorInformation : IDirectConnectorInformation
    {
        /// <inheritdoc/>
        public string Owner { get; set; }

        /// <inheritdoc/>
        public string Table { get; set; }

        /// <inheritdoc/>
        public int ReadThreshold { get; set; }

        /// <inheritdoc/>
        public string Filter { get; set; }

        /// <inheritdoc/>
        public string Order { get; set; }

        /// <inheritdoc/>
        public string ModifiedColumn { get; set; }
    }

    /// <summary>
    /// Reads the table settings of a direct connector from its configuration element (one attribute a setting).
    /// </summary>
    public class DirectConnectorInformationFactory : IPlugInFactory<IDirectConnectorInformation, XElement>
    {
        /// <inheritdoc/>
        public IDirectConnectorInformation CreateComponent(XElement factoryInformation)
        {
            if (factoryInformation == null)
            {
                throw new ArgumentNullException("factoryInformation");
            }

            return new DirectConnectorInformation
            {
                Owner = (string)factoryInformation.Attribute("Owner"),
                Table = (string)factoryInformation.Attribute("Table"),
                ReadThreshold = (int?)factoryInformation.Attribute("ReadThreshold") ?? 0,
                Filter = (string)factoryInformation.Attribute("Filter"),
                Order = (string)factoryInformation.Attribute("Order"),
                ModifiedColumn = (string)factoryInformation.Attribute("ModifiedColumn")
            };
        }
    }

    /// <summary>
    /// Writes the table settings of a direct connector as its configuration element (one attribute a setting).
    /// </summary>
    public class DirectConnectorInformationAdapter : IValueAdapter<XElement, IDirectConnectorInformation>
    {
        /// <inheritdoc/>
        public XElement Transform(IDirectConnectorInformation sourceValue)
        {
            if (sourceValue == null)
            {
                throw new ArgumentNullException("sourceValue");
            }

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

/*
 * Builds a DirectConnectorInformation from the attributes of a DirectConnector element, the
 * counterpart of DirectConnectorInformationAdapter.
 */
namespace Elmerio.Product.IdentityBroker
{
    using System;
    using System.Xml.Linq;
    using ZenmeDor;

    /// <summary>
    /// Reads the table settings of a direct connector from its configuration element (one attribute a setting).
    /// </summary>
    public class DirectConnectorInformationFactory : IPlugInFactory<IDirectConnectorInformation, XElement>
    {
        /// <inheritdoc/>
        public IDirectConnectorInformation CreateComponent(XElement factoryInformation)
        {
            // A null element is rejected; a missing attribute is not.
            if (factoryInformation == null)
            {
                throw new ArgumentNullException("factoryInformation");
            }

            // The explicit XAttribute casts give null for a missing attribute. For a missing
            // ReadThreshold the (int?) cast gives null and ?? turns it into 0; a value that is not
            // an integer throws FormatException.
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
}

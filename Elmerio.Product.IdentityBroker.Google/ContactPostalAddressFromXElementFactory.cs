/*
 * Rebuilds a StructuredPostalAddress from a postal address XElement, the reverse of
 * ContactPostalAddressToXElementAdapter, which uses the same attribute names. CreateComponent
 * copies fifteen string attributes, from rel and mail class through the street parts to country
 * and formatted address, and then the primary flag. Two switches set in the constructor then
 * adjust primariness. One forces it on for every address, and the other discards primary addresses
 * by returning null.
 */
using System.Xml.Linq;

using Google.GData.Extensions;

using ZenmeDor;

namespace Elmerio.Product.IdentityBroker
{
    public class ContactPostalAddressFromXElementFactory : IPlugInFactory<StructuredPostalAddress, XElement>
    {
        /// <summary>
        /// Honored only when _ForcePrimaryPostalAddress is false; in that case an address read as
        /// primary becomes null.
        /// </summary>
        private readonly bool _RemovePrimaryPostalAddress;
        /// <summary>
        /// When true, every address comes back primary and none is dropped, whatever the other
        /// switch says.
        /// </summary>
        private readonly bool _ForcePrimaryPostalAddress;

        public ContactPostalAddressFromXElementFactory
            (
            bool removePrimaryPostalAddress,
            bool forcePrimaryPostalAddress
            )
        {
            _RemovePrimaryPostalAddress = removePrimaryPostalAddress;
            _ForcePrimaryPostalAddress = forcePrimaryPostalAddress;
        }

        public StructuredPostalAddress CreateComponent(XElement factoryInformation)
        {
            StructuredPostalAddress postalAddress = new StructuredPostalAddress();

            factoryInformation.SetBusinessStringValue(CommunicatorConstants.RelAttributeName, (value) => postalAddress.Rel = value);
            factoryInformation.SetBusinessStringValue(CommunicatorConstants.MailClassAttributeName, (value) => postalAddress.MailClass = value);
            factoryInformation.SetBusinessStringValue(CommunicatorConstants.UsageAttributeName, (value) => postalAddress.Usage = value);
            factoryInformation.SetBusinessStringValue(CommunicatorConstants.LabelAttributeName, (value) => postalAddress.Label = value);
            factoryInformation.SetBusinessStringValue(CommunicatorConstants.AgentAttributeName, (value) => postalAddress.Agent = value);
            factoryInformation.SetBusinessStringValue(CommunicatorConstants.HousenameAttributeName, (value) => postalAddress.Housename = value);
            factoryInformation.SetBusinessStringValue(CommunicatorConstants.StreetAttributeName, (value) => postalAddress.Street = value);
            // The PoBoxAttributeName attribute maps to the property spelled Pobox.
            factoryInformation.SetBusinessStringValue(CommunicatorConstants.PoBoxAttributeName, (value) => postalAddress.Pobox = value);
            factoryInformation.SetBusinessStringValue(CommunicatorConstants.NeighborhoodAttributeName, (value) => postalAddress.Neighborhood = value);
            factoryInformation.SetBusinessStringValue(CommunicatorConstants.CityAttributeName, (value) => postalAddress.City = value);
            factoryInformation.SetBusinessStringValue(CommunicatorConstants.SubregionAttributeName, (value) => postalAddress.Subregion = value);
            factoryInformation.SetBusinessStringValue(CommunicatorConstants.RegionAttributeName, (value) => postalAddress.Region = value);
            factoryInformation.SetBusinessStringValue(CommunicatorConstants.PostcodeAttributeName, (value) => postalAddress.Postcode = value);
            factoryInformation.SetBusinessStringValue(CommunicatorConstants.CountryAttributeName, (value) => postalAddress.Country = value);
            factoryInformation.SetBusinessStringValue(CommunicatorConstants.FormattedAddressAttributeName, (value) => postalAddress.FormattedAddress = value);

            // Read after the string attributes and before the switches, so the switches below see
            // the parsed value and can override it.
            factoryInformation.SetBusinessBooleanValue(CommunicatorConstants.PrimaryAttributeName, (value) => postalAddress.Primary = value);

            // e.g. with force false and remove true, an element with primary="true" gives null and
            // one with primary="false" gives the address; with force true, both give an address
            // with Primary true.
            if (_ForcePrimaryPostalAddress)
            {
                postalAddress.Primary = true;

            }
            else if (_RemovePrimaryPostalAddress)
            {
                if (postalAddress.Primary)
                {
                    return null;
                }
            }

            return postalAddress;
        }
    }
}

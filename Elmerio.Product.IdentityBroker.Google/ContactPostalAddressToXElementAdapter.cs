/*
 * Serializes a StructuredPostalAddress into a postal address XElement. Its fifteen string
 * attributes match those ContactPostalAddressFromXElementFactory reads, so a written element can
 * be rebuilt into an address. A constructor switch governs primary addresses. With it on, a
 * primary address produces null and every other address is written without the primary attribute;
 * with it off, every address is written along with its primary flag.
 */
using System;
using System.Xml.Linq;

using Google.GData.Extensions;

using ZenmeDor;

namespace Elmerio.Product.IdentityBroker
{
    public class ContactPostalAddressToXElementAdapter : IValueAdapter<XElement, StructuredPostalAddress>
    {
        /// <summary>
        /// Fixed at construction and used twice in Transform: once to drop primary addresses and
        /// once to leave out the primary attribute.
        /// </summary>
        private readonly bool _RemovePrimaryAddress;

        public ContactPostalAddressToXElementAdapter
            (
            bool removePrimaryAddress
            )
        {
            _RemovePrimaryAddress = removePrimaryAddress;
        }

        public XElement Transform(StructuredPostalAddress sourceValue)
        {
            if (sourceValue == null) throw new ArgumentNullException("sourceValue");

            // The early null return skips building the element, so a primary address contributes
            // nothing while the switch is on.
            if (_RemovePrimaryAddress)
            {
                if (sourceValue.Primary)
                {
                    return null;
                }
            }

            XElement result = new XElement(CommunicatorConstants.PostalAddressElementName);

            result.AddCheckAttribute(CommunicatorConstants.RelAttributeName, sourceValue.Rel);
            result.AddCheckAttribute(CommunicatorConstants.MailClassAttributeName, sourceValue.MailClass);
            result.AddCheckAttribute(CommunicatorConstants.UsageAttributeName, sourceValue.Usage);
            result.AddCheckAttribute(CommunicatorConstants.LabelAttributeName, sourceValue.Label);
            result.AddCheckAttribute(CommunicatorConstants.AgentAttributeName, sourceValue.Agent);
            result.AddCheckAttribute(CommunicatorConstants.HousenameAttributeName, sourceValue.Housename);
            result.AddCheckAttribute(CommunicatorConstants.StreetAttributeName, sourceValue.Street);
            result.AddCheckAttribute(CommunicatorConstants.PoBoxAttributeName, sourceValue.Pobox);
            result.AddCheckAttribute(CommunicatorConstants.NeighborhoodAttributeName, sourceValue.Neighborhood);
            result.AddCheckAttribute(CommunicatorConstants.CityAttributeName, sourceValue.City);
            result.AddCheckAttribute(CommunicatorConstants.SubregionAttributeName, sourceValue.Subregion);
            result.AddCheckAttribute(CommunicatorConstants.RegionAttributeName, sourceValue.Region);
            result.AddCheckAttribute(CommunicatorConstants.PostcodeAttributeName, sourceValue.Postcode);
            result.AddCheckAttribute(CommunicatorConstants.CountryAttributeName, sourceValue.Country);
            result.AddCheckAttribute(CommunicatorConstants.FormattedAddressAttributeName, sourceValue.FormattedAddress);

            // With the switch off, every written element carries the primary flag for the factory
            // to read.
            if (!_RemovePrimaryAddress)
            {
                result.AddCheckAttribute(CommunicatorConstants.PrimaryAttributeName, sourceValue.Primary);
            }

            return result;
        }
    }
}

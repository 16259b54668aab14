/*
 * Writes a PhoneNumber out as a phone XElement with label, rel, uri, value, home, work and other
 * attributes, plus primary when allowed. One constructor switch filters primary numbers. When it
 * is on, a primary number gives null and any other number is written without a primary attribute.
 */
using System;
using System.Xml.Linq;

using Google.GData.Extensions;

using ZenmeDor;

namespace Elmerio.Product.IdentityBroker
{
    public class ContactPhoneNumberToXElementAdapter : IValueAdapter<XElement, PhoneNumber>
    {
        private readonly bool _RemovePrimaryPhoneNumber;

        public ContactPhoneNumberToXElementAdapter
            (
            bool removePrimaryPhoneNumber
            )
        {
            _RemovePrimaryPhoneNumber = removePrimaryPhoneNumber;
        }

        public XElement Transform(PhoneNumber sourceValue)
        {
            if (sourceValue == null) throw new ArgumentNullException("sourceValue");

            // Checked before the element is built, so a primary number is dropped entirely and the
            // caller receives null.
            if (_RemovePrimaryPhoneNumber)
            {
                if (sourceValue.Primary)
                {
                    return null;
                }
            }

            XElement result = new XElement(CommunicatorConstants.PhoneElementName);

            result.AddCheckAttribute(CommunicatorConstants.LabelAttributeName, sourceValue.Label);
            result.AddCheckAttribute(CommunicatorConstants.RelAttributeName, sourceValue.Rel);
            result.AddCheckAttribute(CommunicatorConstants.UriAttributeName, sourceValue.Uri);
            result.AddCheckAttribute(CommunicatorConstants.ValueAttributeName, sourceValue.Value);
            result.AddCheckAttribute(CommunicatorConstants.HomeAttributeName, sourceValue.Home);
            result.AddCheckAttribute(CommunicatorConstants.WorkAttributeName, sourceValue.Work);
            result.AddCheckAttribute(CommunicatorConstants.OtherAttributeName, sourceValue.Other);

            // With the switch on, primary is left out, so ContactPhoneNumberFromXElementFactory,
            // reading this element, finds no primary attribute to apply.
            if (!_RemovePrimaryPhoneNumber)
            {
                result.AddCheckAttribute(CommunicatorConstants.PrimaryAttributeName, sourceValue.Primary);
            }

            return result;
        }
    }
}

/*
 * Converts an IMAddress to XML. It runs the email adapter, renames the Email element to IMAddress,
 * and adds a protocol attribute.
 */
using System;
using System.Xml.Linq;
using Google.GData.Extensions;
using ZenmeDor;

namespace Elmerio.Product.IdentityBroker
{
    public class ContactIMAddressToXElementAdapter : ContactEmailToXElementAdapter, IValueAdapter<XElement, IMAddress>
    {
        // Constructors
        public ContactIMAddressToXElementAdapter(bool removePrimaryEmail) 
            : base(removePrimaryEmail) { }

        public new XElement Transform(IMAddress sourceValue)
        {
            if (sourceValue == null) throw new ArgumentNullException("sourceValue");

            XElement xElement = base.Transform(sourceValue);

            // The base returns null for a primary entry when primary removal is on. The IM entry
            // is then dropped as well, before any renaming.
            if (xElement == null) // TOP-6032
            {
                return null;
            }

            xElement.Name = CommunicatorConstants.IMAddressElementName;
            
            xElement.AddCheckAttribute(CommunicatorConstants.ProtocolAttributeName, sourceValue.Protocol);

            return xElement;
        }
    }
}

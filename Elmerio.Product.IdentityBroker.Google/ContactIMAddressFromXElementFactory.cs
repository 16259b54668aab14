/*
 * Builds an IMAddress from XML. It reuses the email factory's rules for address, label, rel and
 * primary, then reads protocol.
 */
using System.Xml.Linq;
using Google.GData.Extensions;
using ZenmeDor;

namespace Elmerio.Product.IdentityBroker
{
    public class ContactIMAddressFromXElementFactory : ContactEmailFromXElementFactory, IPlugInFactory<IMAddress, XElement>
    {
        public ContactIMAddressFromXElementFactory(bool removePrimaryEmail, bool forcePrimaryEmail) : base(removePrimaryEmail, forcePrimaryEmail)
        {
        }

        /// <summary>
        /// This method hides the base method rather than overriding it, so a caller holding the
        /// base type gets an EMail, not an IMAddress.
        /// </summary>
        public new IMAddress CreateComponent(XElement factoryInformation)
        {
            IMAddress eMail = new IMAddress();

            if (!SetEmailValues(factoryInformation, eMail))
            {
                return null;
            }

            // Protocol is read only for entries that the primary rules keep.
            factoryInformation.SetBusinessStringValue(CommunicatorConstants.ProtocolAttributeName, (value) => eMail.Protocol = value);
            
            return eMail;
        }
    }
}

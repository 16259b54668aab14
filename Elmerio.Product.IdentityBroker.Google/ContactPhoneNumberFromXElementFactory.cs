/*
 * Reads a phone XElement into a PhoneNumber, the reverse of ContactPhoneNumberToXElementAdapter.
 * It takes Label, Rel, Uri, Value and the primary flag from attributes, then lets two constructor
 * switches force or drop primary numbers. Home, Work and Other, which that adapter writes, are not
 * read here.
 */
using System;
using System.Xml.Linq;

using Google.GData.Extensions;

using ZenmeDor;

namespace Elmerio.Product.IdentityBroker
{
    public class ContactPhoneNumberFromXElementFactory : IPlugInFactory<PhoneNumber, XElement>
    {
        /// <summary>
        /// When set and forcing is off, a phone number read as primary is returned as null.
        /// </summary>
        private readonly bool _RemovePrimaryPhoneNumber;
        private readonly bool _ForcePrimaryPhoneNumber;

        public ContactPhoneNumberFromXElementFactory
            (
            bool removePrimaryPhoneNumber,
            bool forcePrimaryPhoneNumber
            )
        {
            _RemovePrimaryPhoneNumber = removePrimaryPhoneNumber;
            _ForcePrimaryPhoneNumber = forcePrimaryPhoneNumber;
        }

        public PhoneNumber CreateComponent(XElement factoryInformation)
        {
            PhoneNumber phoneNumber = new PhoneNumber();

            factoryInformation.SetBusinessStringValue(CommunicatorConstants.LabelAttributeName, (value) => phoneNumber.Label = value);
            factoryInformation.SetBusinessStringValue(CommunicatorConstants.RelAttributeName, (value) => phoneNumber.Rel = value);
            factoryInformation.SetBusinessStringValue(CommunicatorConstants.UriAttributeName, (value) => phoneNumber.Uri = value);
            factoryInformation.SetBusinessStringValue(CommunicatorConstants.ValueAttributeName, (value) => phoneNumber.Value = value);

            factoryInformation.SetBusinessBooleanValue(CommunicatorConstants.PrimaryAttributeName, (value) => phoneNumber.Primary = value);

            // Force wins over remove because it is tested first and remove sits in the else
            // branch; e.g. both switches on with primary="true" returns a primary number rather
            // than null.
            if (_ForcePrimaryPhoneNumber)
            {
                phoneNumber.Primary = true;
            }
            else if (_RemovePrimaryPhoneNumber)
            {
                if (phoneNumber.Primary)
                {
                    return null;
                }
            }

            return phoneNumber;
        }
    }
}

/*
 * Builds a Google Directory UserAddress from an Address XML element by copying each known
 * attribute onto the matching property. It reads the same fourteen attribute names that
 * UserAddressToXElementAdapter writes, so an address written there can be read back here. Primary
 * and sourceIsStructured go through the boolean helper, and the rest go through the string helper.
 */
using System;
using System.Xml.Linq;
using Google.Apis.Admin.Directory.directory_v1.Data;
using ZenmeDor;

namespace Elmerio.Product.IdentityBroker
{
    public class UserAddressFromXElementFactory : IPlugInFactory<UserAddress, XElement>
    {
        /// <summary>
        /// Creates a new Google API User Address from the specified communicator-naive XML representation.
        /// </summary>
        /// <param name="factoryInformation">The communicator-naive representation of the user address.</param>
        /// <returns>A new Google API User Address containing the information from the XML representation.</returns>
        /// <exception cref="System.ArgumentNullException">The parameter <paramref name="factoryInformation"/> is null.</exception>
        public UserAddress CreateComponent(XElement factoryInformation)
        {
            // A null element is rejected before any UserAddress is created.
            if (factoryInformation == null) throw new ArgumentNullException("factoryInformation");

            // Any property not named by a call below keeps the default of a new UserAddress.
            UserAddress address = new UserAddress();

            // Each call pairs an attribute name with the property it fills. The element's own name
            // is never checked, so any element carrying these attributes is read.
            factoryInformation.SetBusinessStringValue(CommunicatorConstants.CountryAttributeName, (value) => address.Country = value);
            factoryInformation.SetBusinessStringValue(CommunicatorConstants.CountryCodeAttributeName, (value) => address.CountryCode = value);
            factoryInformation.SetBusinessStringValue(CommunicatorConstants.CustomTypeAttributeName, (value) => address.CustomType = value);
            factoryInformation.SetBusinessStringValue(CommunicatorConstants.ETagAttributeName, (value) => address.ETag = value);
            factoryInformation.SetBusinessStringValue(CommunicatorConstants.ExtendedAddressAttributeName, (value) => address.ExtendedAddress = value);
            factoryInformation.SetBusinessStringValue(CommunicatorConstants.FormattedAttributeName, (value) => address.Formatted = value);
            factoryInformation.SetBusinessStringValue(CommunicatorConstants.LocalityAttributeName, (value) => address.Locality = value);
            factoryInformation.SetBusinessStringValue(CommunicatorConstants.PoBoxAttributeName, (value) => address.PoBox = value);
            factoryInformation.SetBusinessStringValue(CommunicatorConstants.PostalCodeAttributeName, (value) => address.PostalCode = value);
            // Primary is read with the boolean helper because the property holds a boolean;
            // SourceIsStructured below is handled the same way.
            factoryInformation.SetBusinessBooleanValue(CommunicatorConstants.PrimaryAttributeName, (value) => address.Primary = value);
            factoryInformation.SetBusinessStringValue(CommunicatorConstants.RegionAttributeName, (value) => address.Region = value);
            factoryInformation.SetBusinessBooleanValue(CommunicatorConstants.SourceIsStructuredAttributeName, (value) => address.SourceIsStructured = value);
            factoryInformation.SetBusinessStringValue(CommunicatorConstants.StreetAddressAttributeName, (value) => address.StreetAddress = value);
            factoryInformation.SetBusinessStringValue(CommunicatorConstants.TypeAttributeName, (value) => address.Type = value);
         
            return address;
        }
    }
}

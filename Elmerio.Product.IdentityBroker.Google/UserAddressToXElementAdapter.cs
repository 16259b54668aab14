/*
 * Writes a Google Directory UserAddress as an Address XML element, one attribute per property, in
 * the reverse direction of UserAddressFromXElementFactory. An address whose street address and
 * custom type are both empty strings is dropped: the method returns null instead of an element.
 */
using System;
using System.Xml.Linq;
using Google.Apis.Admin.Directory.directory_v1.Data;
using ZenmeDor;

namespace Elmerio.Product.IdentityBroker
{
    public class UserAddressToXElementAdapter : IValueAdapter<XElement, UserAddress>
    {
        /// <summary>
        /// Transforms the source value from the T value to the T1 value.
        /// </summary>
        /// <param name="sourceValue">The source value to transform.</param>
        /// <returns>The result value of the transformation.</returns>
        /// <exception cref="System.ArgumentNullException">The parameter <paramref name="sourceValue"/> is null.</exception>
        public XElement Transform(UserAddress sourceValue)
        {
            if (sourceValue == null) throw new ArgumentNullException("sourceValue");

            // The test uses ==, so only exact empty strings count. StreetAddress "" with
            // CustomType "" returns null, while StreetAddress null with CustomType "" still builds
            // an element.
            if (sourceValue.StreetAddress == string.Empty && sourceValue.CustomType == string.Empty) // Fix for TOP-6050
                return null;

            XElement element = new XElement(CommunicatorConstants.AddressElementName);

            // Properties go through AddCheckAttribute in this order, so any attributes that are
            // added appear in this order on the element.
            element.AddCheckAttribute(CommunicatorConstants.CountryAttributeName, sourceValue.Country);
            element.AddCheckAttribute(CommunicatorConstants.CountryCodeAttributeName, sourceValue.CountryCode);
            element.AddCheckAttribute(CommunicatorConstants.CustomTypeAttributeName, sourceValue.CustomType);
            element.AddCheckAttribute(CommunicatorConstants.ETagAttributeName, sourceValue.ETag);
            element.AddCheckAttribute(CommunicatorConstants.ExtendedAddressAttributeName, sourceValue.ExtendedAddress);
            element.AddCheckAttribute(CommunicatorConstants.FormattedAttributeName, sourceValue.Formatted);
            element.AddCheckAttribute(CommunicatorConstants.LocalityAttributeName, sourceValue.Locality);
            element.AddCheckAttribute(CommunicatorConstants.PoBoxAttributeName, sourceValue.PoBox);
            element.AddCheckAttribute(CommunicatorConstants.PostalCodeAttributeName, sourceValue.PostalCode);
            // Primary and SourceIsStructured are passed as booleans rather than strings, matching
            // the boolean reads in the factory.
            element.AddCheckAttribute(CommunicatorConstants.PrimaryAttributeName, sourceValue.Primary);
            element.AddCheckAttribute(CommunicatorConstants.RegionAttributeName, sourceValue.Region);
            element.AddCheckAttribute(CommunicatorConstants.SourceIsStructuredAttributeName, sourceValue.SourceIsStructured);
            element.AddCheckAttribute(CommunicatorConstants.StreetAddressAttributeName, sourceValue.StreetAddress);
            element.AddCheckAttribute(CommunicatorConstants.TypeAttributeName, sourceValue.Type);

            return element;
        }
    }
}

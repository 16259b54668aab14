/*
 * Writes a UserPhone as an XElement named by CommunicatorConstants.PhoneElementName. Each property
 * becomes an attribute through AddCheckAttribute. The attribute names match the ones
 * UserPhoneFromXElementFactory reads back. A phone whose value and custom type are both empty
 * produces no element at all.
 */
using System;
using System.Xml.Linq;
using Google.Apis.Admin.Directory.directory_v1.Data;
using ZenmeDor;

namespace Elmerio.Product.IdentityBroker
{
    public class UserPhoneToXElementAdapter : IValueAdapter<XElement, UserPhone>
    {
        public XElement Transform(UserPhone sourceValue)
        {
            if (sourceValue == null) throw new ArgumentNullException("sourceValue");

            // Only exact empty strings match. Value "" with CustomType "" returns null, but Value
            // null with CustomType null still yields an element.
            if (sourceValue.Value == String.Empty && sourceValue.CustomType == String.Empty)
                return null;

            var element = new XElement(CommunicatorConstants.PhoneElementName);

            element.AddCheckAttribute(CommunicatorConstants.CustomTypeAttributeName, sourceValue.CustomType);
            element.AddCheckAttribute(CommunicatorConstants.ETagAttributeName, sourceValue.ETag);
            element.AddCheckAttribute(CommunicatorConstants.PrimaryAttributeName, sourceValue.Primary);
            element.AddCheckAttribute(CommunicatorConstants.TypeAttributeName, sourceValue.Type);
            element.AddCheckAttribute(CommunicatorConstants.ValueAttributeName, sourceValue.Value);

            return element;
        }
    }
}

/*
 * Reads a UserPhone from the attributes of an XElement. It takes the custom type, etag, primary
 * flag, type and value, using the attribute names in CommunicatorConstants.
 * UserPhoneToXElementAdapter writes those same names, so the two classes round-trip a phone
 * through XML.
 */
using System;
using System.Xml.Linq;
using Google.Apis.Admin.Directory.directory_v1.Data;
using ZenmeDor;

namespace Elmerio.Product.IdentityBroker
{
    public class UserPhoneFromXElementFactory : IPlugInFactory<UserPhone, XElement>
    {
        public UserPhone CreateComponent(XElement factoryInformation)
        {
            if (factoryInformation == null) throw new ArgumentNullException("factoryInformation");

            // Any property the helpers leave unset stays at its default value.
            var phone = new UserPhone();

            factoryInformation.SetBusinessStringValue(CommunicatorConstants.CustomTypeAttributeName, value => phone.CustomType = value);
            factoryInformation.SetBusinessStringValue(CommunicatorConstants.ETagAttributeName, value => phone.ETag = value);
            // Primary goes through the boolean helper, unlike the other string-valued attributes.
            factoryInformation.SetBusinessBooleanValue(CommunicatorConstants.PrimaryAttributeName, value => phone.Primary = value);
            factoryInformation.SetBusinessStringValue(CommunicatorConstants.TypeAttributeName, value => phone.Type = value);
            factoryInformation.SetBusinessStringValue(CommunicatorConstants.ValueAttributeName, value => phone.Value = value);

            return phone;
        }
    }
}

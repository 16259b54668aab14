/*
 * Reads a UserRelation from the attributes of an XElement. It takes the custom type, etag, type
 * and value, using the attribute names in CommunicatorConstants that UserRelationToXElementAdapter
 * writes. Unlike the phone factory, there is no primary flag to parse.
 */
using System;
using System.Xml.Linq;
using Google.Apis.Admin.Directory.directory_v1.Data;
using ZenmeDor;

namespace Elmerio.Product.IdentityBroker
{
    public class UserRelationFromXElementFactory : IPlugInFactory<UserRelation, XElement>
    {
        public UserRelation CreateComponent(XElement factoryInformation)
        {
            if (factoryInformation == null) throw new ArgumentNullException("factoryInformation");

            // Any property the helpers leave unset stays at its default value.
            var relation = new UserRelation();

            factoryInformation.SetBusinessStringValue(CommunicatorConstants.CustomTypeAttributeName, value => relation.CustomType = value);
            factoryInformation.SetBusinessStringValue(CommunicatorConstants.ETagAttributeName, value => relation.ETag = value);
            factoryInformation.SetBusinessStringValue(CommunicatorConstants.TypeAttributeName, value => relation.Type = value);
            factoryInformation.SetBusinessStringValue(CommunicatorConstants.ValueAttributeName, value => relation.Value = value);

            return relation;
        }
    }
}

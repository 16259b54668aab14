/*
 * Writes a UserRelation as an XElement named by CommunicatorConstants.RelationElementName, with
 * one attribute per property.
 */
using System;
using System.Xml.Linq;
using Google.Apis.Admin.Directory.directory_v1.Data;
using ZenmeDor;

namespace Elmerio.Product.IdentityBroker
{
    public class UserRelationToXElementAdapter : IValueAdapter<XElement, UserRelation>
    {
        public XElement Transform(UserRelation sourceValue)
        {
            if (sourceValue == null) throw new ArgumentNullException("sourceValue");

            // Unlike the phone adapter, there is no empty-value check here, so every non-null
            // relation yields an element.
            var element = new XElement(CommunicatorConstants.RelationElementName);

            element.AddCheckAttribute(CommunicatorConstants.CustomTypeAttributeName, sourceValue.CustomType);
            element.AddCheckAttribute(CommunicatorConstants.ETagAttributeName, sourceValue.ETag);
            element.AddCheckAttribute(CommunicatorConstants.TypeAttributeName, sourceValue.Type);
            element.AddCheckAttribute(CommunicatorConstants.ValueAttributeName, sourceValue.Value);

            return element;
        }
    }
}

/*
 * Writes a contacts Relation as a relation XElement with label, rel and value attributes, matching
 * what ContactRelationFromXElementFactory reads. Unlike the organization, phone and address
 * adapters, it has no switch and never returns null.
 */
using System;
using System.Xml.Linq;

using Google.GData.Contacts;
using Google.GData.Extensions;

using ZenmeDor;

namespace Elmerio.Product.IdentityBroker
{
    public class ContactRelationToXElementAdapter : IValueAdapter<XElement, Relation>
    {
        public XElement Transform(Relation sourceValue)
        {
            // A null relation throws ArgumentNullException.
            if (sourceValue == null) throw new ArgumentNullException("sourceValue");

            XElement result = new XElement(CommunicatorConstants.RelationElementName);

            result.AddCheckAttribute(CommunicatorConstants.LabelAttributeName, sourceValue.Label);
            result.AddCheckAttribute(CommunicatorConstants.RelAttributeName, sourceValue.Rel);
            result.AddCheckAttribute(CommunicatorConstants.ValueAttributeName, sourceValue.Value);

            return result;
        }
    }
}

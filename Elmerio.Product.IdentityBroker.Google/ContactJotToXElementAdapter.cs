/*
 * Converts a contacts Jot into an XElement named by CommunicatorConstants.JotElementName, with the
 * jot's Relation and Value passed to AddCheckAttribute under the rel and value attribute names.
 */
using System;
using System.Xml.Linq;

using Google.GData.Contacts;

using ZenmeDor;

namespace Elmerio.Product.IdentityBroker
{
    public class ContactJotToXElementAdapter : IValueAdapter<XElement, Jot>
    {
        public XElement Transform(Jot sourceValue)
        {
            // A null jot throws here instead of producing an element with no attributes.
            if (sourceValue == null) throw new ArgumentNullException("sourceValue");

            XElement result = new XElement(CommunicatorConstants.JotElementName);

            result.AddCheckAttribute(CommunicatorConstants.RelAttributeName, sourceValue.Relation);
            result.AddCheckAttribute(CommunicatorConstants.ValueAttributeName, sourceValue.Value);

            return result;
        }
    }
}

/*
 * Turns a contacts Website into a website XElement holding label, rel, href and value attributes,
 * the names ContactWebsiteFromXElementFactory reads back. There is no primary filtering, so every
 * non-null website yields an element.
 */
using System;
using System.Xml.Linq;

using Google.GData.Contacts;
using Google.GData.Extensions;

using ZenmeDor;

namespace Elmerio.Product.IdentityBroker
{
    public class ContactWebsiteToXElementAdapter : IValueAdapter<XElement, Website>
    {
        public XElement Transform(Website sourceValue)
        {
            // A null website throws instead of producing an element with no attributes.
            if (sourceValue == null) throw new ArgumentNullException("sourceValue");

            XElement result = new XElement(CommunicatorConstants.WebsiteElementName);

            result.AddCheckAttribute(CommunicatorConstants.LabelAttributeName, sourceValue.Label);
            result.AddCheckAttribute(CommunicatorConstants.RelAttributeName, sourceValue.Rel);
            result.AddCheckAttribute(CommunicatorConstants.HrefAttributeName, sourceValue.Href);
            result.AddCheckAttribute(CommunicatorConstants.ValueAttributeName, sourceValue.Value);

            return result;
        }
    }
}

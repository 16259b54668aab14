/*
 * Turns a Language into a language XElement with code and label attributes. These are the names
 * ContactLanguageFromXElementFactory reads, so an element written here can be turned back into a
 * Language.
 */
using System;
using System.Xml.Linq;

using Google.GData.Contacts;
using Google.GData.Extensions;

using ZenmeDor;

namespace Elmerio.Product.IdentityBroker
{
    public class ContactLanguageToXElementAdapter : IValueAdapter<XElement, Language>
    {
        public XElement Transform(Language sourceValue)
        {
            // A null language throws instead of returning null.
            if (sourceValue == null) throw new ArgumentNullException("sourceValue");

            XElement result = new XElement(CommunicatorConstants.LanguageElementName);

            result.AddCheckAttribute(CommunicatorConstants.CodeAttributeName, sourceValue.Code);
            result.AddCheckAttribute(CommunicatorConstants.LabelAttributeName, sourceValue.Label);

            return result;
        }
    }
}

/*
 * Builds a Language from an XElement by handing SetBusinessStringValue one setter for the code
 * attribute and one for the label attribute; these are the same two names
 * ContactLanguageToXElementAdapter writes.
 */
using System.Xml.Linq;

using Google.GData.Contacts;
using Google.GData.Extensions;

using ZenmeDor;

namespace Elmerio.Product.IdentityBroker
{
    public class ContactLanguageFromXElementFactory : IPlugInFactory<Language, XElement>
    {
        public Language CreateComponent(XElement factoryInformation)
        {
            Language language = new Language();

            factoryInformation.SetBusinessStringValue(CommunicatorConstants.CodeAttributeName, (value) => language.Code = value);
            factoryInformation.SetBusinessStringValue(CommunicatorConstants.LabelAttributeName, (value) => language.Label = value);

            return language;
        }
    }
}

/*
 * Creates a contacts Website from a website XElement, reading the label, rel, href and value
 * attributes through SetBusinessStringValue with one setter each. The four names are those
 * ContactWebsiteToXElementAdapter writes, so an element it produced can be turned back into a
 * Website.
 */
using System.Xml.Linq;

using Google.GData.Contacts;
using Google.GData.Extensions;

using ZenmeDor;

namespace Elmerio.Product.IdentityBroker
{
    public class ContactWebsiteFromXElementFactory : IPlugInFactory<Website, XElement>
    {
        public Website CreateComponent(XElement factoryInformation)
        {
            Website website = new Website();

            factoryInformation.SetBusinessStringValue(CommunicatorConstants.LabelAttributeName, (value) => website.Label = value);
            factoryInformation.SetBusinessStringValue(CommunicatorConstants.RelAttributeName, (value) => website.Rel = value);
            factoryInformation.SetBusinessStringValue(CommunicatorConstants.HrefAttributeName, (value) => website.Href = value);
            factoryInformation.SetBusinessStringValue(CommunicatorConstants.ValueAttributeName, (value) => website.Value = value);

            return website;
        }
    }
}

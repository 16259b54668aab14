/*
 * Builds a contacts Relation from a relation XElement by passing setters for the label, rel and
 * value attributes to SetBusinessStringValue. These are the three attribute names
 * ContactRelationToXElementAdapter writes, and no primary handling applies.
 */
using System.Xml.Linq;

using Google.GData.Contacts;
using Google.GData.Extensions;

using ZenmeDor;

namespace Elmerio.Product.IdentityBroker
{
    public class ContactRelationFromXElementFactory : IPlugInFactory<Relation, XElement>
    {
        public Relation CreateComponent(XElement factoryInformation)
        {
            Relation relation = new Relation();

            factoryInformation.SetBusinessStringValue(CommunicatorConstants.LabelAttributeName, (value) => relation.Label = value);
            factoryInformation.SetBusinessStringValue(CommunicatorConstants.RelAttributeName, (value) => relation.Rel = value);
            factoryInformation.SetBusinessStringValue(CommunicatorConstants.ValueAttributeName, (value) => relation.Value = value);

            return relation;
        }
    }
}

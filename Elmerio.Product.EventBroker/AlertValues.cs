/*
 * XML names shared by alert code for the extended-attributes element and its value attribute.
 */
using System.Xml.Linq;

namespace Elmerio.Product.EventBroker
{
    public static class AlertValues
    {
        public static readonly XName ExtendedAttributesElementName = "Extended";
        public static readonly XName ExtendedAttributeValueAttributeName = "value";
    }
}

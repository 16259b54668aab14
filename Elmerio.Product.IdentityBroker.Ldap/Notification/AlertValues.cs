using System.Xml.Linq;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>Names used in an alert's extended attributes.</summary>
    public static class AlertValues
    {
        /// <summary>The element holding the extended attributes.</summary>
        public static readonly XName ExtendedAttributesElementName = "ExtendedAttributes";

        /// <summary>The attribute holding each value.</summary>
        public static readonly XName ExtendedAttributeValueAttributeName = "value";
    }
}

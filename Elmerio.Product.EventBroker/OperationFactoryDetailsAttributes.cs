/*
 * Shared XML names for the details element and its three attributes, used both when
 * OperationFactoryDetailsAdapter writes details and when OperationFactoryDetailsFactory reads
 * them.
 */
using System.Xml.Linq;

namespace Elmerio.Product.EventBroker
{
    public static class OperationFactoryDetailsAttributes
    {
        public static readonly XName OperationFactoryDetailsElementName = "OperationFactoryDetails";
        public static readonly XName PlugInNameAttribute = "PlugInName";
        public static readonly XName FullNameAttribute = "FullName";
        public static readonly XName DescriptionAttribute = "Description";
    }
}

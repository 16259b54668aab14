/*
 * Writes operation factory details as one OperationFactoryDetails XML element with PlugInName,
 * FullName and Description attributes.
 */
using System.Xml.Linq;
using ZenmeDor;

namespace Elmerio.Product.EventBroker
{
    public class OperationFactoryDetailsAdapter : IValueAdapter<XElement, IOperationFactoryDetails>
    {
        public XElement Transform(IOperationFactoryDetails sourceValue)
        {
            // Null strings are written as empty attributes, so all three attributes are always
            // present, and a null can no longer be told apart from an empty string.
            return new XElement(OperationFactoryDetailsAttributes.OperationFactoryDetailsElementName,
                                new XAttribute(OperationFactoryDetailsAttributes.PlugInNameAttribute, sourceValue.PlugInName ?? string.Empty),
                                new XAttribute(OperationFactoryDetailsAttributes.FullNameAttribute, sourceValue.FullName ?? string.Empty),
                                new XAttribute(OperationFactoryDetailsAttributes.DescriptionAttribute, sourceValue.Description ?? string.Empty));
        }
    }
}

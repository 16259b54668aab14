/*
 * Reads an OperationFactoryDetails element back into a details object, reversing
 * OperationFactoryDetailsAdapter by taking the three attribute values under the same shared names.
 */
using System.Xml.Linq;
using ZenmeDor;

namespace Elmerio.Product.EventBroker
{
    public class OperationFactoryDetailsFactory : IPlugInFactory<IOperationFactoryDetails, XElement>
    {
        public IOperationFactoryDetails CreateComponent(XElement factoryInformation)
        {
            // The element's own name is not checked, so any element carrying these attributes is
            // accepted.
            var plugInName = factoryInformation.AttributeValue(OperationFactoryDetailsAttributes.PlugInNameAttribute);
            var fullName = factoryInformation.AttributeValue(OperationFactoryDetailsAttributes.FullNameAttribute);
            var description = factoryInformation.AttributeValue(OperationFactoryDetailsAttributes.DescriptionAttribute);

            return new OperationFactoryDetails(plugInName, fullName, description);
        }
    }
}

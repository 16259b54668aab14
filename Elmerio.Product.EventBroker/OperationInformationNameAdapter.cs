/*
 * Binds the generic name adapter base to IOperationFactoryInformation and adds no behaviour of its
 * own.
 */
namespace Elmerio.Product.EventBroker
{
    public class OperationInformationNameAdapter : OperationInformationNameAdapterBase<IOperationFactoryInformation>
    {}
}

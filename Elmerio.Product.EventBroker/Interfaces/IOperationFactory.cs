using ZenmeDor;

namespace Elmerio.Product.EventBroker
{
    /// <summary>
    /// Creates the operations of one operation plug-in.
    /// </summary>
    public interface IOperationFactory : IPlugInFactory<IOperation, IOperationFactoryInformation>, IOperationFactoryDetails
    {
    }
}

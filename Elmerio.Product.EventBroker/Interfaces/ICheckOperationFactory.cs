using ZenmeDor;

namespace Elmerio.Product.EventBroker
{
    /// <summary>
    /// Creates the check operations of one check operation plug-in.
    /// </summary>
    public interface ICheckOperationFactory : IPlugInFactory<ICheckOperation, ICheckOperationFactoryInformation>, IOperationFactoryDetails
    {
    }
}

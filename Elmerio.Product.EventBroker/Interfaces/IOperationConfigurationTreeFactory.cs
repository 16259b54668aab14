using ZenmeDor;

namespace Elmerio.Product.EventBroker
{
    /// <summary>
    /// Creates the tree of operations of an operation list from its configuration element.
    /// </summary>
    public interface IOperationConfigurationTreeFactory : IPlugInFactory<ITree<IOperationConfigurationInformation>, IOperationInformation>
    {
    }
}

using ZenmeDor;

namespace Elmerio.Product.EventBroker
{
    /// <summary>
    /// Creates the factory information of an operation or check operation from its configuration element.
    /// </summary>
    /// <typeparam name="TFactoryInformation">The factory information created.</typeparam>
    public interface IOperationInformationFactoryBase<out TFactoryInformation> : IPlugInFactory<TFactoryInformation, IOperationInformation>
        where TFactoryInformation : IOperationFactoryInformationBase
    {
    }
}

/*
 * WCF service contract that exposes Start and Stop as remotely callable operations.
 */
using System.ServiceModel;

namespace Elmerio.Product.EventBroker
{
    [ServiceContract]
    public interface IOperationEngineAdapter
    {
        [OperationContract]
        void Start();

        [OperationContract]
        void Stop();
    }
}

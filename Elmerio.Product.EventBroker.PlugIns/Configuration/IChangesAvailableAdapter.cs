namespace Elmerio.Product.EventBroker
{
    using System;
    using System.ServiceModel;

    /// <summary>
    /// The Identity Broker service endpoint (IdentityBroker/ChangesAvailableAdapter.svc) that tells whether an
    /// adapter has changes waiting.
    /// </summary>
    [ServiceContract]
    public interface IChangesAvailableAdapter
    {
        /// <summary>
        /// Tells whether the adapter has changes waiting.
        /// </summary>
        /// <param name="adapterId">The id of the adapter.</param>
        /// <returns>True if the adapter has changes.</returns>
        [OperationContract]
        bool ChangesAvailable(Guid adapterId);
    }
}

namespace Elmerio.Connectors
{
    using System;
    using Elmerio.Product.IdentityBroker;
    using ZenmeDor.Communicator;

    /// <summary>
    /// An agent that reaches SharePoint's WCF services: each call opens a channel, runs, and closes it.
    /// </summary>
    public interface ISharePointWCFAgent : IAgent
    {
        /// <summary>Runs an action on a channel of the service.</summary>
        void Execute<TService>(WcfCommunicatorFactory<TService> serviceFactory, Action<TService> service, int maxItemsInObjectGraph);

        /// <summary>Runs a function on a channel of the service and returns its result.</summary>
        TResult Return<TService, TResult>(WcfCommunicatorFactory<TService> serviceFactory, Func<TService, TResult> service, int maxItemsInObjectGraph);
    }
}

/*
 * Wraps WCF communicator settings so that callers can open a channel to a service, run one call
 * against it and dispose of the communicator afterwards. Execute and Return each build a
 * communicator from the stored information through the given factory. They raise the serializer's
 * object graph limit on every contract operation, create a channel and invoke the delegate inside
 * a using block. Equals compares agents by endpoint address, configuration name, domain, user name
 * and impersonation level.
 */
using System;
using System.ServiceModel.Description;
using Elmerio.Connectors;
using ZenmeDor;
using ZenmeDor.Communicator;

namespace Elmerio.Product.IdentityBroker
{
    public class SharePointWCFAgent : ISharePointWCFAgent
    {
        public IWcfCommunicatorInformation CommmunicatorInformation { get; private set; }

        public SharePointWCFAgent(IWcfCommunicatorInformation commmunicatorInformation)
        {
            CommmunicatorInformation = commmunicatorInformation;
        }

        public IWcfCommunicator<TService> GetCommunicator<TService>(WcfCommunicatorFactory<TService> serviceFactory)
        {
            return serviceFactory.CreateCommunicator(CommmunicatorInformation);
        }

        public bool Equals(IAgent other)
        {
            var that = other as SharePointWCFAgent;
            // Only another SharePointWCFAgent can be equal; any other IAgent, or null, gives
            // false.
            return that != null
                   && that.CommmunicatorInformation.EndpointAddress == CommmunicatorInformation.EndpointAddress
                   && that.CommmunicatorInformation.EndpointConfigurationName == CommmunicatorInformation.EndpointConfigurationName
                   && that.CommmunicatorInformation.EndpointDomain == CommmunicatorInformation.EndpointDomain
                   && that.CommmunicatorInformation.EndpointUsername == CommmunicatorInformation.EndpointUsername
                   && that.CommmunicatorInformation.EndpointTokenImpersonationLevel == CommmunicatorInformation.EndpointTokenImpersonationLevel;
        }

        public void TestConnection()
        {
         
        }

        public TService CreateChannel<TService>(IWcfCommunicator<TService> communicator, int maxItemsInObjectGraph)
        {
            // This runs before CreateChannel, which builds the channel from the factory's endpoint
            // description. Each operation's DataContractSerializerOperationBehavior receives the
            // same limit.
            communicator.ChannelFactory.Endpoint.Contract.Operations.Visit(behaviour => behaviour.Behaviors.Find<DataContractSerializerOperationBehavior>().MaxItemsInObjectGraph = maxItemsInObjectGraph);

            return communicator.ChannelFactory.CreateChannel();
        }

        public void Execute<TService>(WcfCommunicatorFactory<TService> serviceFactory, Action<TService> service, int maxItemsInObjectGraph)
        {
            // Disposing the communicator ends the channel's usable life, so the service object
            // should not be kept past the delegate call.
            using (var communicator = GetCommunicator(serviceFactory))
            {
                var svc = CreateChannel(communicator, maxItemsInObjectGraph);
                service(svc);
            }
        }

        public TResult Return<TService, TResult>(WcfCommunicatorFactory<TService> serviceFactory, Func<TService, TResult> service, int maxItemsInObjectGraph)
        {
            using (var communicator = GetCommunicator(serviceFactory))
            {
                var svc = CreateChannel(communicator, maxItemsInObjectGraph);
                // Returning from inside the using block still disposes of the communicator once
                // the delegate has produced its result.
                return service(svc);
            }
        }
    }
}

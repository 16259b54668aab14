/*
 * Builds clients for the event broker service. The endpoint address is resolved once, in the
 * static constructor, from the endpointAddress app setting, and a fixed local address is used when
 * that fails. Every call to Create makes a new channel factory and channel and wraps the channel
 * in an EventServiceClient.
 */
using System;
using System.Configuration;
using System.ServiceModel;

namespace Elmerio.EventBroker.Web
{
    /// <summary>
    /// Implements a factory method to create an event service client.
    /// </summary>
    public static class EventServiceClientInstance
    {
        #region Contants

        const string EndpointAddressKeyName = "endpointAddress";

        #endregion


        #region Static Fields

        static readonly EndpointAddress DefaultEndpointAddress;

        static readonly EndpointAddress _EndpointAddress;

        #endregion


        #region Constructors

        static EventServiceClientInstance()
        {
            // Just in case the web.config file is unavailable
            DefaultEndpointAddress = new EndpointAddress("http://localhost:59990/EventBroker/EventBrokerManagementStudio.svc");

            // A missing key (a null value) or a malformed address makes the EndpointAddress
            // constructor throw, and the catch then falls back to the default.
            try
            {
                // Get Service Endpoint Address from configuration file (web.config)
                _EndpointAddress = new EndpointAddress(ConfigurationManager.AppSettings[EndpointAddressKeyName]);
            }
            catch (Exception)
            {
                _EndpointAddress = DefaultEndpointAddress;
            } 
        }

        #endregion


        #region Static Properties

        public static EndpointAddress EndpointAddress
        {
            get { return _EndpointAddress; }
        }

        #endregion


        #region Static Methods

        /// <summary>
        /// Creates a <see cref="Elmerio.Product.EventBroker.IEventServiceClient" />.
        /// </summary>
        /// <returns></returns>
        public static Product.EventBroker.IEventServiceClient Create()
        {
            // The ServerNotifications endpoint configuration supplies binding and contract
            // settings, and the address resolved at startup overrides its address.
            var channelFactory = new ChannelFactory<Product.EventBroker.IEventServiceCollector>("ServerNotifications", _EndpointAddress);
            // Declares the service's typed faults on every operation, so they arrive as FaultException<T>.
            channelFactory.Endpoint.Contract.Behaviors.Add(new Product.EventBroker.ElmerioErrorContractAttribute());
            // The contract behavior is added before this call because the channel factory's
            // description is fixed once it opens, and creating a channel opens it.
            var eventServiceChannel = channelFactory.CreateChannel();

            Product.EventBroker.IEventServiceClient eventServiceClient = new Product.EventBroker.EventServiceClient(eventServiceChannel);

            return eventServiceClient;
        } 

        #endregion
    }
}

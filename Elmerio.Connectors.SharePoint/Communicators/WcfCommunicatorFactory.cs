namespace ZenmeDor.Communicator
{
    using System;
    using System.Net;
    using System.ServiceModel;
    using System.ServiceModel.Description;

    /// <summary>
    /// Makes WCF communicators of one service contract from communicator information.
    /// </summary>
    /// <typeparam name="TService">The service contract.</typeparam>
    public class WcfCommunicatorFactory<TService>
    {
        /// <summary>
        /// A communicator for the endpoint: the named endpoint configuration when one is given,
        /// otherwise a basic HTTP binding (transport security for https); the endpoint user's Windows
        /// credentials when a user is given.
        /// </summary>
        public IWcfCommunicator<TService> CreateCommunicator(IWcfCommunicatorInformation communicatorInformation)
        {
            if (communicatorInformation == null) throw new ArgumentNullException("communicatorInformation");

            var address = new EndpointAddress(communicatorInformation.EndpointAddress);
            ChannelFactory<TService> channelFactory;
            if (!string.IsNullOrEmpty(communicatorInformation.EndpointConfigurationName))
            {
                channelFactory = new ChannelFactory<TService>(communicatorInformation.EndpointConfigurationName, address);
            }
            else
            {
                var binding = string.Equals(communicatorInformation.EndpointAddress.Scheme, Uri.UriSchemeHttps, StringComparison.OrdinalIgnoreCase)
                    ? new BasicHttpBinding(BasicHttpSecurityMode.Transport)
                    : new BasicHttpBinding(BasicHttpSecurityMode.None);
                binding.MaxReceivedMessageSize = int.MaxValue;
                channelFactory = new ChannelFactory<TService>(binding, address);
            }

            if (!string.IsNullOrEmpty(communicatorInformation.EndpointUsername))
            {
                channelFactory.Credentials.Windows.ClientCredential = new NetworkCredential(communicatorInformation.EndpointUsername, communicatorInformation.EndpointPassword, communicatorInformation.EndpointDomain);
            }

            channelFactory.Credentials.Windows.AllowedImpersonationLevel = communicatorInformation.EndpointTokenImpersonationLevel;

            // Each operation carries its serializer behaviour, as the .NET Framework description
            // gives it, so callers can tune it before a channel is made.
            foreach (var operation in channelFactory.Endpoint.Contract.Operations)
            {
                if (operation.Behaviors.Find<DataContractSerializerOperationBehavior>() == null)
                {
                    operation.Behaviors.Add(new DataContractSerializerOperationBehavior(operation));
                }
            }

            return new WcfCommunicator<TService>(channelFactory);
        }
    }
}

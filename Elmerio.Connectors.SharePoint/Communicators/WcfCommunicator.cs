namespace ZenmeDor.Communicator
{
    using System;
    using System.ServiceModel;

    /// <summary>
    /// A WCF client of one service contract.
    /// </summary>
    /// <typeparam name="TService">The service contract.</typeparam>
    public class WcfCommunicator<TService> : IWcfCommunicator<TService>
    {
        /// <summary>Initializes a new instance of the <see cref="WcfCommunicator{TService}"/> class.</summary>
        public WcfCommunicator(ChannelFactory<TService> channelFactory)
        {
            if (channelFactory == null) throw new ArgumentNullException("channelFactory");
            ChannelFactory = channelFactory;
        }

        /// <inheritdoc />
        public ChannelFactory<TService> ChannelFactory { get; private set; }

        /// <summary>Closes the channel factory, aborting it when it has faulted.</summary>
        public void Dispose()
        {
            if (ChannelFactory.State == CommunicationState.Faulted)
            {
                ChannelFactory.Abort();
            }
            else
            {
                try
                {
                    ChannelFactory.Close();
                }
                catch (CommunicationException)
                {
                    ChannelFactory.Abort();
                }
                catch (TimeoutException)
                {
                    ChannelFactory.Abort();
                }
            }
        }
    }
}

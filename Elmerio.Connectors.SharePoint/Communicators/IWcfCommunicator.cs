namespace ZenmeDor.Communicator
{
    using System;
    using System.ServiceModel;

    /// <summary>
    /// A WCF client of one service contract: owns the channel factory and closes it when disposed.
    /// </summary>
    /// <typeparam name="TService">The service contract.</typeparam>
    public interface IWcfCommunicator<TService> : IDisposable
    {
        /// <summary>Gets the channel factory of the endpoint.</summary>
        ChannelFactory<TService> ChannelFactory { get; }
    }
}

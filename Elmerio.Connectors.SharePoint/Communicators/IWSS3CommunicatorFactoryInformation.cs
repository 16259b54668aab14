namespace Elmerio.Communicators
{
    using ZenmeDor.Communicator;

    /// <summary>
    /// Where and as whom a WSS 3.0 communicator connects.
    /// </summary>
    public interface IWSS3CommunicatorFactoryInformation : INetCommunicatorInformation
    {
    }
}

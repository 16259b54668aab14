namespace ZenmeDor.Communicator
{
    /// <summary>
    /// The settings of an HTTP communicator.
    /// </summary>
    public interface IHttpCommunicatorInformation : INetCommunicatorInformation
    {
    }
}

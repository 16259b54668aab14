namespace ZenmeDor.Communicator
{
    /// <summary>
    /// Marks a network communicator.
    /// </summary>
    public interface INetCommunicator
    {
    }
}

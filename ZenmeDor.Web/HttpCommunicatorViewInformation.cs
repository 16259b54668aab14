namespace ZenmeDor.Communicator
{
    /// <summary>Settings of an HTTP communicator, as edited in the studio.</summary>
    public class HttpCommunicatorViewInformation
    {
    }
}

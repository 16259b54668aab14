namespace ZenmeDor.Communicator
{
    /// <summary>Settings of a WCF communicator, as edited in the studio.</summary>
    public class WcfCommunicatorViewInformation
    {
    }
}

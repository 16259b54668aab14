namespace Elmerio.Communicators
{
    /// <summary>
    /// The settings of a MOSS 2007 user profile connector.
    /// </summary>
    public interface IMoss2007UserProfileConnectorInformation
    {
        /// <summary>Gets which communicator the connector uses.</summary>
        Moss2007CommunicatorType CommunicatorType { get; }
    }
}

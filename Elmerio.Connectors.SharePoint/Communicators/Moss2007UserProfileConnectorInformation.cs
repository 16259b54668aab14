namespace Elmerio.Communicators
{
    /// <summary>The settings of a MOSS 2007 user profile connector.</summary>
    public class Moss2007UserProfileConnectorInformation : IMoss2007UserProfileConnectorInformation
    {
        /// <summary>Initializes a new instance of the <see cref="Moss2007UserProfileConnectorInformation"/> class.</summary>
        public Moss2007UserProfileConnectorInformation(Moss2007CommunicatorType communicatorType)
        {
            CommunicatorType = communicatorType;
        }

        /// <inheritdoc />
        public Moss2007CommunicatorType CommunicatorType { get; private set; }
    }
}

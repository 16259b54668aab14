namespace Elmerio.Communicators
{
    /// <summary>
    /// Which MOSS 2007 user profile communicator a connector uses.
    /// </summary>
    public enum Moss2007CommunicatorType
    {
        /// <summary>The user profile web service.</summary>
        Default,

        /// <summary>The bulk transfer communicator.</summary>
        BulkTransfer
    }
}

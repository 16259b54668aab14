/*
 * Creates a WSS 3.0 communicator from already parsed communicator information; there is no other
 * logic.
 */
namespace Elmerio.Communicators
{
    using System;
    using ZenmeDor;

    /// <summary>
    /// Makes WSS 3.0 communicators.
    /// </summary>
    public class WSS3CommunicatorFactory : IPlugInFactory<IWSS3Communicator, IWSS3CommunicatorFactoryInformation>
    {
        /// <inheritdoc />
        public IWSS3Communicator CreateComponent(IWSS3CommunicatorFactoryInformation factoryInformation)
        {
            if (factoryInformation == null) throw new ArgumentNullException("factoryInformation");
            // A new communicator, with its own service proxy, is made on every call.
            return new WSS3WebServiceCommunicator(factoryInformation);
        }
    }
}

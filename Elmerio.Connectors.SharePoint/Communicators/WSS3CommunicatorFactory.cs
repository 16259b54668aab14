namespace Elmerio.Communicators
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Net;
    using System.Security.Cryptography.X509Certificates;
    using System.Xml.Linq;
    using Elmerio.Communicators.UserGroupService;
    using Elmerio.Product.IdentityBroker;
    using ZenmeDor;
    using ZenmeDor.Communicator;

    /// <summary>
    /// Makes WSS 3.0 communicators.
    /// </summary>
    public class WSS3CommunicatorFactory : IPlugInFactory<IWSS3Communicator, IWSS3CommunicatorFactoryInformation>
    {
        /// <inheritdoc />
        public IWSS3Communicator CreateComponent(IWSS3CommunicatorFactoryInformation factoryInformation)
        {
            if (factoryInformation == null) throw new ArgumentNullException("factoryInformation");
            return new WSS3WebServiceCommunicator(factoryInformation);
        }
    }
}

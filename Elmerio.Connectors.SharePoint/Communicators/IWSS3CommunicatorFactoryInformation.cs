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
    /// Where and as whom a WSS 3.0 communicator connects.
    /// </summary>
    public interface IWSS3CommunicatorFactoryInformation : INetCommunicatorInformation
    {
    }
}

namespace ZenmeDor.Communicator
{
    using System;
    using System.Net;
    using System.Security.Cryptography.X509Certificates;
    using System.Xml.Linq;

    /// <summary>
    /// The settings of an HTTP communicator.
    /// </summary>
    public interface IHttpCommunicatorInformation : INetCommunicatorInformation
    {
    }
}

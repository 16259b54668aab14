namespace ZenmeDor.Communicator
{
    using System;
    using System.Net;
    using System.Security.Cryptography.X509Certificates;
    using System.Xml.Linq;

    /// <summary>
    /// Reads HTTP communicator information.
    /// </summary>
    /// <typeparam name="TInformation">The information type made.</typeparam>
    public interface IHttpCommunicatorInformationFactory<out TInformation> : IPlugInFactory<TInformation, XElement>
        where TInformation : IHttpCommunicatorInformation
    {
    }
}

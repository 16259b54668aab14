using System.Xml.Linq;

namespace ZenmeDor.Communicator
{
    /// <summary>
    /// Creates network communicator information from its configuration.
    /// </summary>
    /// <typeparam name="TNetCommunicatorInformation">The type of the information.</typeparam>
    public interface INetCommunicatorInformationFactory<out TNetCommunicatorInformation> : IPlugInFactory<TNetCommunicatorInformation, XElement>
        where TNetCommunicatorInformation : INetCommunicatorInformation
    {
    }
}

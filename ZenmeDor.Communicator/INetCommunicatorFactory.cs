using System.Xml.Linq;

namespace ZenmeDor.Communicator
{
    /// <summary>
    /// Creates network communicators from their configuration.
    /// </summary>
    /// <typeparam name="TNetCommunicator">The type of the communicator.</typeparam>
    public interface INetCommunicatorFactory<out TNetCommunicator> : IPlugInFactory<TNetCommunicator, XElement>
        where TNetCommunicator : INetCommunicator
    {
    }
}

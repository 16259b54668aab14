namespace ZenmeDor.Communicator
{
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

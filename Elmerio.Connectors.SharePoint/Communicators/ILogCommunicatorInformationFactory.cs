namespace ZenmeDor.Communicator
{
    using System.Xml.Linq;

    /// <summary>
    /// Reads communicator logging settings.
    /// </summary>
    /// <typeparam name="TInformation">The information type made.</typeparam>
    public interface ILogCommunicatorInformationFactory<out TInformation> : IPlugInFactory<TInformation, XElement>
        where TInformation : ILogCommunicatorInformation
    {
    }
}

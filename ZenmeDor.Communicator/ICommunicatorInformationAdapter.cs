using System.Xml.Linq;

namespace ZenmeDor.Communicator
{
    /// <summary>
    /// Adapts communicator information into its configuration element.
    /// </summary>
    /// <typeparam name="TCommunicatorInformation">The type of the information.</typeparam>
    public interface ICommunicatorInformationAdapter<in TCommunicatorInformation> : IValueAdapter<XElement, TCommunicatorInformation>
    {
    }
}

namespace ZenmeDor.Communicator
{
    using System.Xml.Linq;

    /// <summary>
    /// Writes HTTP communicator information as an element.
    /// </summary>
    public class HttpCommunicatorInformationAdapter : NetCommunicatorInformationAdapterBase<IHttpCommunicatorInformation>
    {
        /// <summary>Initializes a new instance of the <see cref="HttpCommunicatorInformationAdapter"/> class.</summary>
        public HttpCommunicatorInformationAdapter(XName rootElementName)
            : base(rootElementName)
        {
        }
    }
}

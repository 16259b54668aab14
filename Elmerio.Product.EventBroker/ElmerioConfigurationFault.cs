using System.Runtime.Serialization;

namespace Elmerio.Product.EventBroker
{
    /// <summary>
    /// Fault detail sent to clients for a ElmerioConfigurationException; carries only the exception
    /// message.
    /// </summary>
    [DataContract]
    public class ElmerioConfigurationFault
    {
        public ElmerioConfigurationFault(string message)
        {
            this.Message = message;
        }

        [DataMember]
        public string Message { get; protected set; }
    }
}

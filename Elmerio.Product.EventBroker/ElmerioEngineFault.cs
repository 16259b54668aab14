using System.Runtime.Serialization;

namespace Elmerio.Product.EventBroker
{
    /// <summary>
    /// Fault detail sent to clients for a ElmerioEngineException; carries only the exception
    /// message.
    /// </summary>
    [DataContract]
    public class ElmerioEngineFault
    {
        public ElmerioEngineFault(string message)
        {
            this.Message = message;
        }

        [DataMember]
        public string Message { get; protected set; }
    }
}

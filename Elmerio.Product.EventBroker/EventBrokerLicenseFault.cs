/*
 * Typed fault detail that ElmerioErrorHandler sends for an EventBrokerLicenseException, holding
 * only its message text.
 */
using System.Runtime.Serialization;

namespace Elmerio.Product.EventBroker
{
    [DataContract]
    public class EventBrokerLicenseFault
    {
        public EventBrokerLicenseFault(string message)
        {
            this.Message = message;
        }

        [DataMember]
        public string Message { get; protected set; }
    }
}

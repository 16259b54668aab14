using System;
using System.Runtime.Serialization;
using ZenmeDor;

namespace Elmerio.Product.EventBroker
{
    /// <summary>
    /// Mapped by ElmerioErrorHandler to a ElmerioCommunicationFault; only this exact type is
    /// mapped, so subclasses reach clients untranslated.
    /// </summary>
    [Serializable]
    public class ElmerioCommunicationException : ElmerioException
    {
        public ElmerioCommunicationException() {}
        public ElmerioCommunicationException(string message) : base(message) {}
        public ElmerioCommunicationException(string message, System.Exception innerException) : base(message, innerException) { }
        public ElmerioCommunicationException(SerializationInfo serializationInfo, StreamingContext context) : 
            base(serializationInfo, context) {}
    }
}

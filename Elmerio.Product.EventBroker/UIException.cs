using System;
using System.Runtime.Serialization;
using ZenmeDor;

namespace Elmerio.Product.EventBroker
{
    /// <summary>
    /// Mapped by ElmerioErrorHandler to a UIFault; only this exact type is mapped, so subclasses
    /// stay untranslated.
    /// </summary>
    [Serializable]
    public class UIException : ElmerioException
    {
        public UIException() {}
        public UIException(string message) : base(message) {}
        public UIException(string message, System.Exception innerException) : base(message, innerException) { }
        public UIException(SerializationInfo serializationInfo, StreamingContext context) : 
            base(serializationInfo, context) {}
    }
}

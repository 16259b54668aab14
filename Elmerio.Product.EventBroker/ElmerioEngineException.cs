using System;
using System.Runtime.Serialization;
using ZenmeDor;

namespace Elmerio.Product.EventBroker
{
    /// <summary>
    /// Mapped by ElmerioErrorHandler to a ElmerioEngineFault; only this exact type is mapped, so
    /// subclasses reach clients untranslated.
    /// </summary>
    [Serializable]
    public class ElmerioEngineException : ElmerioException
    {
        public ElmerioEngineException() {}
        public ElmerioEngineException(string message) : base(message) {}
        public ElmerioEngineException(string message, System.Exception innerException) : base(message, innerException) { }
        public ElmerioEngineException(SerializationInfo serializationInfo, StreamingContext context) : 
            base(serializationInfo, context) {}
    }
}

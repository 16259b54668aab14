using System;
using ZenmeDor;

namespace Elmerio.Product.EventBroker
{
    /// <summary>
    /// Mapped by ElmerioErrorHandler to a ElmerioStartupFault; only this exact type is mapped, so
    /// subclasses stay untranslated.
    /// </summary>
    [Serializable]
    public class ElmerioStartupException : ElmerioException
    {
        public ElmerioStartupException() { }
        public ElmerioStartupException(string message) : base(message) { }
        public ElmerioStartupException(string message, Exception innerException) : base(message, innerException) { }
        protected ElmerioStartupException(System.Runtime.Serialization.SerializationInfo serializationInfo, 
                System.Runtime.Serialization.StreamingContext context) : base(serializationInfo, context) { }
    }
}

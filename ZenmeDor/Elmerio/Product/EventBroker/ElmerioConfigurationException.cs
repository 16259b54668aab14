using System;
using System.Runtime.Serialization;
using ZenmeDor;

namespace Elmerio.Product.EventBroker
{
    /// <summary>
    /// Mapped by ElmerioErrorHandler to a ElmerioConfigurationFault; only this exact type is
    /// mapped, so subclasses reach clients untranslated.
    /// </summary>
    [Serializable]
    public class ElmerioConfigurationException : ElmerioException
    {
        public ElmerioConfigurationException() : base() { }
        public ElmerioConfigurationException(string message) : base(message) { }
        public ElmerioConfigurationException(string message, System.Exception innerException) : base(message, innerException) { }
        public ElmerioConfigurationException(SerializationInfo information, StreamingContext context) : 
            base(information, context) {}
    }
}

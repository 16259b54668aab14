using System;
using System.Runtime.Serialization;
using ZenmeDor;

namespace Elmerio.Product.EventBroker
{
    /// <summary>
    /// Mapped by ElmerioErrorHandler to a ElmerioLicenseViolationFault; the serialization
    /// constructor is protected, unlike most sibling exceptions.
    /// </summary>
    [Serializable]
    public class ElmerioLicenseViolationException : ElmerioException
    {
        public ElmerioLicenseViolationException() {}
        public ElmerioLicenseViolationException(string message) : base(message) {}
        public ElmerioLicenseViolationException(string message, System.Exception innerException) : base(message, innerException) { }
        protected ElmerioLicenseViolationException(SerializationInfo serializationInfo, StreamingContext context) : 
            base(serializationInfo, context) {}
    }
}

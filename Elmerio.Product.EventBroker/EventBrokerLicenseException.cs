using System;
using System.Linq;
using System.Runtime.Serialization;
using ZenmeDor;

namespace Elmerio.Product.EventBroker
{
    /// <summary>
    /// Represents a license exception.
    /// </summary>
    [Serializable]
    public class EventBrokerLicenseException : ElmerioException
    {
        /// <summary>
        /// Initializes a new instance of the EventBrokerLicenseException class 
        /// with default properties.
        /// </summary>
        public EventBrokerLicenseException()
        {
        }

        /// <summary>
        /// Initializes a new instance of the EventBrokerLicenseException class 
        /// with a specified error message.
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        public EventBrokerLicenseException(string message) : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the EventBrokerLicenseException class with a specified error message and a reference to the inner exception that is the cause of this exception.
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        /// <param name="innerException">The exception that is the cause of the current exception. If the innerException parameter is not null, the current exception is raised in a catch block that handles the inner exception.</param>
        public EventBrokerLicenseException(string message, Exception innerException) : base(message, innerException)
        {
        }

        /// <summary>
        ///     Initializes a new instance of the EventBrokerLicenseException class with serialized data.
        /// </summary>
        /// <param name="serializationInfo">Encapsulates all the information required to serialize/deserialise this exception.</param>
        /// <param name="context">Represents the channel to/from which streaming occurs.</param>
        public EventBrokerLicenseException(SerializationInfo serializationInfo, StreamingContext context) : 
            base(serializationInfo, context)
        {
        }
    }
}

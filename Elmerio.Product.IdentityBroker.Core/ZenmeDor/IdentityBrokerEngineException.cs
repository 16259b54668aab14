using System;
using System.Runtime.Serialization;

namespace ZenmeDor
{
    /// <summary>
    /// General exception thrown by the Identity Broker Engine.
    /// </summary>
    [Serializable]
    public class IdentityBrokerEngineException : ElmerioException
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="IdentityBrokerEngineException" /> class.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="innerException">The inner exception.</param>
        public IdentityBrokerEngineException(string message, Exception innerException) : base(message, innerException)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="IdentityBrokerEngineException" /> class.
        /// </summary>
        /// <param name="message">The message.</param>
        public IdentityBrokerEngineException(string message) : base(message)
        {
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="IdentityBrokerEngineException" /> class.
        /// </summary>
        /// <param name="info">The serialization info.</param>
        /// <param name="context">The context.</param>
        protected IdentityBrokerEngineException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}

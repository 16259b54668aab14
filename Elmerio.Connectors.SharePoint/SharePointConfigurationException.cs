namespace Elmerio.Product.IdentityBroker
{
    using System;
    using System.Runtime.Serialization;

    using ZenmeDor;

    /// <summary>
    /// The sharepoint configuration exception.
    /// </summary>
    [Serializable]
    public class SharePointConfigurationException : ElmerioException
    {
        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="SharePointConfigurationException"/> class.
        /// </summary>
        public SharePointConfigurationException()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SharePointConfigurationException"/> class.
        /// </summary>
        /// <param name="message">
        /// The message.
        /// </param>
        public SharePointConfigurationException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SharePointConfigurationException"/> class.
        /// </summary>
        /// <param name="message">
        /// The message.
        /// </param>
        /// <param name="innerException">
        /// The inner exception.
        /// </param>
        public SharePointConfigurationException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SharePointConfigurationException"/> class with serialized data.
        /// </summary>
        /// <param name="information">
        /// The <see cref="SerializationInfo"/> that holds the serialized object data.
        /// </param>
        /// <param name="context">
        /// The <see cref="StreamingContext"/> that contains contextual information about the source or destination.
        /// </param>
        public SharePointConfigurationException(SerializationInfo information, StreamingContext context)
            : base(information, context)
        {
        }

        #endregion
    }
}

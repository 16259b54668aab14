namespace ZenmeDor.Web
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// A request the studio cannot serve, with a message for the user (shown by the error views).
    /// </summary>
    [Serializable]
    public class ElmerioUIException : ElmerioException
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ElmerioUIException"/> class.
        /// </summary>
        public ElmerioUIException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ElmerioUIException"/> class.
        /// </summary>
        public ElmerioUIException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ElmerioUIException"/> class (deserialization).
        /// </summary>
        protected ElmerioUIException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}

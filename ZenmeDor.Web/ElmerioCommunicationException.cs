namespace ZenmeDor.Web
{
    using System;

    /// <summary>
    /// A request to the service could not be made as asked (a missing or wrong identifier, or a
    /// failed call).
    /// </summary>
    [Serializable]
    public class ElmerioCommunicationException : ElmerioException
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ElmerioCommunicationException"/> class.
        /// </summary>
        public ElmerioCommunicationException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ElmerioCommunicationException"/> class.
        /// </summary>
        public ElmerioCommunicationException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}

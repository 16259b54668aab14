namespace ZenmeDor.Web
{
    using System;

    /// <summary>
    /// The application's configuration (web.config) does not allow it to start.
    /// </summary>
    [Serializable]
    public class ElmerioConfigurationException : ElmerioException
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ElmerioConfigurationException"/> class.
        /// </summary>
        public ElmerioConfigurationException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ElmerioConfigurationException"/> class.
        /// </summary>
        public ElmerioConfigurationException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}

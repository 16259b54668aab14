namespace ZenmeDor
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// This exception expresses the case where the extensibility plug-in configuration
    /// was incorrect due to some missing attribute or element in the configuration file.
    /// </summary>
    [Serializable]
    public class ExtensibilityPlugInConfigurationException : ExtensibilityPlugInException
    {
        #region Constructors and Destructors

        /// <summary>
        /// This constructor initializes a new instance.
        /// </summary>
        /// <param name="message">This specifies the message to display.</param>
        public ExtensibilityPlugInConfigurationException(string message) : base(message)
        {
        }

        /// <summary>
        /// This constructor initializes the new instance.
        /// </summary>
        /// <param name="info">The <see cref="T:System.Runtime.Serialization.SerializationInfo"/> that holds the serialized object data about the exception being thrown. </param>
        /// <param name="context">The <see cref="T:System.Runtime.Serialization.StreamingContext"/> that contains contextual information about the source or destination. </param>
        protected
        ExtensibilityPlugInConfigurationException(SerializationInfo info, StreamingContext context) : base(
            info, context)
        {
        }

        #endregion
    }
}

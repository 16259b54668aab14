namespace ZenmeDor
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// This exception acts as the base for the exceptions raised by the extensibility plug-in facility.
    /// </summary>
    [Serializable]
    public class ExtensibilityPlugInException : ElmerioException
    {
        #region Constructors and Destructors

        /// <summary>
        /// This initializes the new instance.
        /// </summary>
        /// <param name="information">The <see cref="T:System.Runtime.Serialization.SerializationInfo"/> that holds the serialized object data about the exception being thrown. </param>
        /// <param name="context">The <see cref="T:System.Runtime.Serialization.StreamingContext"/> that contains contextual information about the source or destination. </param>
        protected ExtensibilityPlugInException(SerializationInfo information, StreamingContext context) : base(information, context)
        {
        }

        /// <summary>
        /// This constructor initializes the new instance.
        /// </summary>
        protected ExtensibilityPlugInException()
        {
        }

        /// <summary>
        /// This constructor initializes the new instance.
        /// </summary>
        /// <param name="message">
        /// This specifies the message to use.
        /// </param>
        protected ExtensibilityPlugInException(string message) : base(message)
        {
        }

        #endregion
    }
}

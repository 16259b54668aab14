using System;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace ZenmeDor
{
    /// <summary>
    /// Thrown when general failure occurs when handling a <see cref="IGroupedNameValueCollection"/>.
    /// </summary>
    [Serializable]
    public class GroupedNameValueCollectionMissingFieldException : GroupedNameValueCollectionException
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="GroupedNameValueCollectionMissingFieldException"/> class.
        /// </summary>
        public GroupedNameValueCollectionMissingFieldException()
            : this((string)null, null)
        {
            // Do nothing.
        }


        /// <summary>
        /// Initializes a new instance of the <see cref="GroupedNameValueCollectionMissingFieldException"/> class with a specified error message.
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        public GroupedNameValueCollectionMissingFieldException(string message)
            : this(message, null)
        {
            // Do nothing.
        }


        /// <summary>
        /// Initializes a new instance of the <see cref="GroupedNameValueCollectionMissingFieldException"/> class with a specified error message and a reference to the inner exception that is the cause of this exception.
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        /// <param name="innerException">The inner exception.</param>
        public GroupedNameValueCollectionMissingFieldException(string message, Exception innerException)
            : base(message, innerException)
        {
            // Do nothing.
        }


        /// <summary>
        /// Initializes a new instance of the <see cref="GroupedNameValueCollectionMissingFieldException"/> class with serialized data.
        /// </summary>
        /// <param name="information">The <see cref="SerializationInfo"/> that holds the serialized object data about the exception being thrown.</param>
        /// <param name="context">The <see cref="StreamingContext"/> that contains contextual information about the source or destination.</param>
        protected GroupedNameValueCollectionMissingFieldException(SerializationInfo information, StreamingContext context)
            : base(information, context)
        {
            // Do nothing.
        }

        #endregion Constructors
    }
}

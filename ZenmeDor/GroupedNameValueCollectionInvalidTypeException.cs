using System;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace ZenmeDor
{
    /// <summary>
    /// Thrown when general failure occurs when handling a <see cref="IGroupedNameValueCollection"/>.
    /// </summary>
    [Serializable]
    public class GroupedNameValueCollectionInvalidTypeException : GroupedNameValueCollectionException
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="GroupedNameValueCollectionInvalidTypeException"/> class.
        /// </summary>
        public GroupedNameValueCollectionInvalidTypeException()
            : this((string)null, null)
        {
            // Do nothing.
        }


        /// <summary>
        /// Initializes a new instance of the <see cref="GroupedNameValueCollectionInvalidTypeException"/> class with a specified error message.
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        public GroupedNameValueCollectionInvalidTypeException(string message)
            : this(message, null)
        {
            // Do nothing.
        }


        /// <summary>
        /// Initializes a new instance of the <see cref="GroupedNameValueCollectionInvalidTypeException"/> class with a specified error message and a reference to the inner exception that is the cause of this exception.
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        /// <param name="innerException">The inner exception.</param>
        public GroupedNameValueCollectionInvalidTypeException(string message, Exception innerException)
            : base(message, innerException)
        {
            // Do nothing.
        }


        /// <summary>
        /// Initializes a new instance of the <see cref="GroupedNameValueCollectionInvalidTypeException"/> class with serialized data.
        /// </summary>
        /// <param name="information">The <see cref="SerializationInfo"/> that holds the serialized object data about the exception being thrown.</param>
        /// <param name="context">The <see cref="StreamingContext"/> that contains contextual information about the source or destination.</param>
        protected GroupedNameValueCollectionInvalidTypeException(SerializationInfo information, StreamingContext context)
            : base(information, context)
        {
            // Do nothing.
        }

        #endregion Constructors
    }
}

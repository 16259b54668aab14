/*
 * Serializable exception that carries a message and the inner exception that caused it, built on
 * ElmerioException.
 */
using System;
using System.Runtime.Serialization;

namespace ZenmeDor
{
    [Serializable]
    public class WinEventLogWriterException : ElmerioException
    {
        public WinEventLogWriterException(string message, Exception innerException) : base(message, innerException) { }
        /// <summary>
        /// Restores an instance from serialized data during runtime deserialization.
        /// </summary>
        protected WinEventLogWriterException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }
}

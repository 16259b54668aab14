using System;
using System.Runtime.Serialization;

namespace ZenmeDor
{
    /// <inheritdoc />
    /// <summary>
    /// </summary>
    [Serializable]
    public class ElmerioEnginePlugInException : ElmerioException
    {
        #region Public Constructors
        /// <inheritdoc />
        /// <param name="message">message string</param>
        /// <param name="innerException">inner exception to be wrapped by custom exception</param>
        public ElmerioEnginePlugInException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
        #endregion Public Constructors

        #region Protected Constructors
        /// <inheritdoc />
        /// <summary>
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        protected ElmerioEnginePlugInException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
        #endregion Protected Constructors
    }
}

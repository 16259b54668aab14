using System;
using System.Runtime.Serialization;

namespace ZenmeDor
{
    /// <inheritdoc />
    /// <summary>
    /// </summary>
    [Serializable]
    public class ElmerioServerStopException : ElmerioServerException
    {
        #region Private Constants
        /// <summary>
        /// </summary>
        private const string _CycleName = "stop";
        #endregion Private Constants

        #region Public Constructors
        /// <inheritdoc />
        /// <summary>
        /// </summary>
        public ElmerioServerStopException(IElmerioEnginePlugInKey plugInKey, Exception error)
            : base(plugInKey, error)
        {
        }
        /// <inheritdoc />
        /// <summary>
        /// </summary>
        protected ElmerioServerStopException(SerializationInfo information, StreamingContext context)
            : base(information, context)
        {
        }
        #endregion Public Constructors

        #region Protected Properties
        /// <inheritdoc />
        /// <summary>
        /// </summary>
        protected override string ServerCycleName => _CycleName;
        #endregion Protected Properties
    }
}

using System;
using System.Runtime.Serialization;

namespace ZenmeDor
{
    /// <inheritdoc />
    /// <summary>
    /// </summary>
    [Serializable]
    public class ElmerioServerInitializeException : ElmerioServerException
    {
        #region Private Constants
        /// <summary>
        /// </summary>
        private const string CycleName = "initialize";
        #endregion Private Constants

        #region Public Constructors
        /// <inheritdoc />
        /// <summary>
        /// </summary>
        public ElmerioServerInitializeException(IElmerioEnginePlugInKey plugInKey, Exception error)
            : base(plugInKey, error)
        {
        }
        /// <inheritdoc />
        /// <summary>
        /// </summary>
        public ElmerioServerInitializeException(IElmerioEnginePlugInKey plugInKey)
            : base(plugInKey)
        {
        }
        /// <inheritdoc />
        /// <summary>
        /// </summary>
        protected ElmerioServerInitializeException(SerializationInfo information, StreamingContext context)
            : base(information, context)
        {
        }
        #endregion Public Constructors

        #region Protected Properties
        /// <inheritdoc />
        /// <summary>
        /// </summary>
        protected override string ServerCycleName => CycleName;
        #endregion Protected Properties
    }
}

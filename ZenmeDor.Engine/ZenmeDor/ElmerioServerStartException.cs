using System;
using System.Runtime.Serialization;

namespace ZenmeDor
{
    /// <inheritdoc />
    /// <summary>
    ///     An exception that can occur when trying to start a PlugIn on the Elmerio server.
    /// </summary>
    [Serializable]
    public class ElmerioServerStartException : ElmerioServerException
    {
        #region Private Constants
        /// <summary>
        /// </summary>
        private const string _CycleName = "start";
        #endregion Private Constants

        /// <inheritdoc />
        /// <summary>
        ///     Initializes a new instance of the
        ///     <see cref="T:ZenmeDor.ElmerioServerStartException" />
        ///     class.
        /// </summary>
        /// <param name="plugIn">the plugin being associated with the exception</param>
        /// <param name="e">the exception being wrapped</param>
        public ElmerioServerStartException(IElmerioEnginePlugInKey plugIn, Exception e)
            : base(plugIn, e)
        {
        }
        /// <inheritdoc />
        /// <summary>
        ///     Initializes a new instance of the
        ///     <see cref="T:ZenmeDor.ElmerioServerStartException" />
        ///     class.
        /// </summary>
        /// <param name="information">The information.</param>
        /// <param name="context">The context.</param>
        protected ElmerioServerStartException(SerializationInfo information, StreamingContext context)
            : base(information, context)
        {
        }

        #region Protected Properties
        /// <inheritdoc />
        /// <summary>
        /// </summary>
        protected override string ServerCycleName => _CycleName;
        #endregion Protected Properties
    }
}

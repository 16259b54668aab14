#region Using Directives

using System;
using System.Runtime.Serialization;
using ZenmeDor;

#endregion

namespace ZenmeDor
{
    /// <summary>
    ///     Represents an error in the timing configuration.
    /// </summary>
    [Serializable]
    public class TimingConfigurationException: ElmerioException
    {
        #region Constructors

        /// <summary>
        ///     Construct the exception with a simple message.
        /// </summary>
        /// <param name="message">
        ///     The message to store with the exception.
        /// </param>
        public TimingConfigurationException(string message)
            : base(message) {}

        /// <summary>
        ///     Construct the exception with serialization information.
        /// </summary>
        /// <param name="information">
        ///     The object serialization information.
        /// </param>
        /// <param name="context">
        ///     The objects context.
        /// </param>
        protected TimingConfigurationException(SerializationInfo information, StreamingContext context)
            : base(information, context) {}

        #endregion
    }
}

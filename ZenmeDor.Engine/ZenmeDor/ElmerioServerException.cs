using System;
using System.Runtime.Serialization;

namespace ZenmeDor
{
    /// <inheritdoc />
    /// <summary>
    /// </summary>
    [Serializable]
    public abstract class ElmerioServerException : ElmerioException, ILogEntry
    {
        #region Private Constants
        /// <summary>
        /// </summary>
        private const string MessageTemplate = @"The following error occurred: {0}{1}";
        /// <summary>
        /// </summary>
        private const string NoErrorReportedMessage = @"(no error reported)";
        /// <summary>
        /// </summary>
        private const string SourceTemplate = "The following error in {0} occurred during {1} of the server: {2}";
        #endregion Private Constants

        #region Private Fields
        /// <summary>
        /// </summary>
        private readonly IElmerioEnginePlugInKey _plugInKey;
        /// <summary>
        /// </summary>
        private readonly DateTime _timestamp;
        #endregion Private Fields

        #region Public Properties
        /// <inheritdoc />
        /// <summary>
        /// </summary>
        public DateTime Timestamp => _timestamp;

        /// <inheritdoc />
        /// <summary>
        /// </summary>
        public string LogEntrySource
        {
            get
            {
                string source;
                // InnerException is null when the key-only constructor was used, so the
                // placeholder text fills the message slot. For example, key "Elmerio Engine" failing
                // in start with inner message "x" gives "The following error in Elmerio Engine
                // occurred during start of the server: x".
                if (null == InnerException)
                {
                    source = string.Format(SourceTemplate, LogEntryModule, ServerCycleName, NoErrorReportedMessage);
                }
                else
                {
                    source = string.Format(SourceTemplate, LogEntryModule, ServerCycleName, InnerException.Message);
                }

                return source;
            }
        }

        /// <inheritdoc />
        /// <summary>
        /// </summary>
        public string LogEntryModule => _plugInKey.Name;

        /// <inheritdoc />
        /// <summary>
        /// </summary>
        public SeverityType LogEntrySeverity => SeverityType.Error;

        /// <inheritdoc />
        /// <summary>
        /// </summary>
        public string LogEntryMessage => string.Format(MessageTemplate, Environment.NewLine, InnerException);

        /// <inheritdoc />
        /// <summary>
        /// </summary>
        public LoggingLevel LogEntryLevel => LoggingLevel.Fatal;
        #endregion Public Properties

        #region Protected Properties
        /// <summary>
        /// </summary>
        protected abstract string ServerCycleName { get; }
        #endregion Protected Properties

        #region Protected Constructors
        /// <inheritdoc />
        /// <summary>
        /// </summary>
        /// <param name="plugInKey"></param>
        /// <param name="innerException"></param>
        /// <exception cref="T:System.ArgumentNullException"></exception>
        protected ElmerioServerException(IElmerioEnginePlugInKey plugInKey, Exception innerException)
            : base(innerException.Message, innerException)
        {
            // The inner exception must not be null, because its Message is read in the base call
            // before this check runs.
            if (null == plugInKey)
            {
                throw new ArgumentNullException(nameof(plugInKey));
            }

            // Records the UTC time when the failure was wrapped, i.e. when the phase failed.
            _timestamp = DateTime.UtcNow;
            _plugInKey = plugInKey;
        }
        /// <summary>
        /// </summary>
        /// <param name="plugInKey"></param>
        /// <exception cref="T:System.ArgumentNullException"></exception>
        protected ElmerioServerException(IElmerioEnginePlugInKey plugInKey)
        {
            // This is for a phase failing without an underlying exception. LogEntrySource then
            // shows "(no error reported)", and LogEntryMessage carries no inner text.
            if (null == plugInKey)
            {
                throw new ArgumentNullException(nameof(plugInKey));
            }

            _timestamp = DateTime.UtcNow;
            _plugInKey = plugInKey;
        }
        /// <summary>
        /// </summary>
        /// <param name="information"></param>
        /// <param name="context"></param>
        protected ElmerioServerException(SerializationInfo information, StreamingContext context)
            : base(information, context)
        {
        }
        #endregion Protected Constructors
    }
}

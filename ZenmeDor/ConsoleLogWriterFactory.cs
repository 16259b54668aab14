using System.Xml.Linq;

namespace ZenmeDor
{
    /// <summary>
    /// Implements a LogWriter factory for the Console <see cref="ILogWriter"/>.
    /// </summary>
    public class ConsoleLogWriterFactory : LogWriterFactoryBase
    {
        #region Public Constants

        /// <summary>
        /// Refers to the type of log writer that this factory will create.
        /// </summary>
        public const string ConsoleLogWriterFactoryName = "Console";

        #endregion

        #region Implicit Interface Implementations

        #region IPlugInFactory Implementations

        /// <summary>
        /// Used to create a concrete instance of <see cref="ILogWriter"/> whether it be existing
        /// or new.
        /// </summary>
        /// <param name="configuration">
        /// <see cref="XElement"/> structure containing the parameters required to set up an instance
        /// of the <see cref="ILogWriter"/>.
        /// </param>
        /// <returns>
        /// Instance of <see cref="ILogWriter"/> of the type specifed in the providing
        /// <see cref="XElement"/> parameter.
        /// </returns>
        public override ILogWriter CreateComponent(XElement configuration)
        {
            // The configuration element is ignored; every call returns a new writer.
            ILogWriter logWriter = new ConsoleLogWriter();

            return logWriter;
        }

        #endregion

        #endregion
    }
}

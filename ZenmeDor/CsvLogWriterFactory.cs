using System;
using System.IO;
using System.Xml.Linq;

namespace ZenmeDor
{
    /// <summary>
    /// Implements a LogWriter factory for the <see cref="CsvLogWriter"/>.
    /// </summary>
    public class CsvLogWriterFactory : LogWriterFactoryBase
    {
        #region Public Constants

        /// <summary>
        /// Refers to the type of log writer that this factory will create.
        /// </summary>
        public const string CsvLogWriterFactoryName = "CSV";

        /// <summary>
        /// Refers to the directory attribute name.
        /// </summary>
        public static readonly XName DirectoryAttributeName = "directory";

        /// <summary>
        /// Refers to the file name attribute prefix name.
        /// </summary>
        public static readonly XName FilePrefixAttributeName = "prefix";

        /// <summary>
        /// How long to keep logs before removing them.
        /// </summary>
        public static readonly XName LogDaysKeepAttributeName = "days";

        #endregion

        #region Private Constants

        private const string ArgumentExceptionMessage = "Must specify file prefix";
        /// <summary>
        /// Zero means old files are never removed.
        /// </summary>
        private const int DefaultLogDaysKeep = 0;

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
            // With no directory attribute, files go to the working directory at the time the
            // writer is built.
            DirectoryInfo fileDirectory = configuration.AttributeDirectoryInfoValue(DirectoryAttributeName, new DirectoryInfo(Environment.CurrentDirectory));
            string filePrefix = configuration.AttributeValue(FilePrefixAttributeName);
            if (string.IsNullOrEmpty(filePrefix))
            {
                throw new ArgumentException(ArgumentExceptionMessage);
            }
            int logDaysKeep = configuration.AttributeIntegerValue(LogDaysKeepAttributeName, DefaultLogDaysKeep);

            // A plain CsvLogWriter is built, not the reader variant.
            ILogWriter logWriter = new CsvLogWriter(fileDirectory, filePrefix, logDaysKeep);

            return logWriter;
        }

        #endregion

        #endregion
    }
}

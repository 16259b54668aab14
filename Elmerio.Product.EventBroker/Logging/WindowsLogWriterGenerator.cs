using System.Xml.Linq;
using ZenmeDor;

namespace Elmerio.Product.EventBroker
{
    /// <summary>
    /// Creates the log writer named by a LogWriter element: the writers of <see cref="LogWriterGenerator"/> and a
    /// writer to the Windows Application event log, named <see cref="ApplicationWinEventLogWriterFactoryName"/>.
    /// </summary>
    public class WindowsLogWriterGenerator : LogWriterGenerator
    {
        /// <summary>
        /// The name of the Windows Application event log writer in a LogWriter element.
        /// </summary>
        public const string ApplicationWinEventLogWriterFactoryName = "ApplicationWinEventLog";

        /// <summary>
        /// Initializes a new instance of the <see cref="WindowsLogWriterGenerator"/> class.
        /// </summary>
        /// <param name="logEntryFilterFactory">Creates the filters of filtering log writers.</param>
        public WindowsLogWriterGenerator(ILogEntryFilterFactory logEntryFilterFactory)
            : base(logEntryFilterFactory)
        {
            Add(new WindowsLogWriterGeneratorBuiltIns());
        }

        /// <summary>
        /// The Windows Application event log writer.
        /// </summary>
        private class WindowsLogWriterGeneratorBuiltIns : XmlElementPlugInGeneratorBase<ILogWriterFactory, ILogWriter>, ILogWriterFactory
        {
            /// <summary>
            /// Initializes a new instance of the <see cref="WindowsLogWriterGeneratorBuiltIns"/> class.
            /// </summary>
            public WindowsLogWriterGeneratorBuiltIns()
            {
                FactoryDictionary.Add(ApplicationWinEventLogWriterFactoryName, new ApplicationWinEventLogWriterFactory());
            }
        }

        /// <summary>
        /// Creates a writer to the Windows Application event log.
        /// </summary>
        private class ApplicationWinEventLogWriterFactory : LogWriterFactoryBase
        {
            /// <summary>
            /// Creates a writer to the Windows Application event log; the configuration element has no settings.
            /// </summary>
            /// <param name="configuration">The LogWriter element.</param>
            /// <returns>The writer.</returns>
            public override ILogWriter CreateComponent(XElement configuration)
            {
                return new ApplicationWinEventLogWriter();
            }
        }
    }
}

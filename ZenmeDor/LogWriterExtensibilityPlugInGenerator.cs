/*
 * Looks for log writer plug-ins in the extensibility\LogWriters folder under the application's
 * base directory and adapts their configuration through XElementAttributeAdapter;
 * LogWriterGenerator adds this generator after its built-in factories.
 */
namespace ZenmeDor
{
    using System.IO;
    using System.Xml.Linq;

    public class LogWriterExtensibilityPlugInGenerator : ExtensibilityPlugInGenerator<ILogWriterFactory, ILogWriter, XElement>, ILogWriterFactory
    {
        public const string LogWriterPlugInPath = @"extensibility\LogWriters";

        public LogWriterExtensibilityPlugInGenerator()
            : base(new DirectoryInfo(Path.Combine(System.AppDomain.CurrentDomain.SetupInformation.ApplicationBase, LogWriterPlugInPath)), new XElementAttributeAdapter())
        {
        }
    }
}

/*
 * Produces LogWriterComposite instances under the name LogWriterComposite. The writer factory is
 * handed to the base class, and CreateComposite ignores the configuration element and returns an
 * empty composite.
 */
namespace ZenmeDor
{
    using System.Xml.Linq;

    public class LogWriterCompositeFactory : LogWriterCompositeFactoryBase
    {
        public const string LogWriterCompositeFactoryName = "LogWriterComposite";

        public LogWriterCompositeFactory(ILogWriterFactory logWriterFactory)
            : base(logWriterFactory)
        {
        }

        protected override ILogWriterComposite CreateComposite(XElement configuration)
        {
            return new LogWriterComposite();
        }
    }
}

/*
 * Builds a filtering decorator from an element that holds a logFilter child and a LogWriter child.
 * The filter factory turns the first child into a filter. The owning writer generator turns the
 * second into the writer to wrap, so the inner writer can be any registered kind, including
 * another decorator.
 */
namespace ZenmeDor
{
    using System;
    using System.Xml.Linq;

    public class LogWriterFilterDecoratorFactory : LogWriterFactoryBase
    {
        public const string LogWriterFilterDecoratorFactoryName = "LogWriterFilterDecorator";

        private readonly ILogEntryFilterFactory _LogEntryFilterFactory;

        private readonly ILogWriterFactory _LogWriterGenerator;

        public LogWriterFilterDecoratorFactory(ILogWriterFactory logWriterGenerator, ILogEntryFilterFactory logEntryFilterFactory)
        {
            if (logWriterGenerator == null) throw new ArgumentNullException("logWriterGenerator");
            if (logEntryFilterFactory == null) throw new ArgumentNullException("logEntryFilterFactory");

            _LogWriterGenerator = logWriterGenerator;
            _LogEntryFilterFactory = logEntryFilterFactory;
        }

        public override ILogWriter CreateComponent(XElement configuration)
        {
            // Element returns only the first child with each name, or null when there is none, and
            // that null is passed on to the factories unchanged.
            var logFilter = configuration.Element("logFilter");
            var logWriter = configuration.Element(LogWriterGeneratorBase.LogWriterElementName);

            var filter = _LogEntryFilterFactory.CreateComponent(logFilter);
            var decoratedWriter = _LogWriterGenerator.CreateComponent(logWriter);

            return new LogWriterFilterDecorator(decoratedWriter, filter);
        }
    }
}

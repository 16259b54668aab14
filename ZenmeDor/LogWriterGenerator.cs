/*
 * Assembles the full writer generator. The base constructor runs first and registers Debug and
 * LogWriterComposite. This constructor then adds the async composite, console, CSV, email and
 * filter-decorator factories, followed by the plug-in generator. Factories that build nested
 * writers receive the generator itself as their owning factory, so inner LogWriter elements
 * resolve against the whole set, plug-ins included.
 */
namespace ZenmeDor
{
    using System;

    public class LogWriterGenerator : LogWriterGeneratorBase
    {
        public LogWriterGenerator(ILogEntryFilterFactory logEntryFilterFactory)
        {
            if (logEntryFilterFactory == null) throw new ArgumentNullException("logEntryFilterFactory");

            // "this" is passed before the plug-in generator is added, so the owning factory is
            // still incomplete while the built-ins are being constructed.
            Add(new LogWriterGeneratorBuiltIns(logEntryFilterFactory, this));
            Add(new LogWriterExtensibilityPlugInGenerator());
        }

        private class LogWriterGeneratorBuiltIns : XmlElementPlugInGeneratorBase<ILogWriterFactory, ILogWriter>, ILogWriterFactory
        {
            public LogWriterGeneratorBuiltIns(ILogEntryFilterFactory logEntryFilterFactory, ILogWriterFactory owningFactory)
            {
                if (logEntryFilterFactory == null) throw new ArgumentNullException("logEntryFilterFactory");

                FactoryDictionary.Add(AsyncLogWriterCompositeFactory.AsyncLogWriterCompositeFactoryName, new AsyncLogWriterCompositeFactory(owningFactory));
                FactoryDictionary.Add(ConsoleLogWriterFactory.ConsoleLogWriterFactoryName, new ConsoleLogWriterFactory());
                FactoryDictionary.Add(CsvLogWriterFactory.CsvLogWriterFactoryName, new CsvLogWriterFactory());
                FactoryDictionary.Add(EmailLogWriterFactory.EmailLogWriterFactoryName, new EmailLogWriterFactory());
                FactoryDictionary.Add(LogWriterFilterDecoratorFactory.LogWriterFilterDecoratorFactoryName, new LogWriterFilterDecoratorFactory(owningFactory, logEntryFilterFactory));
            }
        }
    }
}

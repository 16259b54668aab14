/*
 * Base for writer generators that always starts with two built-in factories, Debug and
 * LogWriterComposite. It also defines LogWriterElementName, the child element name that the
 * filter-decorator factory uses to find its inner writer.
 */
namespace ZenmeDor
{
    using System;
    using System.Xml.Linq;

    public abstract class LogWriterGeneratorBase : PlugInGeneratorComposite<ILogWriterFactory, ILogWriter, XElement>, ILogWriterFactory
    {
        public const string LogWriterElementName = "LogWriter";

        public const string LogWriterNameAttribute = "name";

        protected LogWriterGeneratorBase()
        {
            // Here "this" is the derived generator, so composites built later look up their child
            // writers among all the factories the derived constructor adds.
            Add(new LogWriterGeneratorBaseBuiltIns(this));
        }

        private class LogWriterGeneratorBaseBuiltIns : XmlElementPlugInGeneratorBase<ILogWriterFactory, ILogWriter>, ILogWriterFactory
        {
            public LogWriterGeneratorBaseBuiltIns(ILogWriterFactory owningFactory)
            {
                if (owningFactory == null) throw new ArgumentNullException("owningFactory");

                FactoryDictionary.Add("Debug", new DebugLogWriterFactory());
                FactoryDictionary.Add(LogWriterCompositeFactory.LogWriterCompositeFactoryName, new LogWriterCompositeFactory(owningFactory));
            }
        }
    }
}

using System.Xml.Linq;

namespace ZenmeDor
{
    /// <summary>
    /// Defines a factory for <see cref="AsyncLogWriterComposite"/>.
    /// </summary>
    public class AsyncLogWriterCompositeFactory : LogWriterCompositeFactoryBase
    {
        #region Public Constants

        /// <summary>
        /// Refers to the logwriter type that this factory creates.
        /// </summary>
        public const string AsyncLogWriterCompositeFactoryName = "AsyncLogWriterComposite";

        /// <summary>
        /// Refers to the attribute for how often the LogWriter will flush its contents.
        /// </summary>
        public const string PollingIntervalAttributeName = "pollingInterval";

        #endregion

        #region Private Constants

        /// <summary>
        /// Used as a sentinel for a missing attribute; an explicit value of -1 is treated the same
        /// as no attribute.
        /// </summary>
        private const int PollingIntervalDefault = -1;

        #endregion

        #region Public Constructors

        /// <summary>
        /// Constructs a instance of <see cref="AsyncLogWriterCompositeFactory"/>.
        /// </summary>
        public AsyncLogWriterCompositeFactory(ILogWriterFactory logWriterFactory)
            : base(logWriterFactory)
        {
        }

        #endregion

        #region Protected Overrides

        /// <summary>
        /// Used to create a concrete instance of <see cref="ILogWriterComposite"/>.
        /// </summary>
        /// <param name="configuration"></param>
        protected override ILogWriterComposite CreateComposite(XElement configuration)
        {
            AsyncLogWriterComposite asyncComposite;

            // For example pollingInterval="250" makes the listener sleep 250 ms, while no
            // attribute gives the composite's own default of 100 ms.
            int pollingInterval = configuration.AttributeIntegerValue(PollingIntervalAttributeName, PollingIntervalDefault);
            if (pollingInterval == PollingIntervalDefault)
            {
                asyncComposite = new AsyncLogWriterComposite();
            }
            else
            {
                asyncComposite = new AsyncLogWriterComposite(pollingInterval);
            }

            // The composite is already running when returned, so callers must Stop or Dispose it
            // to end its thread.
            asyncComposite.Start();

            return asyncComposite;
        }

        #endregion
    }
}

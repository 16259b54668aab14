using System;
using System.Xml.Linq;

namespace ZenmeDor
{
    /// <summary>
    /// Defines a base factory class for <see cref="ILogWriter"/>'s.
    /// </summary>
    public abstract class LogWriterCompositeFactoryBase : ILogWriterFactory
    {
        #region Private Fields

        private readonly ILogWriterFactory _LogWriterFactory;

        #endregion

        #region Protected Abstract Methods

        /// <summary>
        /// Used to create a concrete instance of <see cref="ILogWriterComposite"/>.
        /// </summary>
        /// <param name="configuration"></param>
        protected abstract ILogWriterComposite CreateComposite(XElement configuration);

        #endregion

        #region Public Constructors

        /// <summary>
        /// Constructs a instance of <see cref="LogWriterCompositeFactoryBase"/>.
        /// </summary>
        protected LogWriterCompositeFactoryBase(ILogWriterFactory logWriterFactory)
        {
            if (logWriterFactory == null)
            {
                throw new ArgumentNullException("logWriterFactory");
            }

            _LogWriterFactory = logWriterFactory;
        }

        #endregion

        #region Implicit Interface Implementations

        #region ILogWriterFactory Implementations

        /// <summary>
        /// Builds the composite, then adds one child writer per nested LogWriter element, in
        /// document order.
        /// </summary>
        public ILogWriter CreateComponent(XElement configuration)
        {
            ILogWriterComposite composite = CreateComposite(configuration);
            // With no nested LogWriter elements the composite is returned empty and every entry it
            // receives is dropped.
            foreach (XElement element in configuration.Elements("LogWriter"))
            {
                // The child element is handed to the injected factory, which decides what kind of
                // writer it becomes.
                composite.Add(_LogWriterFactory.CreateComponent(element));
            }

            return composite;
        }

        #endregion

        #endregion
    }
}

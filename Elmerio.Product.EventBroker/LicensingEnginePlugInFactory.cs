using System.Collections.Generic;
using System.Linq;
using ZenmeDor;

namespace Elmerio.Product.EventBroker
{
    /// <summary>
    /// An instance of <see cref="LicensingEnginePlugInFactory"/> that establishes instances of the <see cref="LicensingEngine" /> plug-in.
    /// </summary>
    public class LicensingEnginePlugInFactory : IElmerioEnginePlugInFactory
    {
        /// <summary>
        /// Gets the collection of dependency identifiers.
        /// </summary>
        /// <value>The collection of dependency identifiers.</value>
        public IEnumerable<IElmerioEnginePlugInKey> Dependencies
        {
            // With no dependencies, this plug-in can be created without waiting for any other
            // plug-in.
            get { return Enumerable.Empty<IElmerioEnginePlugInKey>(); }
        }

        /// <summary>
        /// Gets the unique identifier of the plug-in.
        /// </summary>
        /// <value>The unique identifier of the plug-in.</value>
        public IElmerioEnginePlugInKey PlugInKey
        {
            get { return LicensingEnginePlugInKey.Instance; }
        }

        /// <summary>
        /// Constructs a new instance of <see cref="IElmerioEnginePlugIn"/> matching the type used to create the factory.
        /// </summary>
        /// <param name="factoryInformation">The information required for the instantiation of specific plug-in instances.</param>
        /// <returns>A new instance of <see cref="IElmerioEnginePlugIn"/> matching the type used to create the factory.</returns>
        public IElmerioEnginePlugIn CreateComponent(IElmerioEnginePlugInFactoryInformation factoryInformation)
        {
            var messageService = factoryInformation.MessageService;
            var scheduler = factoryInformation.Scheduler;

            // Callers receive only the decorator, so every call passes through it. Of these calls,
            // only SubmitNewLicense is logged.
            ILicensingEngine licensingEngine = new LicensingEngine(messageService, scheduler);
            ILicensingEngine decorateLicensingEngine = new LicensingEngineLoggingDecorator(licensingEngine, messageService);

            return decorateLicensingEngine;
        }
    }
}

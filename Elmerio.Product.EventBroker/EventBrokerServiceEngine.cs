using System.IO;
using ZenmeDor;

namespace Elmerio.Product.EventBroker
{
    /// <summary>
    /// The Event Broker service engine: an <see cref="ElmerioEngine"/> over the service directory, whose engine
    /// plug-in factories are listed in the service's Extensibility folder.
    /// </summary>
    public class EventBrokerServiceEngine : ElmerioEngine
    {
        /// <summary>
        /// Constructs the engine for the service installed in <paramref name="assemblyExecutionPath"/>.
        /// </summary>
        /// <param name="assemblyExecutionPath">The directory holding the service executable.</param>
        public EventBrokerServiceEngine(DirectoryInfo assemblyExecutionPath)
            : base(assemblyExecutionPath)
        {
        }
    }
}

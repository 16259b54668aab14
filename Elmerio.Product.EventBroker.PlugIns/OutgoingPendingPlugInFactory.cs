
namespace Elmerio.Product.EventBroker
{
    /// <summary>
    ///     Factory to get <see cref="OutgoingPendingPlugIn" /> check operation plug-in.
    /// </summary>
    [EventBrokerPlugInCheckOperation("Elmerio.EventBroker.PlugIn.Outgoing")]
    public class OutgoingPendingPlugInFactory : CheckOperationFactory<OutgoingPendingPlugInFactory>
    {
        /// <summary>
        ///     Factory to return a <see cref="OutgoingPendingConfiguration" /> whenever needed.
        /// </summary>
        private readonly OutgoingPendingConfigurationFactory _OutgoingPendingConfigurationFactory;

        /// <summary>
        ///     Constructor.
        /// </summary>
        public OutgoingPendingPlugInFactory()
        {
            // One configuration factory is created per plug-in factory and reused by every
            // CreateComponent call.
            _OutgoingPendingConfigurationFactory = new OutgoingPendingConfigurationFactory();
        }

        /// <summary>
        ///     Gets the name of the event broker operation.
        /// </summary>
        public override string FullName
        {
            // Taken from resources so the name shown by the scheduler can be localised without
            // code changes.
            get { return OutgoingPendingPlugInResources.OutgoingPendingPlugInName; }
        }

        /// <summary>
        ///     Gets the description of the event broker operation.
        /// </summary>
        public override string Description
        {
            get { return OutgoingPendingPlugInResources.OutgoingPendingPlugInDescription; }
        }

        /// <summary>
        ///     Returns a <see cref="OutgoingPendingPlugIn" /> as <see cref="ICheckOperation" />.
        /// </summary>
        /// <param name="factoryInformation">Information provider.</param>
        /// <returns>Newly created check operation.</returns>
        public override ICheckOperation CreateComponent(ICheckOperationFactoryInformation factoryInformation)
        {
            // The XML configuration is parsed again on each call, so every plug-in built gets the
            // management agent ID current at that moment.
            OutgoingPendingConfiguration config = _OutgoingPendingConfigurationFactory.CreateComponent(factoryInformation.XmlConfiguration);

            // The agent is looked up under the key "Agent", so the scheduler configuration for
            // this plug-in must supply an entry with that name.
            var fimAgent = factoryInformation.AgentRepository.GetAgent<IFIMAgent>(factoryInformation.Agents["Agent"]);
            return new OutgoingPendingPlugIn(fimAgent, config.ManagementAgentId);
        }
    }
}

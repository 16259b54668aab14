namespace Elmerio.Product.EventBroker
{
    /// <summary>
    /// Plug-in load factory for an Active Directory synchronization based change detection operation.
    /// </summary>
    [EventBrokerPlugInCheckOperation("Elmerio.EventBroker.PlugIn.ADSyncChanges")]
    public class ADSyncChangesPlugInFactory : CheckOperationFactory<ADSyncChangesPlugInFactory>
    {
        private readonly ADSyncChangesConfigurationFactory _ADSyncChangesConfigurationFactory;

        /// <summary>
        /// Initializes a new instance of the <see cref="ADSyncChangesPlugInFactory"/> class.
        /// </summary>
        public ADSyncChangesPlugInFactory()
        {
            _ADSyncChangesConfigurationFactory = new ADSyncChangesConfigurationFactory();
        }

        /// <summary>
        /// When overridden in a derived class, creates an object implementing the <see cref="ICheckOperation"/> interface based on the given <see cref="ICheckOperationFactoryInformation"/> object.
        /// </summary>
        /// <param name="factoryInformation">The <see cref="ICheckOperationFactoryInformation"/> object containing the information to used in the new component.</param>
        /// <returns>A new <see cref="ICheckOperation"/> for the <see cref="EventBrokerOperationListItem"/>.</returns>
        public override ICheckOperation CreateComponent(ICheckOperationFactoryInformation factoryInformation)
        {
            var configuration = _ADSyncChangesConfigurationFactory.CreateComponent(factoryInformation.XmlConfiguration);
            using (var adAgent = factoryInformation.AgentRepository.GetAgent<IADAgent>(factoryInformation.Agents["Agent"]))
            {
                // Fetch server config from AD agent
                configuration.Server = adAgent.Server;
                return new ADSyncChangesPlugIn(factoryInformation.StoredValueCollection,
                    configuration.Path,
                    configuration.Filter,
                    adAgent.Username,
                    adAgent.Password,
                    adAgent.Authentication,
                    factoryInformation.OperationListId);
            }
        }

        /// <summary>
        /// Gets the full name of the operation.
        /// </summary>
        public override string FullName
        {
            get
            {
                return ADPlugInResources.ADSyncChangesPlugInName;
            }
        }

        /// <summary>
        /// Gets the description of the operation.
        /// </summary>
        public override string Description
        {
            get
            {
                return ADPlugInResources.ADSyncChangesPlugInDescription;
            }
        }
    }
}

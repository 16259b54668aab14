namespace Elmerio.Product.EventBroker
{
    /// <summary>
    /// Plug-in load factory for an Active Directory change detection operation.
    /// </summary>
    [EventBrokerPlugInCheckOperation("Elmerio.EventBroker.PlugIn.ADChanges")]
    public class ADChangesPlugInFactory : CheckOperationFactory<ADChangesPlugInFactory>
    {
        private readonly ADChangesConfigurationFactory _ADChangesConfigurationFactory;

        /// <summary>
        /// Initializes a new instance of the <see cref="ADChangesPlugInFactory"/> class.
        /// </summary>
        public ADChangesPlugInFactory()
        {
            _ADChangesConfigurationFactory = new ADChangesConfigurationFactory();
        }

        /// <summary>
        /// When overridden in a derived class, creates an object implementing the <see cref="ICheckOperation"/> interface based on the given <see cref="ICheckOperationFactoryInformation"/> object.
        /// </summary>
        /// <param name="factoryInformation">The <see cref="ICheckOperationFactoryInformation"/> object containing the information to used in the new component.</param>
        /// <returns>A new <see cref="ICheckOperation"/> for the <see cref="EventBrokerOperationListItem"/>.</returns>
        public override ICheckOperation CreateComponent(ICheckOperationFactoryInformation factoryInformation)
        {
            var configuration = _ADChangesConfigurationFactory.CreateComponent(factoryInformation.XmlConfiguration);
            // The agent is disposed after the plug-in is built, so only the plain credential
            // values taken from it are handed on, not the agent itself.
            using (var adAgent = factoryInformation.AgentRepository.GetAgent<IADAgent>(factoryInformation.Agents["Agent"]))
            {
                // The server is copied into the configuration before Path and RootDsePath are
                // read, so those values may depend on it.
                configuration.Server = adAgent.Server;
                return new ADChangesPlugIn(factoryInformation.StoredValueCollection,
                    configuration.Path,
                    configuration.RootDsePath,
                    configuration.Filter,
                    adAgent.Username,
                    adAgent.Password,
                    adAgent.Authentication,
                    factoryInformation.OperationListId,
                    configuration.CheckTombstone,
                    configuration.TombstoneFilter);
            }
        }

        /// <summary>
        /// Gets the full name of the operation.
        /// </summary>
        public override string FullName
        {
            get
            {
                return ADPlugInResources.ADChangesPlugInName;
            }
        }

        /// <summary>
        /// Gets the description of the operation.
        /// </summary>
        public override string Description
        {
            get
            {
                return ADPlugInResources.ADChangesPlugInDescription;
            }
        }
    }
}

namespace Elmerio.Product.EventBroker
{
    /// <summary>
    /// File Changes PlugIn Factory
    /// </summary>
    [EventBrokerPlugInCheckOperationAttribute("Elmerio.EventBroker.PlugIn.FileChanges")]
    public class FileChangesPlugInFactory : CheckOperationFactory<FileChangesPlugInFactory>
    {
        private readonly FileChangesConfigurationFactory _FileChangesConfigurationFactory;
        
        /// <summary>
        /// Initializes a new instance of the <see cref="FileChangesPlugInFactory"/> class.
        /// </summary>
        public FileChangesPlugInFactory()
        {
            _FileChangesConfigurationFactory = new FileChangesConfigurationFactory();
        }

        /// <summary>
        /// Gets the full name of the plugin factory.
        /// </summary>
        public override string FullName
        {
            get
            {
                return FileChangesPlugInResources.FileChangesPlugInFullName;
            }
        }
        
        /// <summary>
        /// Creates the component.
        /// </summary>
        /// <param name="factoryInformation">The factory information.</param>
        /// <returns>
        /// The file changed checking plugin.
        /// </returns>
        public override ICheckOperation CreateComponent(ICheckOperationFactoryInformation factoryInformation)
        {
            // The XML configuration is parsed on every call, so each created plug-in watches the
            // file named in its own configuration.
            var configuration = _FileChangesConfigurationFactory.CreateComponent(factoryInformation.XmlConfiguration);

            // The operation list identifier passed here must match the one given to the commit
            // step, or the two will read and write different stored keys.
            return new FileChangesPlugIn(configuration.FileToCheck, factoryInformation.StoredValueCollection, factoryInformation.OperationListId);
        }
    }
}

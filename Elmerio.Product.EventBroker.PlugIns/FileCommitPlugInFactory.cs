namespace Elmerio.Product.EventBroker
{
    using ZenmeDor;

    /// <summary>
    /// The file commit plugin factory.
    /// </summary>
    [EventBrokerPlugInOperationAttribute("Elmerio.EventBroker.PlugIn.FileCommit")]
    public class FileCommitPlugInFactory : OperationFactory<FileCommitPlugInFactory>
    {
        private readonly FileCommitConfigurationFactory _FileCommitConfigurationFactory;

        /// <summary>
        /// Initializes a new instance of the <see cref="FileCommitPlugInFactory"/> class.
        /// </summary>
        public FileCommitPlugInFactory()
        {
            _FileCommitConfigurationFactory = new FileCommitConfigurationFactory();
        }

        /// <summary>
        /// Gets the full name of the plugin factory.
        /// </summary>
        public override string FullName
        {
            get
            {
                return FileChangesPlugInResources.FileCommitPlugInFullName;
            }
        }
        
        /// <summary>
        /// Creates the component.
        /// </summary>
        /// <param name="factoryInformation">
        /// The factory information.
        /// </param>
        /// <returns>
        /// The file commit plug-in.
        /// </returns>
        public override IOperation CreateComponent(IOperationFactoryInformation factoryInformation)
        {
            // The configuration is parsed only for its side effects and the result is not used;
            // any failure it raises still stops creation.
            _FileCommitConfigurationFactory.CreateComponent(factoryInformation.XmlConfiguration);
            
            // The commit plug-in shares the stored value collection and operation list identifier
            // with the check plug-in so it finds the pending write time.
            return new FileCommitPlugIn(factoryInformation.StoredValueCollection, factoryInformation.OperationListId);
        }
    }
}

namespace Elmerio.Product.EventBroker
{
    /// <summary>
    /// Plug-in load factory for an Active Directory synchronization based change detection operation.
    /// </summary>
    [EventBrokerPlugInOperation("Elmerio.EventBroker.PlugIn.ADSyncCommit")]
    public class ADSyncCommitPlugInFactory : OperationFactory<ADSyncCommitPlugInFactory>
    {
        /// <summary>
        /// When overridden in a derived class, creates an object implementing the <see cref="IOperation"/> interface based on the given <see cref="IOperationFactoryInformation"/> object.
        /// </summary>
        /// <param name="factoryInformation">The <see cref="IOperationFactoryInformation"/> object containing the information to used in the new component.</param>
        /// <returns>A new <see cref="IOperation"/> for the <see cref="EventBrokerOperationListItem"/>.</returns>
        public override IOperation CreateComponent(IOperationFactoryInformation factoryInformation)
        {
            // The operation list id must match the paired sync check so both use the same cookie
            // keys.
            return new ADSyncCommitPlugIn(factoryInformation.StoredValueCollection, factoryInformation.OperationListId);
        }

        /// <summary>
        /// Gets the full name of the operation.
        /// </summary>
        public override string FullName
        {
            get
            {
                return ADPlugInResources.ADSyncCommitPlugInName;
            }
        }

        /// <summary>
        /// Gets the description of the operation.
        /// </summary>
        public override string Description
        {
            get
            {
                return ADPlugInResources.ADSyncCommitPlugInDescription;
            }
        }
    }
}

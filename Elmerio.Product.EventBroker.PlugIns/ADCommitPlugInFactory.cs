namespace Elmerio.Product.EventBroker
{
    /// <summary>
    /// Plug-in load factory for an Active Directory change detection operation.
    /// </summary>
    [EventBrokerPlugInOperation("Elmerio.EventBroker.PlugIn.ADCommit")]
    public class ADCommitPlugInFactory : OperationFactory<ADCommitPlugInFactory>
    {
        /// <summary>
        /// When overridden in a derived class, creates an object implementing the <see cref="IOperation"/> interface based on the given <see cref="IOperationFactoryInformation"/> object.
        /// </summary>
        /// <param name="factoryInformation">The <see cref="IOperationFactoryInformation"/> object containing the information to used in the new component.</param>
        /// <returns>A new <see cref="IOperation"/> for the <see cref="EventBrokerOperationListItem"/>.</returns>
        public override IOperation CreateComponent(IOperationFactoryInformation factoryInformation)
        {
            // It must receive the same operation list id as the paired check, or it reads and
            // writes keys under a different group.
            return new ADCommitPlugIn(factoryInformation.StoredValueCollection, factoryInformation.OperationListId);
        }

        /// <summary>
        /// Gets the full name of the operation.
        /// </summary>
        public override string FullName
        {
            get
            {
                return ADPlugInResources.ADCommitPlugInName;
            }
        }

        /// <summary>
        /// Gets the description of the operation.
        /// </summary>
        public override string Description
        {
            get
            {
                return ADPlugInResources.ADCommitPlugInDescription;
            }
        }
    }
}

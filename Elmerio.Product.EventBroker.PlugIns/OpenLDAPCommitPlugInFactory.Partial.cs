/*
 * Registers and creates the commit operation. Each new OpenLDAPCommitPlugIn gets the stored value
 * collection and operation list id from the factory information, so it shares keys with the change
 * check of the same list.
 */
namespace Elmerio.Product.EventBroker {
    using System;
    using ZenmeDor;


    /// <summary>
    /// Identifier under which the factory is registered as an operation.
    /// </summary>
    [EventBrokerPlugInOperation("Elmerio.EventBroker.PlugIn.OpenLDAPCommit")]

    /// <inheritdoc/>
    public class OpenLDAPCommitPlugInFactory : OperationFactory<OpenLDAPCommitPlugInFactory> {

        #region IPlugInFactory<IOperation> Members

        /// <inheritdoc/>
        public override String FullName {
            get {
                return OpenLDAPPlugInResources.OpenLDAPCommitPlugInName;
            }
        }

        /// <inheritdoc/>
        public override String Description {
            get {
                return OpenLDAPPlugInResources.OpenLDAPCommitPlugInDescription;
            }
        }

        /// <inheritdoc/>
        public override IOperation CreateComponent(IOperationFactoryInformation factoryInformation) {
            return new OpenLDAPCommitPlugIn(factoryInformation.StoredValueCollection, factoryInformation.OperationListId);
        }

        #endregion
    }
}

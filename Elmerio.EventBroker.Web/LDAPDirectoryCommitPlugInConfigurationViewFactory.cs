/*
 * Rebuilds the OpenLDAP commit form from a stored operation by copying only its shared fields. No
 * XML is parsed, as LDAPDirectoryCommitPlugInConfigurationViewAdapter always writes an empty
 * OpenLDAP commit configuration.
 */
using ZenmeDor;
using Elmerio.Product.EventBroker;

namespace Elmerio.EventBroker.Web
{
    public class LDAPDirectoryCommitPlugInConfigurationViewFactory : OpenLDAPAttributeBase, IPlugInFactory<LDAPDirectoryCommitPlugInConfigurationViewInformation, IOperationConfigurationInformation>
    {
        /// <summary>
        /// Creates the form model of a stored OpenLDAP commit operation.
        /// </summary>
        public LDAPDirectoryCommitPlugInConfigurationViewInformation CreateComponent(IOperationConfigurationInformation factoryInformation)
        {
            // Initializer values replace the constructor's, so a null stored PlugInName clears the
            // OpenLDAP commit default until the adapter's ?? fallback reapplies it.
            // OperationListId stays Guid.Empty here.
            return new LDAPDirectoryCommitPlugInConfigurationViewInformation
            {
                OperationId = factoryInformation.OperationId,
                PlugInName = factoryInformation.PlugInName,
                SuccessAction = factoryInformation.SuccessAction,
                FailureAction = factoryInformation.FailureAction,
                Retries = factoryInformation.Retries,
                RetryWait = factoryInformation.RetryWait,
            };
        }
    }
}

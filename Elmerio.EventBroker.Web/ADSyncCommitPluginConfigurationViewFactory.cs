/*
 * Rebuilds the AD sync commit form from a stored operation by copying its shared fields. It reads
 * no XML configuration, since ADSyncCommitPlugInConfigurationViewAdapter only ever stores an empty
 * commit configuration.
 */
using ZenmeDor;
using Elmerio.Product.EventBroker;

namespace Elmerio.EventBroker.Web
{
    public class ADSyncCommitPluginConfigurationViewFactory : ADAttributeBase, IPlugInFactory<ADSyncCommitPlugInConfigurationViewInformation, IOperationConfigurationInformation>
    {
        /// <summary>
        /// Creates the form model of a stored AD sync commit operation.
        /// </summary>
        public ADSyncCommitPlugInConfigurationViewInformation CreateComponent(IOperationConfigurationInformation factoryInformation)
        {
            // The initializer runs after the constructor, so a null stored PlugInName overwrites
            // the default name; the adapter's ?? fallback restores it on save. OperationListId,
            // ParentOperationId and EditMode keep their defaults.
            return new ADSyncCommitPlugInConfigurationViewInformation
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

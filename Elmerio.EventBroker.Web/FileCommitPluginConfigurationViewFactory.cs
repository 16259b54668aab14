using ZenmeDor;
using Elmerio.Product.EventBroker;

namespace Elmerio.EventBroker.Web
{
    /// <summary>
    /// Maps a stored file commit configuration back to its form model by copying the operation id,
    /// plug-in name, success and failure actions and retry settings. The XML configuration is not
    /// parsed, since the adapter puts no form data into it.
    /// </summary>
    public class FileCommitPluginConfigurationViewFactory : FileChangesAttributeBase, IPlugInFactory<FileCommitPlugInConfigurationViewInformation, IOperationConfigurationInformation>
    {
        public FileCommitPlugInConfigurationViewInformation CreateComponent(IOperationConfigurationInformation factoryInformation)
        {
            return new FileCommitPlugInConfigurationViewInformation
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

/*
 * Converts the file commit form model into an operation configuration for the FileCommit plug-in.
 * A default FileCommitConfiguration is serialized, so the XML part does not depend on the view.
 * Only the ids, the plug-in name and the base attributes come from the form.
 */
using ZenmeDor;
using Elmerio.Product.EventBroker;

namespace Elmerio.EventBroker.Web
{
    public class FileCommitPlugInConfigurationViewAdapter : FileChangesAttributeBase, IValueAdapter<IOperationConfigurationInformation, FileCommitPlugInConfigurationViewInformation>
    {
        private readonly FileCommitConfigurationToXmlAdapter _FileCommitConfigurationToXmlAdapter;

        public FileCommitPlugInConfigurationViewAdapter()
        {
            _FileCommitConfigurationToXmlAdapter = new FileCommitConfigurationToXmlAdapter();
        }

        public IOperationConfigurationInformation Transform(FileCommitPlugInConfigurationViewInformation sourceValue)
        {
            var fileCommitPlugInConfiguration = new FileCommitConfiguration();

            var xmlConfiguration = _FileCommitConfigurationToXmlAdapter.Transform(fileCommitPlugInConfiguration);

            // Uses the plain configuration type with no agent entry; the FileCommit name applies
            // only when PlugInName is null.
            var operationConfigurationInformation = new OperationConfigurationInformation(sourceValue.OperationListId, sourceValue.OperationId, sourceValue.PlugInName ?? "Elmerio.EventBroker.PlugIn.FileCommit", xmlConfiguration);

            operationConfigurationInformation.AddPlugInBaseAttributesToConfiguration(sourceValue);

            return operationConfigurationInformation;
        }
    }
}

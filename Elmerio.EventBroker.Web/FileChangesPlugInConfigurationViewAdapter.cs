/*
 * Converts the file changes form model into a check-operation configuration. The file path is
 * wrapped in a FileInfo inside a FileChangesConfiguration, which the held adapter serializes to
 * XML. That XML is then wrapped with the ids, the plug-in name and the base attributes. Unlike the
 * AD check adapters, no agent entry is added.
 */
using ZenmeDor;
using Elmerio.Product.EventBroker;

namespace Elmerio.EventBroker.Web
{
    public class FileChangesPlugInConfigurationViewAdapter : FileChangesAttributeBase, IValueAdapter<ICheckOperationConfigurationInformation, FileChangesPlugInConfigurationViewInformation>
    {
        private readonly FileChangesConfigurationToXmlAdapter _FileChangesConfigurationToXmlAdapter;

        public FileChangesPlugInConfigurationViewAdapter()
        {
            _FileChangesConfigurationToXmlAdapter = new FileChangesConfigurationToXmlAdapter();
        }

        public ICheckOperationConfigurationInformation Transform(FileChangesPlugInConfigurationViewInformation sourceValue)
        {
            // The FileInfo constructor throws on a null or empty path, so FileToCheck has to be
            // filled in before Transform runs. It does not require the file to exist.
            var fileChangesPlugInConfiguration = new FileChangesConfiguration
            {
                FileToCheck = new System.IO.FileInfo(sourceValue.FileToCheck)
            };

            var xmlConfiguration = _FileChangesConfigurationToXmlAdapter.Transform(fileChangesPlugInConfiguration);

            // The FileChanges name is used only when PlugInName is null.
            var operationConfigurationInformation = new CheckOperationConfigurationInformation(sourceValue.OperationListId, sourceValue.OperationId, sourceValue.PlugInName ?? "Elmerio.EventBroker.PlugIn.FileChanges", xmlConfiguration);

            operationConfigurationInformation.AddPlugInBaseAttributesToConfiguration(sourceValue);
            return operationConfigurationInformation;
        }
    }
}

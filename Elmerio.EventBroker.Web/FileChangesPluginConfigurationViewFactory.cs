/*
 * Rebuilds the file changes form model from a stored check configuration. The held factory parses
 * the XML into a FileChangesConfiguration, whose FileInfo is turned back into a path string. The
 * operation id, plug-in name and retry settings come from the configuration object.
 */
using ZenmeDor;
using Elmerio.Product.EventBroker;

namespace Elmerio.EventBroker.Web
{
    public class FileChangesPluginConfigurationViewFactory : FileChangesAttributeBase, IPlugInFactory<FileChangesPlugInConfigurationViewInformation, ICheckOperationConfigurationInformation>
    {
        private readonly FileChangesConfigurationFactory _FileChangesConfigurationFactory;

        public FileChangesPluginConfigurationViewFactory()
        {
            _FileChangesConfigurationFactory = new FileChangesConfigurationFactory();
        }

        public FileChangesPlugInConfigurationViewInformation CreateComponent(ICheckOperationConfigurationInformation factoryInformation)
        {
            var fileChangesPlugInConfiguration = _FileChangesConfigurationFactory.CreateComponent(factoryInformation.XmlConfiguration);
            return new FileChangesPlugInConfigurationViewInformation
                   {
                       OperationId = factoryInformation.OperationId,
                       PlugInName = factoryInformation.PlugInName,
                       Retries = factoryInformation.Retries,
                       RetryWait = factoryInformation.RetryWait,
                       FileToCheck = fileChangesPlugInConfiguration.FileToCheck.ToString()
                   };
        }
    }
}

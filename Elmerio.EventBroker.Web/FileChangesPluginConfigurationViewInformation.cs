/*
 * Form model for the file changes check; it presets the FileChanges plug-in name and runs the
 * ValidFile check on FileToCheck, with its error text taken from OperationResources.
 */
using System.ComponentModel.DataAnnotations;
using Elmerio.Product.EventBroker;

namespace Elmerio.EventBroker.Web
{
    public class FileChangesPlugInConfigurationViewInformation
        : PlugInConfigurationInformationViewBase
    {
        public FileChangesPlugInConfigurationViewInformation()
        {
            PlugInName = "Elmerio.EventBroker.PlugIn.FileChanges";
        }

        [ValidFile(ErrorMessageResourceType = typeof(OperationResources),ErrorMessageResourceName = "InvalidFileNameErrorMessage")]
        public string FileToCheck { get; set; }
    }
}

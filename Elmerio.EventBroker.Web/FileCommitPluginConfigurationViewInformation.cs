/*
 * Form model for file commit operations; it adds only the preset FileCommit plug-in name to the
 * standard base.
 */
namespace Elmerio.EventBroker.Web
{
    public class FileCommitPlugInConfigurationViewInformation : StandardPlugInConfigurationInformationViewBase
    {
        public FileCommitPlugInConfigurationViewInformation()
        {
            PlugInName = "Elmerio.EventBroker.PlugIn.FileCommit";
        }
    }
}

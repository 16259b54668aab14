/*
 * Form model for AD commit operations; beyond the standard base it only presets the ADCommit
 * plug-in name.
 */
namespace Elmerio.EventBroker.Web
{
    public class ADCommitPlugInConfigurationViewInformation : StandardPlugInConfigurationInformationViewBase
    {
        public ADCommitPlugInConfigurationViewInformation()
        {
            PlugInName = "Elmerio.EventBroker.PlugIn.ADCommit";
        }
    }
}

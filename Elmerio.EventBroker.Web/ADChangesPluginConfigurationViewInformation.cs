/*
 * Form model for the AD changes check; it presets the ADChanges plug-in name and adds the
 * tombstone check switch and its filter.
 */
namespace Elmerio.EventBroker.Web
{
    public class ADChangesPlugInConfigurationViewInformation
        : ADChangesPlugInConfigurationViewInformationBase
    {
        public ADChangesPlugInConfigurationViewInformation()
        {
            PlugInName = "Elmerio.EventBroker.PlugIn.ADChanges";
        }
        public bool CheckTombstone { get; set; }

        public string TombstoneFilter { get; set; }
    }
}

namespace Elmerio.EventBroker.Web
{
    /// <summary>
    /// PlugInName defaults to the AD sync changes plug-in.
    /// </summary>
    public class ADSyncChangesPlugInConfigurationViewInformation
        : ADChangesPlugInConfigurationViewInformationBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ADSyncChangesPlugInConfigurationViewInformation"/> class.
        /// </summary>
        public ADSyncChangesPlugInConfigurationViewInformation()
        {
            PlugInName = "Elmerio.EventBroker.PlugIn.ADSyncChanges";
        }
    }
}

namespace Elmerio.EventBroker.Web
{
    /// <summary>
    /// PlugInName defaults to the AD sync commit plug-in.
    /// </summary>
    public class ADSyncCommitPlugInConfigurationViewInformation : StandardPlugInConfigurationInformationViewBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ADSyncCommitPlugInConfigurationViewInformation"/> class.
        /// </summary>
        public ADSyncCommitPlugInConfigurationViewInformation()
        {
            PlugInName = "Elmerio.EventBroker.PlugIn.ADSyncCommit";
        }
    }
}

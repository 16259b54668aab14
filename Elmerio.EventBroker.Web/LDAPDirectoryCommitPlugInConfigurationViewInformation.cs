namespace Elmerio.EventBroker.Web
{
    /// <summary>
    /// PlugInName defaults to the OpenLDAP commit plug-in.
    /// </summary>
    public class LDAPDirectoryCommitPlugInConfigurationViewInformation : StandardPlugInConfigurationInformationViewBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LDAPDirectoryCommitPlugInConfigurationViewInformation"/> class.
        /// </summary>
        public LDAPDirectoryCommitPlugInConfigurationViewInformation()
        {
            PlugInName = "Elmerio.EventBroker.PlugIn.OpenLDAPCommit";
        }
    }
}

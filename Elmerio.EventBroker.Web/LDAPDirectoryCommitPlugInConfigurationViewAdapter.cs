using ZenmeDor;
using Elmerio.Product.EventBroker;

namespace Elmerio.EventBroker.Web
{
    /// <summary>
    /// The LDAP commit step has no settings of its own, so an empty OpenLDAP commit configuration
    /// is written as XML.
    /// </summary>
    public class LDAPDirectoryCommitPlugInConfigurationViewAdapter : OpenLDAPAttributeBase, IValueAdapter<IOperationConfigurationInformation, LDAPDirectoryCommitPlugInConfigurationViewInformation>
    {
        private readonly OpenLDAPCommitConfigurationToXmlAdapter _OpenLDAPCommitConfigurationToXmlAdapter;

        /// <summary>
        /// Initializes a new instance of the <see cref="LDAPDirectoryCommitPlugInConfigurationViewAdapter"/> class.
        /// </summary>
        public LDAPDirectoryCommitPlugInConfigurationViewAdapter()
        {
            _OpenLDAPCommitConfigurationToXmlAdapter = new OpenLDAPCommitConfigurationToXmlAdapter();
        }

        /// <summary>
        /// Turns the posted form into the operation configuration the service stores.
        /// </summary>
        public IOperationConfigurationInformation Transform(LDAPDirectoryCommitPlugInConfigurationViewInformation sourceValue)
        {
            var xmlConfiguration = _OpenLDAPCommitConfigurationToXmlAdapter.Transform(new OpenLDAPCommitConfiguration());
            var operationConfigurationInformation = new OperationConfigurationInformation(sourceValue.OperationListId, sourceValue.OperationId, sourceValue.PlugInName ?? "Elmerio.EventBroker.PlugIn.OpenLDAPCommit", xmlConfiguration);
            operationConfigurationInformation.AddPlugInBaseAttributesToConfiguration(sourceValue);
            return operationConfigurationInformation;
        }
    }
}

using ZenmeDor;
using Elmerio.Product.EventBroker;

namespace Elmerio.EventBroker.Web
{
    /// <summary>
    /// The sync commit step has no settings of its own, so an empty AD commit configuration is
    /// written as XML.
    /// </summary>
    public class ADSyncCommitPlugInConfigurationViewAdapter : ADAttributeBase, IValueAdapter<IOperationConfigurationInformation, ADSyncCommitPlugInConfigurationViewInformation>
    {
        private readonly ADCommitConfigurationToXmlAdapter _ADCommitConfigurationToXmlAdapter;

        /// <summary>
        /// Initializes a new instance of the <see cref="ADSyncCommitPlugInConfigurationViewAdapter"/> class.
        /// </summary>
        public ADSyncCommitPlugInConfigurationViewAdapter()
        {
            _ADCommitConfigurationToXmlAdapter = new ADCommitConfigurationToXmlAdapter();
        }

        /// <summary>
        /// Turns the posted form into the operation configuration the service stores.
        /// </summary>
        public IOperationConfigurationInformation Transform(ADSyncCommitPlugInConfigurationViewInformation sourceValue)
        {
            var xmlConfiguration = _ADCommitConfigurationToXmlAdapter.Transform(new ADCommitConfiguration());
            var operationConfigurationInformation = new OperationConfigurationInformation(sourceValue.OperationListId, sourceValue.OperationId, sourceValue.PlugInName ?? "Elmerio.EventBroker.PlugIn.ADSyncCommit", xmlConfiguration);
            operationConfigurationInformation.AddPlugInBaseAttributesToConfiguration(sourceValue);
            return operationConfigurationInformation;
        }
    }
}

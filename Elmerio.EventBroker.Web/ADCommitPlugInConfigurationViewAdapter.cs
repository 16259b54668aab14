/*
 * Converts the AD commit form model into an operation configuration for the ADCommit plug-in. No
 * view field reaches the plug-in settings: a default ADCommitConfiguration is serialized, so the
 * XML does not depend on the view. Only the ids, the plug-in name and the base attributes come
 * from the form.
 */
using ZenmeDor;
using Elmerio.Product.EventBroker;

namespace Elmerio.EventBroker.Web
{
    public class ADCommitPlugInConfigurationViewAdapter : ADAttributeBase, IValueAdapter<IOperationConfigurationInformation, ADCommitPlugInConfigurationViewInformation>
    {
        private readonly ADCommitConfigurationToXmlAdapter _ADCommitConfigurationToXmlAdapter;

        public ADCommitPlugInConfigurationViewAdapter()
        {
            _ADCommitConfigurationToXmlAdapter = new ADCommitConfigurationToXmlAdapter();
        }

        public IOperationConfigurationInformation Transform(ADCommitPlugInConfigurationViewInformation sourceValue)
        {
            var adCommitPlugInConfiguration = new ADCommitConfiguration();

            var xmlConfiguration = _ADCommitConfigurationToXmlAdapter.Transform(adCommitPlugInConfiguration);

            // Uses the plain, not the check, configuration type, and no agent is recorded; the
            // ADCommit name applies only when PlugInName is null.
            var operationConfigurationInformation = new OperationConfigurationInformation(sourceValue.OperationListId, sourceValue.OperationId, sourceValue.PlugInName ?? "Elmerio.EventBroker.PlugIn.ADCommit", xmlConfiguration);

            operationConfigurationInformation.AddPlugInBaseAttributesToConfiguration(sourceValue);

            return operationConfigurationInformation;
        }
    }
}

/*
 * Rebuilds toggle-operation-list job information from XML written by the matching adapter, reading
 * the id and enabled values from the ValueName attributes of their child elements.
 */
using System.Xml.Linq;
using ZenmeDor;

namespace Elmerio.Product.EventBroker
{
    public class ToggleOperationListEnabledJobInformationFactory : QueuedJobInformationBase,
                                                                   IPlugInFactory<IToggleOperationListEnabledJobInformation,
                                                                       XElement>
    {

        #region IPlugInFactory<IToggleOperationListEnabledJobInformation,XElement> Members

        public IToggleOperationListEnabledJobInformation CreateComponent(XElement factoryInformation)
        {
            // If the id read here is Guid.Empty, the constructor throws
            // ArgumentOutOfRangeException.
            var id = factoryInformation.Element(IdName).AttributeGuidValue(ValueName);
            var enabled = factoryInformation.Element(ToggleOperationListEnabledJobConstants.EnabledName).AttributeBooleanValue(ValueName);
            return new ToggleOperationListEnabledJobInformation(id, enabled);
        }

        #endregion
    }
}

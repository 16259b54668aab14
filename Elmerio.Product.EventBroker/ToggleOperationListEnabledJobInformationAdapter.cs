/*
 * Writes a toggle job as two child elements, the list id and the enabled flag, each holding its
 * value in a ValueName attribute that the matching factory reads back.
 */
using System.Collections.Generic;
using System.Xml.Linq;

namespace Elmerio.Product.EventBroker
{
    public class ToggleOperationListEnabledJobInformationAdapter : QueuedJobInformationAdapter<IToggleOperationListEnabledJobInformation>
    {
        protected override IEnumerable<XElement> CreateChildElements(IToggleOperationListEnabledJobInformation sourceValue)
        {
            XElement operationListElement = new XElement(IdName, new XAttribute(ValueName, sourceValue.Id));
            // bool.ToString writes "True" or "False".
            XElement enabledElement = new XElement(ToggleOperationListEnabledJobConstants.EnabledName, new XAttribute(ValueName, sourceValue.Enabled.ToString()));

            return new[] { operationListElement, enabledElement };
        }
    }
}

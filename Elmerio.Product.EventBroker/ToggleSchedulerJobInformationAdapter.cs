/*
 * Writes a toggle-scheduler job as one child element holding the enabled flag as "True" or "False"
 * in its ValueName attribute, for the matching factory to parse back.
 */
using System.Collections.Generic;
using System.Xml.Linq;

namespace Elmerio.Product.EventBroker
{
    public class ToggleSchedulerJobInformationAdapter : QueuedJobInformationAdapter<IToggleSchedulerJobInformation>
    {
        #region Overrides of AdapterBase<IToggleSchedulerJobInformation,XElement>

        protected override IEnumerable<XElement> CreateChildElements(IToggleSchedulerJobInformation sourceValue)
        {
            XElement enabledElement = new XElement(ToggleSchedulerJobConstants.EnabledName, new XAttribute(ValueName, sourceValue.Enabled.ToString()));

            return new[] { enabledElement };
        }

        #endregion
    }
}

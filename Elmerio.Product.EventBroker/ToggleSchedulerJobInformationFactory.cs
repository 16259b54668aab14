/*
 * Rebuilds toggle-scheduler job information by reading the enabled element's ValueName attribute
 * as a boolean, the reverse of the matching adapter; no other element is read.
 */
using System.Xml.Linq;
using ZenmeDor;

namespace Elmerio.Product.EventBroker
{
    public class ToggleSchedulerJobInformationFactory : QueuedJobInformationBase,
                                                      IPlugInFactory<IToggleSchedulerJobInformation, XElement>
    {
        #region IPlugInFactory<IToggleSchedulerJobInformation,XElement> Members

        public IToggleSchedulerJobInformation CreateComponent(XElement factoryInformation)
        {
            var enabled = factoryInformation.Element(ToggleSchedulerJobConstants.EnabledName).AttributeBooleanValue(ValueName);
            return new ToggleSchedulerJobInformation(enabled);
        }

        #endregion
    }
}

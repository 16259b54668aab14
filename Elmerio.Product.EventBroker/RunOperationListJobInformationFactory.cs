/*
 * Builds run-job data from XML by reading a Guid attribute from a child element of the given
 * XElement. It then wraps that Guid in RunOperationListJobInformation, whose constructor throws
 * when the Guid is empty.
 */
namespace Elmerio.Product.EventBroker
{
    using System.Xml.Linq;

    using ZenmeDor;

    public class RunOperationListJobInformationFactory : QueuedJobInformationBase, IPlugInFactory<IRunOperationListJobInformation, XElement>
    {
        #region Implementation of IPlugInFactory<out IRunOperationListJobInformation,in XElement>

        public IRunOperationListJobInformation CreateComponent(XElement factoryInformation)
        {
            var jobId = factoryInformation.Element(IdName).AttributeGuidValue(ValueName);

            return new RunOperationListJobInformation(jobId);
        }

        #endregion
    }
}

using System.Xml.Linq;
using ZenmeDor;

namespace Elmerio.Product.EventBroker
{
    /// <summary>
    /// Reads a queued delete-operation-list job from its XML.
    /// </summary>
    public class DeleteOperationListJobInformationFactory : QueuedJobInformationBase, IPlugInFactory<IDeleteOperationListJobInformation, XElement>
    {
        /// <summary>
        /// Creates the job information from the job element.
        /// </summary>
        /// <param name="factoryInformation">The job element.</param>
        /// <returns>The job information.</returns>
        public IDeleteOperationListJobInformation CreateComponent(XElement factoryInformation)
        {
            var jobId = factoryInformation.Element(IdName).AttributeGuidValue(ValueName);

            return new DeleteOperationListJobInformation(jobId);
        }
    }
}

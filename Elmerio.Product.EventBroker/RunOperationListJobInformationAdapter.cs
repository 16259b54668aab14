/*
 * Writes run-operation-list job information as XML, giving the base adapter one child element
 * named IdName that holds the list Id in its ValueName attribute.
 */
using System.Collections.Generic;
using System.Xml.Linq;

namespace Elmerio.Product.EventBroker
{
    public class RunOperationListJobInformationAdapter : QueuedJobInformationAdapter<IRunOperationListJobInformation>
    {
        protected override IEnumerable<XElement> CreateChildElements(IRunOperationListJobInformation sourceValue)
        {
            var operationListElement = new XElement(IdName, new XAttribute(ValueName, sourceValue.Id));

            return new[] { operationListElement };
        }
    }
}

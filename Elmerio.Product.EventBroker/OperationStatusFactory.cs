/*
 * Turns one Operation element into an operation-id and status pair. The operationId attribute
 * becomes the key, and the state and change id, read through the shared extension helpers, are
 * wrapped in an OperationClientStatus. OperationListStatusFactory calls it once for each Operation
 * child.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;

using ZenmeDor;

namespace Elmerio.Product.EventBroker
{
    public class OperationStatusFactory : IPlugInFactory<KeyValuePair<Guid, IOperationStatus>, XElement>
    {
        public KeyValuePair<Guid, IOperationStatus> CreateComponent(XElement factoryInformation)
        {
            var operationId = factoryInformation.AttributeGuidValue(OperationStatusAttributes.OperationIdAttributeName);
            var operationState = factoryInformation.AttributeStateValue<OperationState>();
            var operationChangeId = factoryInformation.AttributeChangeId();

            return new KeyValuePair<Guid, IOperationStatus>(operationId, new OperationClientStatus(operationState, operationChangeId));
        }
    }
}

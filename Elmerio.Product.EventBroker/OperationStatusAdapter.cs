/*
 * Converts one keyed operation status into an operation element with id, state and change-id
 * attributes. The collection overload maps each pair lazily through that method.
 * OperationListStatusAdapter uses it to build its operations child element.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using ZenmeDor;
using ZenmeDor.Extension;

#endregion

namespace Elmerio.Product.EventBroker
{
    public class OperationStatusAdapter : IValueAdapter<XElement, KeyValuePair<Guid, IOperationStatus>>, IValueAdapter<IEnumerable<XElement>, IEnumerable<KeyValuePair<Guid, IOperationStatus>>>
    {
        public XElement Transform(KeyValuePair<Guid, IOperationStatus> sourceValue)
        {
            IOperationStatus operationStatus = sourceValue.Value;

            return new XElement(OperationStatusAttributes.OperationElementName,
                                new XAttribute(OperationStatusAttributes.OperationIdAttributeName, sourceValue.Key),
                                operationStatus.State.CreateStateAttribute(),
                                operationStatus.ChangeId.CreateChangeIdAttribute());
        }

        public IEnumerable<XElement> Transform(IEnumerable<KeyValuePair<Guid, IOperationStatus>> sourceValue)
        {
            // Deferred like all Select calls, so each enumeration produces new XElement instances.
            return sourceValue.Select(Transform);
        }
    }
}

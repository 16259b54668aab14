/*
 * Reads an operation status element back into a pair of operation id and a map from retry count to
 * message, the reverse of what OperationLastExecutionStatusAdapter writes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using ZenmeDor;

namespace Elmerio.Product.EventBroker
{
	/// <summary>
	/// Element to <see cref="KeyValuePair{T1, T2}" />.
	/// </summary>
	public class OperationLastExecutionStatusFactory
		: IPlugInFactory<KeyValuePair<Guid, IDictionary<int, string>>, XElement>
    {
		/// <see cref="IPlugInFactory{TComponent, TFactoryInformation}.CreateComponent"/>
        public KeyValuePair<Guid, IDictionary<int, string>> CreateComponent(XElement factoryInformation)
		{
			var operationId = factoryInformation.AttributeGuidValue(OperationStatusAttributes.OperationIdAttributeName);

			var attemptElements = factoryInformation.Elements(OperationStatusAttributes.OperationAttemptElementName);
			// Each attempt element becomes one entry; no attempts give an empty map, and two
			// attempts with the same retry count make ToDictionary throw.
			var operationStatus = attemptElements.ToDictionary(
				key => key.AttributeIntegerValue(OperationStatusAttributes.OperationAttemptRetryCountAttributeName),
				value => value.AttributeValue(OperationStatusAttributes.OperationAttemptMessageAttributeName));
			return new KeyValuePair<Guid, IDictionary<int, string>>(operationId, operationStatus);
		}
    }
}

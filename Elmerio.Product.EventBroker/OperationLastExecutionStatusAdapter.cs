using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using ZenmeDor;

namespace Elmerio.Product.EventBroker
{
	/// <summary>
	/// Converts a <see cref="KeyValuePair{T1, T2}"/> to an <see cref="XElement"/> value.
	/// </summary>
    public class OperationLastExecutionStatusAdapter
        : IValueAdapter<XElement, KeyValuePair<Guid, IDictionary<int, string>>>
	{
		/// <summary>
		/// Transforms the passed in <see cref="KeyValuePair{T1, T2}"/> to a <see cref="XElement"/>.
		/// </summary>
		/// <param name="sourceValue">Value to be transformed.</param>
        /// <returns>Converted value</returns>
        public XElement Transform(KeyValuePair<Guid, IDictionary<int, string>> sourceValue)
        {
			// One Operation element per operation id, with one attempt child per entry keyed by
			// retry count.
			var operationElement = new XElement(
				OperationStatusAttributes.OperationElementName,
				new XAttribute(OperationStatusAttributes.OperationIdAttributeName, sourceValue.Key));

			// Example: entries {0: "timeout", 1: "ok"} give two attempt elements with retry counts
			// 0 and 1.
			var attemptElements = sourceValue.Value.Select(
				item => new XElement(
					OperationStatusAttributes.OperationAttemptElementName,
					new XAttribute(OperationStatusAttributes.OperationAttemptRetryCountAttributeName, item.Key),
					new XAttribute(OperationStatusAttributes.OperationAttemptMessageAttributeName, item.Value)));
			attemptElements.Visit(operationElement.Add);

			return operationElement;
		}
	}
}

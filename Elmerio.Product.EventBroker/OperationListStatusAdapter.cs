/*
 * Converts operation-list statuses keyed by list id into XML elements, one element for each pair.
 * Each element carries id, enabled, change-id and state attributes and two child elements. Those
 * children are built by passing every operation and timing entry to OperationStatusAdapter and
 * TimingStatusAdapter. Current-step and total-steps attributes are added only when those nullable
 * values are set.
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
    public class OperationListStatusAdapter : IValueAdapter<XElement, KeyValuePair<Guid, IOperationListStatus>>, IValueAdapter<IEnumerable<XElement>, IEnumerable<KeyValuePair<Guid, IOperationListStatus>>>
    {
        private readonly IValueAdapter<XElement, KeyValuePair<Guid, IOperationStatus>> _OperationStatusAdapter;
        private readonly IValueAdapter<XElement, KeyValuePair<Guid, ITimingStatus>> _TimingStatusAdapter;

        public OperationListStatusAdapter()
        {
            // Both child adapters are created here instead of injected, so the XML format of
            // operations and timings is fixed by those classes.
            _OperationStatusAdapter = new OperationStatusAdapter();
            _TimingStatusAdapter = new TimingStatusAdapter();
        }

        public IEnumerable<XElement> Transform(IEnumerable<KeyValuePair<Guid, IOperationListStatus>> sourceValue)
        {
            // The result is a lazy Select, so elements are rebuilt each time the sequence is
            // enumerated.
            return sourceValue.Select(Transform);
        }

        public XElement Transform(KeyValuePair<Guid, IOperationListStatus> sourceValue)
        {
            IOperationListStatus operationListStatus = sourceValue.Value;

            XElement operationStatesElement = new XElement(OperationStatusAttributes.OperationsElementName);
            // Each operation entry is turned into an element and passed to Add through Visit, so
            // an empty status collection yields an empty operations element.
            operationListStatus.OperationStatuses.Select(_OperationStatusAdapter.Transform).Visit(operationStatesElement.Add);
            XElement timings = new XElement(OperationStatusAttributes.TimingsElementName);
            operationListStatus.TimingStatuses.Select(_TimingStatusAdapter.Transform).Visit(timings.Add);
            // Child elements follow the attributes in the constructor call; the optional step
            // attributes added below are appended after these.
            XElement operationListElement = new XElement(OperationStatusAttributes.OperationListElementName,
                                                           new XAttribute(OperationStatusAttributes.OperationListIdAttributeName, sourceValue.Key),
                                                           new XAttribute(OperationStatusAttributes.OperationListEnabledAttribute,
                                                                          operationListStatus.Enabled),
                                                           operationListStatus.ChangeId.CreateChangeIdAttribute(),
                                                           operationListStatus.State.CreateStateAttribute(),
                                                           operationStatesElement,
                                                           timings);

            // Each step attribute is independent; for example, NumberOfSteps 5 with CurrentStep
            // null yields only the total-steps attribute with value 5.
            if (operationListStatus.CurrentStep != null)
            {
                operationListElement.Add(new XAttribute(OperationStatusAttributes.OperationListCurrentStepAttributeName,
                                                        operationListStatus.CurrentStep.Value));
            }

            if (operationListStatus.NumberOfSteps != null)
            {
                operationListElement.Add(new XAttribute(OperationStatusAttributes.OperationListTotalStepsAttributeName,
                                                        operationListStatus.NumberOfSteps.Value));
            }

            return operationListElement;
        }
    }
}

/*
 * Builds the client-side status of one operation list from an OperationList XML element and
 * returns it keyed by the list's Guid. CreateComponent reads the list's id, enabled flag, state
 * and change id from the element's own attributes. It hands each Operation child under Operations
 * to an inner OperationStatusFactory and each Timing child under Timings to an inner
 * TimingStatusFactory. Both inner factories are created once per instance and reused on every
 * call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Elmerio.Product.EventBroker
{
    using ZenmeDor;

    public class OperationListStatusFactory : IPlugInFactory<KeyValuePair<Guid, IOperationListStatus>, XElement>
    {
        public OperationListStatusFactory()
        {
            _OperationStatusFactory = new OperationStatusFactory();
            _TimingStatusFactory = new TimingStatusFactory();
        }

        public KeyValuePair<Guid, IOperationListStatus> CreateComponent(XElement factoryInformation)
        {
            var operationListId = factoryInformation.AttributeGuidValue(OperationStatusAttributes.OperationListIdAttributeName);
            var operationListEnabled = factoryInformation.AttributeBooleanValue(OperationStatusAttributes.OperationListEnabledAttribute, false);
            var operationListState = factoryInformation.AttributeStateValue<OperationListState>();
            var operationListChangeId = factoryInformation.AttributeChangeId();
            var operationsElements = factoryInformation.Elements(OperationStatusAttributes.OperationsElementName);
            // Elements on the Operations sequence gathers Operation children from every Operations
            // element, so several groups merge into one dictionary; ToDictionary throws on a
            // repeated key, so the pairs first pass through Distinct with the key-value comparer.
            var operations = operationsElements.Elements(OperationStatusAttributes.OperationElementName).Select(_OperationStatusFactory.CreateComponent).Distinct(new KeyValueEqualityComparer<Guid, IOperationStatus>()).ToDictionary(item => item.Key, item => item.Value);

            var timingsElements = factoryInformation.Elements(OperationStatusAttributes.TimingsElementName);
            var timings = timingsElements.Elements(OperationStatusAttributes.TimingElementName).Select(_TimingStatusFactory.CreateComponent).Distinct(new KeyValueEqualityComparer<Guid, ZenmeDor.Extension.ITimingStatus>()).ToDictionary(item => item.Key, item => item.Value);

            // The step count is read as a string with a null fallback because it is optional;
            // int.TryParse returns false for null, empty or non-numeric text.
            var currentStep = factoryInformation.AttributeValue(OperationStatusAttributes.OperationListCurrentStepAttributeName, (string)null);
            int? current = null;
            int currentValue;

            // For example, currentStep="3" gives 3, while a missing attribute or "abc" leaves
            // current null.
            if (int.TryParse(currentStep, out currentValue))
                current = currentValue;

            var totalSteps = factoryInformation.AttributeValue(OperationStatusAttributes.OperationListTotalStepsAttributeName, (string)null);
            int? total = null;
            int totalValue;

            // Parsed the same way as the current step, so a missing or non-numeric totalSteps
            // leaves total null.
            if (int.TryParse(totalSteps, out totalValue))
                total = totalValue;

            return new KeyValuePair<Guid, IOperationListStatus>(operationListId, new OperationListClientStatus(operationListState, operationListChangeId, operationListEnabled, operations, timings, current, total));
        }

        #region Fields

        /// <summary> Used to hold the inner factory used to create operation status objects. </summary>
        private readonly IPlugInFactory<KeyValuePair<Guid, IOperationStatus>, XElement> _OperationStatusFactory;

        /// <summary> Used to hold the inner factory used to create timing status objects. </summary>
        private readonly IPlugInFactory<KeyValuePair<Guid, ZenmeDor.Extension.ITimingStatus>, XElement> _TimingStatusFactory;

        #endregion
    }
}

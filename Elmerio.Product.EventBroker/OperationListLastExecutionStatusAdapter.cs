/*
 * Serializes one run of an operation list as an execution element with begin and end times, an
 * optional stopped-operation id, and an operations child. That child holds one element per
 * operation, built by the per-operation adapter whose output OperationLastExecutionStatusFactory
 * reads back.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using ZenmeDor;

namespace Elmerio.Product.EventBroker
{
	/// <summary>
	/// Converts the <see cref="IOperationListLastExecutionStatus"/> to a <see cref="XElement"/> value.
	/// </summary>
    public class OperationListLastExecutionStatusAdapter
        : IValueAdapter<XElement, IOperationListLastExecutionStatus>
	{
        /// <summary>
        /// Created once in the constructor and used by every Transform call to turn one id and its
        /// attempt map into an operation element.
        /// </summary>
        private readonly IValueAdapter<XElement, KeyValuePair<Guid, IDictionary<int, string>>> _OperationLastExecutionStatusAdapter;

        #region Constructors

		/// <summary>
		/// Constructor.
		/// </summary>
        public OperationListLastExecutionStatusAdapter()
        {
            _OperationLastExecutionStatusAdapter = new OperationLastExecutionStatusAdapter();
        }

        #endregion

		#region Methods

		/// <summary>
		/// Transforms the passed in <see cref="IOperationListLastExecutionStatus"/> to a <see cref="XElement"/>.
		/// </summary>
		public XElement Transform(IOperationListLastExecutionStatus sourceValue)
        {
            var operationsElement = new XElement(OperationStatusAttributes.OperationsElementName);
            sourceValue.OperationExecutionStatus.Visit(operationStatus => operationsElement.Add(_OperationLastExecutionStatusAdapter.Transform(operationStatus)));

			var listResult = new XElement(
				OperationStatusAttributes.OperationExecutionElementName,
				new XAttribute(OperationStatusAttributes.OperationExecutionBeginAttributeName, sourceValue.BeginTime),
				new XAttribute(OperationStatusAttributes.OperationExecutionEndAttributeName, sourceValue.EndTime));
			// The stopped attribute is written only when a stopped operation is recorded, so its
			// absence in the output means none was.
			if (sourceValue.StoppedOperation != null)
			{
				listResult.Add(new XAttribute(OperationStatusAttributes.OperationAttemptStoppedAttributeName, (Guid)sourceValue.StoppedOperation));				
			}
			listResult.Add(operationsElement);

			return listResult;
		}

        #endregion

    }
}

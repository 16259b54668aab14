using System;
using System.Collections.Generic;
using System.Xml.Linq;
using ZenmeDor;

namespace Elmerio.Product.EventBroker
{
    /// <summary>
    /// Writes the status of the Event Broker service as the XML element returned by the management endpoint.
    /// </summary>
    public class EventServiceStatusAdapter : IValueAdapter<XElement, IEventServiceStatus>
    {
        /// <summary>
        /// Writes each operation list status.
        /// </summary>
        private readonly IValueAdapter<IEnumerable<XElement>, IEnumerable<KeyValuePair<Guid, IOperationListStatus>>> _OperationListStatusAdapter;

        /// <summary>
        /// Initializes a new instance of the <see cref="EventServiceStatusAdapter"/> class.
        /// </summary>
        public EventServiceStatusAdapter()
        {
            _OperationListStatusAdapter = new OperationListStatusAdapter();
        }

        /// <summary>
        /// Writes the given status.
        /// </summary>
        /// <param name="sourceValue">The status to write.</param>
        /// <returns>The status element.</returns>
        /// <exception cref="ArgumentNullException">Thrown when <paramref name="sourceValue"/> is null.</exception>
        public XElement Transform(IEventServiceStatus sourceValue)
        {
            if (sourceValue == null)
            {
                throw new ArgumentNullException("sourceValue");
            }

            IOperationEngineStatus operationEngineStatus = sourceValue.OperationEngineStatus;
            return new XElement(
                EventServiceStatusAttributes.EventServiceElementName,
                operationEngineStatus.ChangeId.CreateChangeIdAttribute(),
                operationEngineStatus.State.CreateStateAttribute(),
                new XElement(EventServiceStatusAttributes.OperationListsElementName, _OperationListStatusAdapter.Transform(sourceValue.OperationListStatuses)));
        }
    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using ZenmeDor;

namespace Elmerio.Product.EventBroker
{
    /// <summary>
    /// Reads the status element returned by the management endpoint's GetStatus.
    /// </summary>
    public class EventClientStatusFactory : IPlugInFactory<IEventClientStatus, XElement>
    {
        /// <summary>
        /// Reads each operation list status.
        /// </summary>
        private readonly IPlugInFactory<KeyValuePair<Guid, IOperationListStatus>, XElement> _OperationListStatusFactory;

        /// <summary>
        /// Initializes a new instance of the <see cref="EventClientStatusFactory"/> class.
        /// </summary>
        public EventClientStatusFactory()
        {
            _OperationListStatusFactory = new OperationListStatusFactory();
        }

        /// <summary>
        /// Reads the given status element.
        /// </summary>
        /// <param name="factoryInformation">The status element.</param>
        /// <returns>The status it holds.</returns>
        /// <exception cref="ArgumentNullException">Thrown when <paramref name="factoryInformation"/> is null.</exception>
        public IEventClientStatus CreateComponent(XElement factoryInformation)
        {
            if (factoryInformation == null)
            {
                throw new ArgumentNullException("factoryInformation");
            }

            var changeId = factoryInformation.AttributeChangeId();
            var state = factoryInformation.AttributeStateValue<EngineState>();
            var operationEngineStatus = new OperationEngineClientStatus(new EngineStatus(changeId), state);

            IDictionary<Guid, IOperationListStatus> operationListStatuses = factoryInformation
                .Elements(EventServiceStatusAttributes.OperationListsElementName)
                .Elements(OperationStatusAttributes.OperationListElementName)
                .Select(_OperationListStatusFactory.CreateComponent)
                .ToDictionary(pair => pair.Key, pair => pair.Value);

            return new EventClientStatus(operationEngineStatus, operationListStatuses);
        }
    }
}

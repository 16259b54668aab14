using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Xml.Linq;
using Elmerio.Notification;
using ZenmeDor;

namespace Elmerio.Product.EventBroker
{
    /// <summary>
    /// The management endpoint of the Event Broker service: every operation of the management studio.
    /// </summary>
    [ServiceContract]
    public interface IEventServiceCollector : IRemotingNotificationSerializationCollector, IAgentEngineCollector, IOperationEngineCollector, IGroupEngineCollector, ILoggingEngineCollector, ILicensingEngineCollector, IAlertEngineCollector
    {
        /// <summary>
        /// Tests the connection.
        /// </summary>
        [OperationContract]
        bool TestConnection();

        /// <summary>
        /// Gets the current service processes.
        /// </summary>
        [OperationContract]
        IEnumerable<IServiceProcessDetail> GetCurrentServiceProcesses();

        /// <summary>
        /// Gets the status.
        /// </summary>
        [OperationContract]
        XElement GetStatus();

        /// <summary>
        /// Queues the job.
        /// </summary>
        [OperationContract]
        void QueueJob(XElement jobDetails);

        /// <summary>
        /// Gets the authorization structure.
        /// </summary>
        [OperationContract]
        XElement GetAuthorizationStructure();

        /// <summary>
        /// Gets the authorization roles.
        /// </summary>
        [OperationContract]
        XElement GetAuthorizationRoles();
    }
}

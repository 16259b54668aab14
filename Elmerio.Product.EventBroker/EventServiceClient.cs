/*
 * Presents an IEventServiceCollector as a typed client, converting between domain objects and
 * XElement payloads on the way in and out. Reads go collector → XElement → a factory's
 * CreateComponent → object, and writes go object → an adapter's Transform → XElement → collector.
 * The constructor builds every adapter and factory once and keeps them in readonly fields that all
 * calls share. Agent queries wrap a request object as XML, send it through ExecuteAgainstAgent and
 * parse the reply with a matching factory. Most other members pass their arguments and results to
 * the collector unchanged.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using ZenmeDor;
using ZenmeDor.Extension;
using Elmerio.Notification;

namespace Elmerio.Product.EventBroker
{
    /// <summary>
    /// Extension Components.EventServices
    /// This event service client allows the calling party to communicate with the Event Service to fullfil operations
    /// This is an abstraction layer for feature specific communication mechanisms (i.e. wcf)
    /// </summary>
    public class EventServiceClient : IEventServiceClient
    {
        /// <summary>
        /// Every public member ends in a call on this collector; it is set once in the constructor
        /// and is never null afterwards.
        /// </summary>
        private readonly IEventServiceCollector _Collector;

        private readonly IPlugInFactory<IEventClientStatus, XElement> _EventClientStatusFactory;

        private readonly IValueAdapter<XElement, IOperationConfigurationInformation> _OperationConfigurationAdapter;

        private readonly IValueAdapter<XElement, ICheckOperationConfigurationInformation> _CheckOperationConfigurationAdapter;

        private readonly IPlugInFactory<IOperationFactoryDetails, XElement> _OperationFactoryDetailsFactory;

        private readonly IValueAdapter<XElement, IOperationListInformation> _OperationListInformationAdapter;

        private readonly IPlugInFactory<IOperationListInformation, XElement> _OperationListInformationFactory;

        /// <summary>
        /// Indexed by the runtime type of an ITiming to pick the adapter that turns that timing
        /// into XML.
        /// </summary>
        private readonly TimingAdapterDictionary _TimingAdapterDictionary;

        private readonly IValueAdapter<XElement, IFIMAgentGetManagementAgentsRequest> _FIMAgentGetManagementAgentsRequestAdapter;

        private readonly IPlugInFactory<IFIMAgentGetManagementAgentsResponse, XElement> _FIMAgentGetManagementAgentsResponseFactory;

        private readonly IValueAdapter<XElement, IFIMAgentGetRunProfileForMARequest> _FIMAgentGetRunProfileForMARequestAdapter;

        private readonly IPlugInFactory<IFIMAgentGetRunProfileForMAResponse, XElement> _FIMAgentGetRunProfileForMAResponseFactory;

        private readonly IValueAdapter<XElement, IFIMAgentRefreshRequest> _FIMAgentRefreshRequestAdapter;

        /// <summary>
        /// Builds the Operations tree of an operation list from an OperationInformation that pairs
        /// the list id with the list's XML element.
        /// </summary>
        private readonly IPlugInFactory<ITree<IOperationConfigurationInformation>, IOperationInformation
            > _OperationConfigurationTreeFactory;

        private readonly IValueAdapter<XElement, IIdentityBrokerAgentGetAdaptersRequest>
            _IdentityBrokerAgentGetAdaptersRequestAdapter;

        private readonly IPlugInFactory<IdentityBrokerAgentGetAdaptersResponse, XElement>
            _IdentityBrokerAgentGetAdaptersResponseFactory;

        /// <summary>
        /// Only the collector is supplied by the caller; every converter is constructed here, so
        /// swapping one means editing this constructor.
        /// </summary>
        public EventServiceClient(IEventServiceCollector collector)
        {
            // Checked first so a missing collector fails here and not as a NullReferenceException
            // on the first call.
            if (collector == null)
                throw new ArgumentNullException("collector");

            _Collector = collector;

            // These two adapter instances are kept in fields and also handed to the list adapter,
            // so operations written alone and operations written as part of a whole list use the
            // same instances.
            var checkOperationInformationAdapter = new CheckOperationInformationAdapter();
            var operationInformationAdapter = new OperationInformationAdapter();
            _OperationConfigurationAdapter = operationInformationAdapter;
            _CheckOperationConfigurationAdapter = checkOperationInformationAdapter;

            _OperationListInformationAdapter =
                new OperationListInformationAdapter(operationInformationAdapter, checkOperationInformationAdapter);

            _TimingAdapterDictionary = new TimingAdapterDictionary();
            _OperationFactoryDetailsFactory = new OperationFactoryDetailsFactory();
            _EventClientStatusFactory = new EventClientStatusFactory();
            _OperationListInformationFactory = new OperationListInformationFactory();
            // The tree factory is given its own OperationConfigurationInformationFactory rather
            // than sharing one with another field.
            _OperationConfigurationTreeFactory = new OperationConfigurationTreeFactory(
                new OperationConfigurationInformationFactory());

            _FIMAgentGetManagementAgentsRequestAdapter = new FIMAgentGetManagementAgentsRequestAdapter();
            _FIMAgentGetManagementAgentsResponseFactory = new FIMAgentGetManagementAgentsResponseFactory();

            _FIMAgentGetRunProfileForMARequestAdapter = new FIMAgentGetRunProfileForMARequestAdapter();
            _FIMAgentGetRunProfileForMAResponseFactory = new FIMAgentGetRunProfileForMAResponseFactory();

            _FIMAgentRefreshRequestAdapter = new FIMAgentRefreshRequestAdapter();

            _IdentityBrokerAgentGetAdaptersRequestAdapter = new IdentityBrokerAgentGetAdaptersRequestAdapter();
            _IdentityBrokerAgentGetAdaptersResponseFactory = new IdentityBrokerAgentGetAdaptersResponseFactory();
        }

        #region IEventServiceClient Members

        /// <summary>
        /// The collector returns the status as raw XML; the status factory turns it into the typed
        /// object.
        /// </summary>
        public IEventClientStatus GetStatus()
        {
            XElement response = _Collector.GetStatus();
            return _EventClientStatusFactory.CreateComponent(response);
        }

        public OperationListLastExecutionStatus GetOperationListCurrentExecutionStatus(Guid operationListId)
        {
            return _Collector.GetOperationListCurrentExecutionStatus(operationListId);
        }

        public OperationListLastExecutionStatus GetOperationListLastExecutionStatus(Guid operationListId)
        {
            return _Collector.GetOperationListLastExecutionStatus(operationListId);
        }

        /// <summary>
        /// The collector call runs at once, but TransformOperationLists is an iterator, so no list
        /// is converted until the result is enumerated.
        /// </summary>
        public IEnumerable<IOperationListInformation> GetAllOperationLists()
        {
            IEnumerable<XElement> responses = _Collector.GetAllOperationLists();
            return TransformOperationLists(responses);
        }

        /// <summary>
        /// Lazily converts each list element: the list factory builds the object, then its
        /// Operations is replaced by a tree built from the same element and the Id the factory just
        /// read. Enumerating the result twice runs the factories twice and yields new objects each
        /// time.
        /// </summary>
        private IEnumerable<IOperationListInformation> TransformOperationLists(IEnumerable<XElement> operationLists)
        {
            foreach (XElement operationListElement in operationLists)
            {
                IOperationListInformation operationList = _OperationListInformationFactory.CreateComponent(operationListElement);

                // Done after CreateComponent because the tree needs operationList.Id, which only
                // exists once the factory has read the element.
                operationList.Operations = _OperationConfigurationTreeFactory.CreateComponent(
                    new OperationInformation(operationList.Id, operationListElement));        

                yield return operationList;
            }
        }

        /// <summary>
        /// Same lazy conversion as GetAllOperationLists; an empty id sequence is passed to the
        /// collector as is.
        /// </summary>
        public IEnumerable<IOperationListInformation> GetOperationLists(IEnumerable<Guid> operationListIds)
        {
            IEnumerable<XElement> responses = _Collector.GetOperationLists(operationListIds);

            return TransformOperationLists(responses);
        }

        /// <summary>
        /// Converted eagerly, unlike the multi-list methods, and the tree is keyed by the requested
        /// id rather than by the Id the factory reads from the response.
        /// </summary>
        public IOperationListInformation GetOperationList(Guid id)
        {
            XElement response = _Collector.GetOperationList(id);

            IOperationListInformation operationList = _OperationListInformationFactory.CreateComponent(response);

            operationList.Operations = _OperationConfigurationTreeFactory.CreateComponent(
                    new OperationInformation(id, response));

            return operationList;
        }


        public void RunOperationList(Guid id)
        {
            _Collector.RunOperationList(id);
        }

        public void ToggleOperationListEnabled(Guid id, bool enabled)
        {
            _Collector.ToggleOperationListEnabled(id, enabled);
        }

        /// <summary>
        /// The list adapter turns the whole list, including its operations and check operation,
        /// into one XElement before the collector sees it.
        /// </summary>
        public void AddOperationList(IOperationListInformation operationListInformation)
        {
            _Collector.AddOperationList(_OperationListInformationAdapter.Transform(operationListInformation));
        }

        public void UpdateOperationList(IOperationListInformation operationListInformation)
        {
            _Collector.UpdateOperationList(_OperationListInformationAdapter.Transform(operationListInformation));
        }

        /// <summary>
        /// Skeleton lists skip XML conversion and go to the collector as the object itself.
        /// </summary>
        public void AddSkeletonOperationList(BasicOperationListInformation operationList)
        {
            _Collector.AddSkeletonOperationList(operationList);
        }
        public void UpdateSkeletonOperationList(BasicOperationListInformation operationList)
        {
            _Collector.UpdateSkeletonOperationList(operationList);
        }

        public void DeleteOperationList(Guid id)
        {
            _Collector.DeleteOperationList(id);
        }

        /// <summary>
        /// The check operation is converted with the check-operation adapter; the lambda captures
        /// operationListId so the helper can stay independent of which collector method runs.
        /// </summary>
        public void SetCheckOperation(Guid operationListId, ICheckOperationConfigurationInformation operation)
        {
            AdaptedCheckOperationAction(operation,
                adaptedOperation => _Collector.SetCheckOperation(operationListId, adaptedOperation));
        }

        public void RemoveCheckOperation(Guid operationListId)
        {
            _Collector.RemoveCheckOperation(operationListId);
        }

        /// <summary>
        /// All six add, update and insert methods share this shape: the operation is converted
        /// first, then the captured collector call receives the XElement; if Transform throws, the
        /// collector is not called.
        /// </summary>
        public void AddOperation(Guid operationListId, IOperationConfigurationInformation operation)
        {
            AdaptedOperationAction(operation,
                adaptedOperation => _Collector.AddOperation(operationListId, adaptedOperation));
        }

        /// <summary>
        /// oldOperationId is passed separately, so the converted operation may carry a different id
        /// from the one it replaces.
        /// </summary>
        public void UpdateOperation(Guid operationListId, Guid oldOperationId,
                                    IOperationConfigurationInformation operation)
        {
            AdaptedOperationAction(operation,
                adaptedOperation => _Collector.UpdateOperation(operationListId, oldOperationId, adaptedOperation));
        }

        public void AddNextOperation(Guid operationListId, Guid parentOperationId,
                                     IOperationConfigurationInformation operation)
        {
            AdaptedOperationAction(operation,
                adaptedOperation => _Collector.AddNextOperation(operationListId, parentOperationId, adaptedOperation));
        }

        public void AddChildOperation(Guid operationListId, Guid parentOperationId,
                                      IOperationConfigurationInformation operation)
        {
            AdaptedOperationAction(operation,
                adaptedOperation => _Collector.AddChildOperation(operationListId, parentOperationId, adaptedOperation));
        }

        public void InsertNextOperation(Guid operationListId, Guid parentOperationId,
                                     IOperationConfigurationInformation operation)
        {
            AdaptedOperationAction(operation,
                adaptedOperation => _Collector.InsertNextOperation(operationListId, parentOperationId, adaptedOperation));
        }

        public void InsertChildOperation(Guid operationListId, Guid parentOperationId,
                                      IOperationConfigurationInformation operation)
        {
            AdaptedOperationAction(operation,
                adaptedOperation => _Collector.InsertChildOperation(operationListId, parentOperationId, adaptedOperation));
        }

        public void DeleteOperation(Guid operationListId, Guid operationId)
        {
            _Collector.DeleteOperation(operationListId, operationId);
        }

        public void PromoteOperation(Guid operationListId, Guid operationId)
        {
            _Collector.PromoteOperation(operationListId, operationId);
        }

        public void DemoteOperation(Guid operationListId, Guid operationId)
        {
            _Collector.DemoteOperation(operationListId, operationId);
        }

        public void MoveOperationUp(Guid operationListId, Guid operationId)
        {
            _Collector.MoveOperationUp(operationListId, operationId);
        }

        public void MoveOperationNext(Guid operationListId, Guid operationId)
        {
            _Collector.MoveOperationNext(operationListId, operationId);
        }

        public void SwapOperationValue(Guid operationListId, Guid firstOperationId, Guid secondOperationId)
        {
            _Collector.SwapOperationValue(operationListId, firstOperationId, secondOperationId);
        }

        /// <summary>
        /// The null check must come before GetType, which would otherwise throw a
        /// NullReferenceException instead of the ArgumentNullException.
        /// </summary>
        public void AddNewTiming(Guid operationListId, ITiming timing)
        {
            if (timing == null)
                throw new ArgumentNullException("timing");

            // The adapter is chosen by the exact runtime type of the timing, not by the ITiming
            // interface.
            var adapter = _TimingAdapterDictionary[timing.GetType()];

            _Collector.AddNewTiming(operationListId, adapter.Transform(timing));
        }

        /// <summary>
        /// Same lookup and conversion as AddNewTiming, sent to the update call instead.
        /// </summary>
        public void UpdateExistingTiming(Guid operationListId, ITiming timing)
        {
            if (timing == null)
                throw new ArgumentNullException("timing");

            var adapter = _TimingAdapterDictionary[timing.GetType()];

            _Collector.UpdateExistingTiming(operationListId, adapter.Transform(timing));
        }

        public void DeleteTiming(Guid operationListId, Guid timingId)
        {
            _Collector.DeleteTiming(operationListId, timingId);
        }

        public IEnumerable<IGroup> GetGroups()
        {
            return _Collector.GetGroups();
        }

        public IGroupContents GetGroupContents(Guid groupId)
        {
            return _Collector.GetGroupContents(groupId);
        }

        public Guid AddGroup(GroupInformation group)
        {
            return _Collector.AddGroup(group);
        }

        public void UpdateGroup(Group group)
        {
            _Collector.UpdateGroup(group);
        }

        public void RemoveGroup(Guid id)
        {
            _Collector.RemoveGroup(id);
        }

        public void SetGroupOnOperationList(Guid operationListId, Guid groupId)
        {
            _Collector.SetGroupOnOperationList(operationListId, groupId);
        }

        public void SetTriggerGroupOnOperationList(Guid operationListId, Guid groupId)
        {
            _Collector.SetTriggerGroupOnOperationList(operationListId, groupId);
        }

        public void RemoveGroupFromOperationList(Guid operationListId, Guid groupId)
        {
            _Collector.RemoveGroupFromOperationList(operationListId, groupId);
        }

        public IEnumerable<AgentInformation> GetAgents()
        {
            return _Collector.GetAgents();
        }

        /// <summary>
        /// This overload maps to the collector's GetAgentsOfType; the type string is passed through
        /// unchanged.
        /// </summary>
        public IEnumerable<AgentInformation> GetAgents(string type)
        {
            return _Collector.GetAgentsOfType(type);
        }

        /// <summary>
        /// Agent information is sent as an object, not XML, after the null check.
        /// </summary>
        public void AddAgent(AgentInformation agentInformation)
        {
            if (agentInformation == null)
                throw new ArgumentNullException("agentInformation");

            _Collector.AddAgent(agentInformation);
        }

        public void UpdateAgent(AgentInformation agentInformation)
        {
            if (agentInformation == null)
                throw new ArgumentNullException("agentInformation");

            _Collector.UpdateAgent(agentInformation);
        }

        public void RemoveAgent(Guid agentId)
        {
            _Collector.RemoveAgent(agentId);
        }

        /// <summary>
        /// Select is lazy, so each XElement is turned into IOperationFactoryDetails only as the
        /// result is enumerated.
        /// </summary>
        public IEnumerable<IOperationFactoryDetails> GetSupportedPlugInOperations()
        {
            IEnumerable<XElement> responses = _Collector.GetSupportedPlugInOperations();

            return responses.Select(_OperationFactoryDetailsFactory.CreateComponent);
        }

        public void StartScheduler()
        {
            _Collector.StartScheduler();
        }

        public void StopScheduler()
        {
            _Collector.StopScheduler();
        }

        public XElement GetAuthorizationStructure()
        {
            return _Collector.GetAuthorizationStructure();
        }

        public XElement GetAuthorizationRoles()
        {
            return _Collector.GetAuthorizationRoles();
        }

        /// <summary>
        /// Agent query pattern: build a request object, convert it to XML, run it against the agent
        /// with agentId through ExecuteAgainstAgent, then parse the XML reply and return one
        /// property of it.
        /// </summary>
        public Dictionary<string, Guid> GetManagementAgentNames(Guid agentId)
        {
            var requestObject = new FIMAgentGetManagementAgentsRequest();

            var requestObjectXml = _FIMAgentGetManagementAgentsRequestAdapter.Transform(requestObject);

            var responseXml = _Collector.ExecuteAgainstAgent(agentId, requestObjectXml);

            var responseObject = _FIMAgentGetManagementAgentsResponseFactory.CreateComponent(responseXml);

            return responseObject.ManagementAgentNames;
        }

        public Dictionary<string, Guid> GetManagementAgentRunProfiles(Guid agentId, Guid managementAgentId)
        {
            // The management agent id travels inside the request object; agentId picks which agent
            // runs it.
            var requestObject = new FIMAgentGetRunProfileForMARequest(managementAgentId);

            var requestObjectXml = _FIMAgentGetRunProfileForMARequestAdapter.Transform(requestObject);

            var responseXml = _Collector.ExecuteAgainstAgent(agentId, requestObjectXml);

            var responseObject = _FIMAgentGetRunProfileForMAResponseFactory.CreateComponent(responseXml);

            return responseObject.RunProfileNames;
        }

        /// <summary>
        /// Same request/response round trip as GetManagementAgentNames, using the Identity Broker
        /// adapters request and returning the adapter id/name pairs.
        /// </summary>
        public IEnumerable<KeyValuePair<Guid, string>> GetIdentityBrokerAdapters(Guid agentId)
        {
            var requestObject = new IdentityBrokerAgentGetAdaptersRequest();

            var requestObjectXml = _IdentityBrokerAgentGetAdaptersRequestAdapter.Transform(requestObject);

            var responseXml = _Collector.ExecuteAgainstAgent(agentId, requestObjectXml);

            var responseObject = _IdentityBrokerAgentGetAdaptersResponseFactory.CreateComponent(responseXml);

            return responseObject.Adapters;
        }

        /// <summary>
        /// The agent's reply is discarded; only the request is sent.
        /// </summary>
        public void RefreshAgent(Guid agentId)
        {
            var requestObject = new FIMAgentRefreshRequest();

            var requestObjectXml = _FIMAgentRefreshRequestAdapter.Transform(requestObject);

            _Collector.ExecuteAgainstAgent(agentId, requestObjectXml);
        }

        public EventBrokerLicenseSummary GetLicenseSummary()
        {
            return _Collector.GetLicenseSummary();
        }

        public int GetLogCount(DateTime date)
        {
            return _Collector.GetLogCount(date);
        }

        public int GetCurrentLogCount()
        {
            return _Collector.GetCurrentLogCount();
        }

        public int GetLogSearchCount(DateTime date, string search)
        {
            return _Collector.GetLogSearchCount(date, search);
        }

        public int GetCurrentLogSearchCount(string search)
        {
            return _Collector.GetCurrentLogSearchCount(search);
        }

        /// <summary>
        /// skip and take are passed to the collector, so paging happens on the collector side
        /// before the stream returns.
        /// </summary>
        public IEnumerable<ILogEntry> ReadLogSearchSkipTake(DateTime date, string search, int skip, int take)
        {
            return
                ReadLogAction(() => _Collector.ReadLogSearchSkipTake(date, search, skip, take));
        }

        public IEnumerable<ILogEntry> ReadLogSearch(DateTime date, string search)
        {
            return
                ReadLogAction(() => _Collector.ReadLogSearch(date, search));
        }

        public IEnumerable<ILogEntry> ReadLogSkipTake(DateTime date, int skip, int take)
        {
            return
                ReadLogAction(() => _Collector.ReadLogSkipTake(date, skip, take));
        }

        public IEnumerable<ILogEntry> ReadLog(DateTime date)
        {
            return
                ReadLogAction(() => _Collector.ReadLog(date));
        }

        /// <summary>
        /// Calls the delegate at once and hands the returned stream to EnumerableStreamWriter,
        /// which reads LogEntry items and exposes them as ILogEntry.
        /// </summary>
        private static IEnumerable<ILogEntry> ReadLogAction(Func<Stream> collectorAction)
        {
            return EnumerableStreamWriter<ILogEntry, LogEntry>.ReadMessage(collectorAction());
        }

        public IEnumerable<DateTime> GetAvailableLogFileDates()
        {
            return _Collector.GetAvailableLogFileDates();
        }

        public LoggingEngineConfigurationInformation GetLoggingEngineConfiguration()
        {
            return _Collector.GetLoggingEngineConfiguration();
        }

        public void SaveLoggingEngineConfiguration(LoggingEngineConfigurationInformation configurationInformation)
        {
            _Collector.SaveLoggingEngineConfiguration(configurationInformation);
        }

        public Stream DownloadLogFile(DateTime date)
        {
            return _Collector.DownloadLogFile(date);
        }

        /// <summary>
        /// Forwarded to the collector's SubmitNewLicense; the bytes are passed as given.
        /// </summary>
        public void SubmitLicenseFile(byte[] licenseFileStream)
        {
            _Collector.SubmitNewLicense(licenseFileStream);
        }

        public Dictionary<string, string> GetOperations()
        {
            return _Collector.GetOperations();
        }

        public Dictionary<string, string> GetCheckOperations()
        {
            return _Collector.GetCheckOperations();
        }

        public void AutoConfigureForFIMAgent(Guid agentId)
        {
            _Collector.AutoConfigureForFIMAgent(agentId);
        }

        public AlertInformation[] GetCurrentAlerts()
        {
            return _Collector.GetCurrentAlerts();
        }

        public void CopyOperationList(Guid sourceOperationListId, string newOperationListName)
        {
            _Collector.CopyOperationList(sourceOperationListId, newOperationListName);
        }

        /// <summary>
        /// The collector's nested byte arrays are returned unchanged.
        /// </summary>
        public byte[][] CollectRemotingNotifications(Guid remotingClientId)
        {
            return _Collector.CollectRemotingNotifications(remotingClientId);
        }

        public bool TestConnection()
        {
            return _Collector.TestConnection();
        }

        public IEnumerable<IServiceProcessDetail> GetCurrentServiceProcesses()
        {
            return _Collector.GetCurrentServiceProcesses();
        }

        #endregion

        #region ToXml Extraction

        /// <summary>
        /// Converts the operation with the operation adapter, then hands the XElement to the
        /// callback, which decides which collector method receives it.
        /// </summary>
        private void AdaptedOperationAction(IOperationConfigurationInformation operation,
                                            Action<XElement> operationAction)
        {
            XElement adaptedOperation = _OperationConfigurationAdapter.Transform(operation);
            // Apply our transformed element to the operation record
            operationAction(adaptedOperation);
        }

        /// <summary>
        /// Same as AdaptedOperationAction but uses the check-operation adapter for check
        /// operations.
        /// </summary>
        private void AdaptedCheckOperationAction(ICheckOperationConfigurationInformation operation,
                                                 Action<XElement> operationAction)
        {
            XElement adaptedOperation = _CheckOperationConfigurationAdapter.Transform(operation);
            // Apply our transformed element to the operation record
            operationAction(adaptedOperation);
        }

        #endregion
    }
}

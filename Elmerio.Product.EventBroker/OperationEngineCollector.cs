using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Xml.Linq;
using ZenmeDor;
using ZenmeDor.Extension;

namespace Elmerio.Product.EventBroker
{
    /// <summary>
    ///   Adapts XML requests and forwards them to the operation engine.
    /// </summary>
    public partial class OperationEngineCollector : IOperationEngineCollector
    {
        #region Fields (6)

        /// <summary>
        /// Turns XML into group contents; it is assigned in the constructor but no method of this
        /// class reads it.
        /// </summary>
        private readonly IValueAdapter<XElement, IGroupContents> _GroupContentsAdapter;

        private readonly IOperationEngine _OperationEngine;

        /// <summary>
        /// Turns XML into plug-in factory details; it is assigned in the constructor but no method
        /// of this class reads it.
        /// </summary>
        private readonly IValueAdapter<XElement, IOperationFactoryDetails> _OperationFactoryDetailsAdapter;

        private readonly IValueAdapter<XElement, IOperationListInformation> _OperationListInformationAdapter;

        private readonly IPlugInFactory<IOperationListInformation, XElement> _OperationListInformationFactory;

        /// <summary>
        ///   Builds the operation tree of a list from its XML.
        /// </summary>
        private readonly IOperationConfigurationTreeFactory _OperationConfigurationTreeFactory;

        /// <summary>
        /// Builds ITiming objects from timing XML for AddNewTiming and UpdateExistingTiming.
        /// </summary>
        private readonly ITimingFactory _TimingGenerator;

        #endregion Fields

        #region Constructors (1)

        /// <summary>
        ///   Initializes a new instance of the <see cref="OperationEngineCollector" /> class.
        /// </summary>
        /// <param name="operationEngine">The operation engine object.</param>
        /// <exception cref="System.ArgumentNullException">operationEngine</exception>
        public OperationEngineCollector(IOperationEngine operationEngine)
        {
            // The engine is the only collaborator passed in and every public method forwards to
            // it, so a null engine is rejected here rather than at the first call.
            if (operationEngine == null)
            {
                throw new ArgumentNullException("operationEngine");
            }

            _OperationEngine = operationEngine;
            // The list adapter is built once here from an operation adapter and a check-operation
            // adapter, so every GetOperationList call reuses the same pair instead of rebuilding
            // them per request.
            _OperationListInformationAdapter = new OperationListInformationAdapter(new OperationInformationAdapter(),
                                                                                                   new
                                                                                                       CheckOperationInformationAdapter
                                                                                                       ());

            _OperationListInformationFactory = new OperationListInformationFactory();

            // The list factory reads no operations, so the tree is built from the same XML, as the client does.
            _OperationConfigurationTreeFactory = new OperationConfigurationTreeFactory(new OperationConfigurationInformationFactory());

            _OperationFactoryDetailsAdapter = new OperationFactoryDetailsAdapter();

            _GroupContentsAdapter = new GroupContentsAdapter();

            _TimingGenerator = new TimingGenerator();
        }

        #endregion Constructors

        #region Properties (1)

        /// <summary>
        ///   Operation engine object.
        /// </summary>
        public IOperationEngine OperationEngine
        {
            get { return _OperationEngine; }
        }

        #endregion Properties

        #region Methods (41)

        // Public Methods (39) 

        /// <summary>
        ///   Adds the new timing.
        /// </summary>
        /// <param name="operationListId">The operation list id.</param>
        /// <param name="timing">The timing.</param>
        public void AddNewTiming(Guid operationListId, XElement timing)
        {
            if (timing == null)
            {
                throw new ArgumentNullException("timing");
            }

            // The XML is turned into a timing before the engine sees it, so the engine only ever
            // receives ITiming objects, never raw XML.
            ITiming newTiming = _TimingGenerator.CreateComponent(timing);

            _OperationEngine.AddNewTiming(operationListId, newTiming);
        }

        /// <summary>
        ///   Sets the check operation.
        /// </summary>
        /// <param name="operationListId">The operation list id.</param>
        /// <param name="operation">The operation.</param>
        public void SetCheckOperation(Guid operationListId, XElement operation)
        {
            // Check operations go through their own factory, because the engine's
            // SetCheckOperation takes the check-operation configuration type rather than the
            // ordinary one.
            AdaptedCheckOperationAction(operationListId, operation,
                (actionedOperation) => _OperationEngine.SetCheckOperation(operationListId, actionedOperation));
        }

        /// <summary>
        ///   Adds the operation.
        /// </summary>
        /// <param name="operationListId">The operation list id.</param>
        /// <param name="operation">The operation.</param>
        public void AddOperation(Guid operationListId, XElement operation)
        {
            // The add, insert and update methods share one path, so an operation XML is always
            // wrapped with its list id before the factory reads it.
            AdaptedOperationAction(operationListId, operation,
                (actionedOperation) => _OperationEngine.AddOperation(operationListId, actionedOperation));
        }

        /// <summary>
        ///   Adds the skeleton operation list.
        /// </summary>
        /// <param name="operationList">The operation list.</param>
        public void AddSkeletonOperationList(BasicOperationListInformation operationList)
        {
            // A skeleton list is already an engine object, so it goes to the engine without any
            // XML conversion.
            _OperationEngine.AddOperationList(operationList);
        }

        /// <summary>
        ///   Add the operation list.
        /// </summary>
        /// <param name="operationListXML">The operation list XML.</param>
        public void AddOperationList(XElement operationListXML)
        {
            if (operationListXML == null)
            {
                throw new ArgumentNullException("operationListXML");
            }

            // The factory builds the whole list, including its steps, checks and timings, from a
            // single XML element.
            IOperationListInformation elmerioOperationList = _OperationListInformationFactory.CreateComponent(
                operationListXML);
            elmerioOperationList.Operations = _OperationConfigurationTreeFactory.CreateComponent(
                new OperationInformation(elmerioOperationList.Id, operationListXML));

            _OperationEngine.AddOperationList(elmerioOperationList);
        }

        /// <summary>
        ///   Adds the child operation.
        /// </summary>
        /// <param name="operationListId">The operation list id.</param>
        /// <param name="parentOperationId">The parent operation id.</param>
        /// <param name="operation">The operation.</param>
        public void AddChildOperation(Guid operationListId, Guid parentOperationId, XElement operation)
        {
            AdaptedOperationAction(operationListId, operation,
                (actionedOperation) =>
                _OperationEngine.AddChildOperation(operationListId, parentOperationId, actionedOperation));
        }

        /// <summary>
        ///   Adds the next operation.
        /// </summary>
        /// <param name="operationListId">The operation list id.</param>
        /// <param name="parentOperationId">The parent operation id.</param>
        /// <param name="operation">The operation.</param>
        public void AddNextOperation(Guid operationListId, Guid parentOperationId, XElement operation)
        {
            AdaptedOperationAction(operationListId, operation,
                (actionedOperation) =>
                _OperationEngine.AddNextOperation(operationListId, parentOperationId, actionedOperation));
        }

        /// <summary>
        ///   Copies the operation list.
        /// </summary>
        /// <param name="sourceOperationListId">The source operation list id.</param>
        /// <param name="newOperationListName">New name of the operation list.</param>
        public void CopyOperationList(Guid sourceOperationListId, string newOperationListName)
        {
            // GetOperation List can return null (see GetOperationList below), but this method has
            // no guard, so an unknown source id fails at the next line.
            IOperationListInformation originalOperation = _OperationEngine.GetOperationList(sourceOperationListId);

            // The timings are copied before new keys are set, so the keys are changed on the copy
            // and not on the timings the source list still holds.
            ITiming[] clonedTimings = originalOperation.Schedule.Timings.Values.Clone().ToArray();

            // Every copied timing gets a fresh Guid, so deleting or updating a timing by id only
            // ever matches one list.
            clonedTimings.Visit(timing => timing.SetKey(Guid.NewGuid()));

            var schedule = new OperationListSchedule(clonedTimings);

            // The operation tree is rebuilt from the source list's XML, so the new ids are written
            // onto the copy's own operations and the source keeps its tree.
            ITree<IOperationConfigurationInformation> operations = _OperationConfigurationTreeFactory.CreateComponent(
                new OperationInformation(originalOperation.Id, _OperationListInformationAdapter.Transform(originalOperation)));

            operations.Walk(operation => operation.OperationId = Guid.NewGuid());

            // The copy gets a new list id and the given name. Comment, flags, group sets and XML
            // configuration are passed as references taken from the source.
            var newOperationList = new OperationListInformation(Guid.NewGuid(), newOperationListName,
                originalOperation.Comment, schedule, originalOperation.QueueMissed, originalOperation.RunOnStartup,
                originalOperation.Enabled, originalOperation.Groups, originalOperation.TriggerGroups,
                originalOperation.XmlConfiguration) { Operations = operations };

            _OperationEngine.AddOperationList(newOperationList);
        }

        /// <summary>
        ///   Deletes the operation.
        /// </summary>
        /// <param name="operationListId">The operation list id.</param>
        /// <param name="operationId">The operation id.</param>
        public void DeleteOperation(Guid operationListId, Guid operationId)
        {
            _OperationEngine.DeleteOperation(operationListId, operationId);
        }

        /// <summary>
        ///   Deletes the operation list.
        /// </summary>
        /// <param name="id">The id.</param>
        public void DeleteOperationList(Guid id)
        {
            _OperationEngine.DeleteOperationList(id);
        }

        /// <summary>
        ///   Deletes the timing.
        /// </summary>
        /// <param name="operationListId">The operation list id.</param>
        /// <param name="timingId">The timing id.</param>
        public void DeleteTiming(Guid operationListId, Guid timingId)
        {
            _OperationEngine.DeleteTiming(operationListId, timingId);
        }

        /// <summary>
        ///   Demotes the operation.
        /// </summary>
        /// <param name="operationListId">The operation list id.</param>
        /// <param name="operationId">The operation id.</param>
        public void DemoteOperation(Guid operationListId, Guid operationId)
        {
            _OperationEngine.DemoteOperation(operationListId, operationId);
        }

        /// <summary>
        ///   Removes the agent from the operations.
        /// </summary>
        /// <param name="agentId">The agent id.</param>
        public void RemoveOperationAgents(Guid agentId)
        {
            _OperationEngine.RemoveOperationAgents(agentId);
        }


        /// <summary>
        ///   Removes the agent from an operation.
        /// </summary>
        /// <param name="operationListId">The operation list id.</param>
        /// <param name="operationId">The operation id.</param>
        /// <param name="agentId">The agent id.</param>
        public void RemoveAgentFromOperation(Guid operationListId, Guid operationId, Guid agentId)
        {
            _OperationEngine.RemoveAgentFromOperation(operationListId, operationId, agentId);
        }

        /// <summary>
        ///  Get the current execution status for a operation list.
        /// </summary>
        /// <param name="operationListId">The operation list id.</param>
        /// <returns>The current execution status</returns>
        public OperationListLastExecutionStatus GetOperationListCurrentExecutionStatus(Guid operationListId)
        {
            return _OperationEngine.GetOperationListCurrentExecutionStatus(operationListId);
        }

        /// <summary>
        ///  Get the last execution status for a operation list.
        /// </summary>
        /// <param name="operationListId">The operation list id.</param>
        /// <returns>The last execution status</returns>
        public OperationListLastExecutionStatus GetOperationListLastExecutionStatus(Guid operationListId)
        {
            return _OperationEngine.GetOperationListLastExecutionStatus(operationListId);
        }
        /// <summary>
        ///   Auto-configures the operations for the FIM agent.
        /// </summary>
        /// <param name="agentId">The agent id.</param>
        public void AutoConfigureForFIMAgent(Guid agentId)
        {
            _OperationEngine.AutoConfigureForFIMAgent(agentId);
        }

        /// <summary>
        ///   Retrieve the operation list.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <returns>list of details for a operation list</returns>
        public XElement GetOperationList(Guid id)
        {
            // Unlike CopyOperationList, this method checks for an unknown id and reports it as a
            // configuration error.
            IOperationListInformation operationInformation = _OperationEngine.GetOperationList(id);

            if (operationInformation == null)
            {
                // The resource template is filled with the requested id, so the message names the
                // list that was not found.
                throw new ElmerioConfigurationException(string.Format(
                    OperationEngineResources.OperationListNonExistantTemplate, id));
            }

            // Turns the engine object back into XML, the reverse of what the add and update
            // methods do.
            return _OperationListInformationAdapter.Transform(operationInformation);
        }

        /// <summary>
        ///   Retrieve a list of operations.
        /// </summary>
        /// <returns>list of operations</returns>
        public Dictionary<string, string> GetOperations()
        {
            IEnumerable<IOperationFactory> operationEnumeration = _OperationEngine.GetOperationPlugIns();

            // Each plug-in is cast to IOperationFactoryDetails, so a plug-in that lacks that
            // interface throws InvalidCastException. ToDictionary throws ArgumentException if two
            // plug-ins share a FullName.
            return operationEnumeration.ToDictionary(key => ((IOperationFactoryDetails) key).FullName,
                value => ((IOperationFactoryDetails) value).PlugInName);
        }

        /// <summary>
        ///   Retrieve a list of check operations.
        /// </summary>
        /// <returns>list of check operations</returns>
        public Dictionary<string, string> GetCheckOperations()
        {
            IEnumerable<ICheckOperationFactory> checkOperationEnumeration = _OperationEngine.GetCheckOperationPlugIns();

            // The same cast and duplicate-key rules apply here as in GetOperations.
            return checkOperationEnumeration.ToDictionary(key => ((IOperationFactoryDetails) key).FullName,
                value => ((IOperationFactoryDetails) value).PlugInName);
        }

        /// <summary>
        ///   Get the group contents object.
        /// </summary>
        /// <param name="groupId">The group id.</param>
        /// <returns>The group contents.</returns>
        public GroupContents GetGroupContents(Guid groupId)
        {
            return _OperationEngine.GetGroupContents(groupId);
        }

        /// <summary>
        ///   Inserts the child operation.
        /// </summary>
        /// <param name="operationListId">The operation list id.</param>
        /// <param name="parentOperationId">The parent operation id.</param>
        /// <param name="operation">The operation.</param>
        public void InsertChildOperation(Guid operationListId, Guid parentOperationId, XElement operation)
        {
            AdaptedOperationAction(operationListId, operation,
                (actionedOperation) =>
                _OperationEngine.InsertChildOperation(operationListId, parentOperationId, actionedOperation));
        }

        /// <summary>
        ///   Inserts the next operation.
        /// </summary>
        /// <param name="operationListId">The operation list id.</param>
        /// <param name="parentOperationId">The parent operation id.</param>
        /// <param name="operation">The operation.</param>
        public void InsertNextOperation(Guid operationListId, Guid parentOperationId, XElement operation)
        {
            AdaptedOperationAction(operationListId, operation,
                (actionedOperation) =>
                _OperationEngine.InsertNextOperation(operationListId, parentOperationId, actionedOperation));
        }

        /// <summary>
        ///   Moves the operation next.
        /// </summary>
        /// <param name="operationListId">The operation list id.</param>
        /// <param name="operationId">The operation id.</param>
        public void MoveOperationNext(Guid operationListId, Guid operationId)
        {
            _OperationEngine.MoveOperationNext(operationListId, operationId);
        }

        /// <summary>
        ///   Moves the operation up.
        /// </summary>
        /// <param name="operationListId">The operation list id.</param>
        /// <param name="operationId">The operation id.</param>
        public void MoveOperationUp(Guid operationListId, Guid operationId)
        {
            _OperationEngine.MoveOperationUp(operationListId, operationId);
        }

        /// <summary>
        ///   Promotes the operation.
        /// </summary>
        /// <param name="operationListId">The operation list id.</param>
        /// <param name="operationId">The operation id.</param>
        public void PromoteOperation(Guid operationListId, Guid operationId)
        {
            _OperationEngine.PromoteOperation(operationListId, operationId);
        }

        /// <summary>
        ///   Removes the check operation.
        /// </summary>
        /// <param name="operationListId">The operation list id.</param>
        public void RemoveCheckOperation(Guid operationListId)
        {
            _OperationEngine.RemoveCheckOperation(operationListId);
        }

        /// <summary>
        ///   Removes the group from an operation list.
        /// </summary>
        /// <param name="operationListId">The operation list id.</param>
        /// <param name="groupId">The group id.</param>
        public void RemoveGroupFromOperationList(Guid operationListId, Guid groupId)
        {
            _OperationEngine.RemoveGroupFromOperationList(operationListId, groupId);
        }

        /// <summary>
        ///   Sets the group on the operation list.
        /// </summary>
        /// <param name="operationListId">The operation list id.</param>
        /// <param name="groupId">The group id.</param>
        public void SetGroupOnOperationList(Guid operationListId, Guid groupId)
        {
            _OperationEngine.SetGroupOnOperationList(operationListId, groupId);
        }

        /// <summary>
        ///   Sets the trigger group on the operation list.
        /// </summary>
        /// <param name="operationListId">The operation list id.</param>
        /// <param name="groupId">The group id.</param>
        public void SetTriggerGroupOnOperationList(Guid operationListId, Guid groupId)
        {
            _OperationEngine.SetTriggerGroupOnOperationList(operationListId, groupId);
        }

        /// <summary>
        ///   Start the scheduler.
        /// </summary>
        public void StartScheduler()
        {
            _OperationEngine.Start();
        }

        /// <summary>
        ///   Stop the scheduler.
        /// </summary>
        public void StopScheduler()
        {
            _OperationEngine.Stop();
        }

        /// <summary>
        ///   Swaps the operations.
        /// </summary>
        /// <param name="operationListId">The operation list id.</param>
        /// <param name="firstOperationId">The first operation id.</param>
        /// <param name="secondOperationId">The second operation id.</param>
        public void SwapOperationValue(Guid operationListId, Guid firstOperationId, Guid secondOperationId)
        {
            _OperationEngine.SwapOperationValue(operationListId, firstOperationId, secondOperationId);
        }

        /// <summary>
        ///   Toggles the operation list enabled.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <param name="enabled">
        ///   <c> true </c>
        ///   if [enabled].
        /// </param>
        public void ToggleOperationListEnabled(Guid id, bool enabled)
        {
            _OperationEngine.ToggleOperationListEnabled(id, enabled);
        }

        /// <summary>
        ///   Updates the operation.
        /// </summary>
        /// <param name="operationListId">The operation list id.</param>
        /// <param name="oldOperationId">The old operation id.</param>
        /// <param name="operation">The operation.</param>
        public void UpdateOperation(Guid operationListId, Guid oldOperationId, XElement operation)
        {
            AdaptedOperationAction(operationListId, operation,
                (actionedOperation) =>
                _OperationEngine.UpdateOperation(operationListId, oldOperationId, actionedOperation));
        }

        /// <summary>
        ///   Modifies the existing timing.
        /// </summary>
        /// <param name="operationListId">The operation list id.</param>
        /// <param name="timing">The timing.</param>
        public void UpdateExistingTiming(Guid operationListId, XElement timing)
        {
            if (timing == null)
            {
                throw new ArgumentNullException("timing");
            }

            // Built the same way as a new timing. The engine uses the resulting timing to pick
            // which existing timing to replace.
            ITiming updatedTiming = _TimingGenerator.CreateComponent(timing);

            _OperationEngine.UpdateExistingTiming(operationListId, updatedTiming);
        }

        /// <summary>
        ///   Update the operation list.
        /// </summary>
        /// <param name="operationListXML">The operation list XML.</param>
        public void UpdateOperationList(XElement operationListXML)
        {
            if (operationListXML == null)
            {
                throw new ArgumentNullException("operationListXML");
            }

            // An update rebuilds the whole list from XML, so it has to describe the complete list,
            // not only the fields that changed.
            IOperationListInformation operationList = _OperationListInformationFactory.CreateComponent(
                operationListXML);
            operationList.Operations = _OperationConfigurationTreeFactory.CreateComponent(
                new OperationInformation(operationList.Id, operationListXML));

            _OperationEngine.UpdateOperationList(operationList);
        }

        /// <summary>
        ///   Updates the skeleton operation list.
        /// </summary>
        /// <param name="operationList">The operation list.</param>
        public void UpdateSkeletonOperationList(BasicOperationListInformation operationList)
        {
            _OperationEngine.UpdateOperationList(operationList);
        }

        /// <summary>
        ///   Runs the operation list.
        /// </summary>
        /// <param name="id">The id.</param>
        public void RunOperationList(Guid id)
        {
            _OperationEngine.RunOperationList(id);
        }

        // Private Methods (2) 

        /// <summary>
        ///   Abstraction to allow for alternate methods of adding / updating a check operation.
        /// </summary>
        /// <param name="operationListId">The operation list id.</param>
        /// <param name="operation">The operation xml.</param>
        /// <param name="operationAction">The operation action.</param>
        private static void AdaptedCheckOperationAction(Guid operationListId, XElement operation,
            Action<ICheckOperationConfigurationInformation> operationAction)
        {
            // The list id goes into the operation information before the factory builds the
            // configuration, so the result knows which list it belongs to.
            var givenOperation = new OperationInformation(operationListId, operation);

            ICheckOperationConfigurationInformation configurationInformation =
                CheckOperationConfigurationFactory.CreateComponent(givenOperation);

            // The caller's lambda decides which engine call gets the built configuration, so one
            // adapter path serves both set and replace.
            operationAction.Invoke(configurationInformation);
        }

        /// <summary>
        ///   Abstraction to allow for alternate methods of adding / updating an operation.
        /// </summary>
        /// <param name="operationListId">The operation list id.</param>
        /// <param name="operation">The operation xml.</param>
        /// <param name="operationAction">The operation action.</param>
        private static void AdaptedOperationAction(Guid operationListId, XElement operation,
            Action<IOperationConfigurationInformation> operationAction)
        {
            // Same wrapping as for check operations, but built by the ordinary operation
            // configuration factory.
            var givenOperation = new OperationInformation(operationListId, operation);

            IOperationConfigurationInformation configurationInformation =
                OperationConfigurationFactory.CreateComponent(givenOperation);

            // The action runs only after the factory returns, so if the factory fails the engine
            // is never called.
            operationAction.Invoke(configurationInformation);
        }

        #endregion Methods

        #region Other Members (2)

        /// <summary>
        ///   The check operation configuration factory
        /// </summary>
        private static readonly IPlugInFactory<ICheckOperationConfigurationInformation, IOperationInformation>
            CheckOperationConfigurationFactory =
                new CheckOperationConfigurationInformationFactory();

        /// <summary>
        ///   The operation configuration factory
        /// </summary>
        private static readonly IPlugInFactory<IOperationConfigurationInformation, IOperationInformation>
            OperationConfigurationFactory =
                new OperationConfigurationInformationFactory();

        #endregion Other Members
    }
}

/*
 * Keeps the broker's groups in memory, keyed by Guid, and keeps them in step with the stored
 * configuration. Start loads the groups and the stored change id from the configuration engine,
 * and Stop empties the collection. Reads copy the collection to an array under the mutex, so
 * callers get a snapshot rather than the live collection. Every add, update or remove goes through
 * ConfigurationChange, which makes a new change id, rebuilds the whole XML configuration from the
 * collection and hands it to the changed executor. The XML written after a change and the XML read
 * on load share the GroupConfigurations element name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Xml.Linq;
using ZenmeDor;

namespace Elmerio.Product.EventBroker
{
    public class GroupEngine : IGroupEngine
    {
        /// <summary>
        /// Name of the root element of the generated configuration; the change id is written as an
        /// attribute on it.
        /// </summary>
        private const String EngineName = "groupEngine";
        private const String GroupConfigurationElementName = "GroupConfigurations";

        private readonly IValueAdapter<XElement, IGroup> _GroupAdapter;
        private readonly IKeyedCollection<Guid, Group> _GroupCollection;
        private readonly IPlugInFactory<IGroup, IGroupInformation> _GroupInformationToGroupFactory;
        private readonly IConfigurationChangedExecutor _ConfigurationChangedExecutor;
        private readonly IConfigurationEngine _ConfigurationEngine;
        private readonly INotificationMessageService _MessageService;
        /// <summary>
        /// Guards the collection for reads and changes; the name checks read it without taking it
        /// themselves, as they run inside a change that already holds it.
        /// </summary>
        private readonly Mutex _Mutex;
        /// <summary>
        /// Read from the stored root element on Start and replaced with a new Guid after every
        /// change; exposed through ChangeId.
        /// </summary>
        private Guid _ChangeId;
        private EngineState _State;

        public GroupEngine(IConfigurationEngine configurationEngine, INotificationMessageService messageService)
        {
            if (configurationEngine == null) throw new ArgumentNullException("configurationEngine");
            if (messageService == null) throw new ArgumentNullException("messageService");

            _State = EngineState.Stopped;
            _ConfigurationEngine = configurationEngine;
            _MessageService = messageService;
            // The executor is built here rather than injected, and it receives the complete
            // rebuilt configuration after each change.
            _ConfigurationChangedExecutor = new GroupEngineConfigurationChangedExecutor(_MessageService);

            _GroupAdapter = new GroupAdapter();
            _GroupInformationToGroupFactory = new GroupInformationToGroupFactory();
            _GroupCollection = new KeyedCollection<Guid, Group>();
            _Mutex = new Mutex();
        }

        #region 'IEngineState' Members

        public EngineState State { get { return _State; } }

        #endregion

        #region 'IEngineStatus' Members

        public Guid ChangeId { get { return _ChangeId; } }

        #endregion

        #region IElmerioEnginePlugIn Members

        public void Dispose() { }

        public void Initialize() { }

        public void Start()
        {
            // A second Start while already started does nothing, so the groups are loaded only
            // once per start.
            if (State == EngineState.Stopped)
            {
                PopulateGroupCollection();

                _State = EngineState.Started;
            }
        }

        public void Stop()
        {
            if (State == EngineState.Started)
            {
                // Stop drops the groups but leaves _ChangeId as it was; the next Start reloads
                // both from the configuration engine.
                _GroupCollection.Clear();

                _State = EngineState.Stopped;
            }
        }

        #endregion

        #region IGroupEngine Members

        public IEnumerable<Group> GetGroups()
        {
            IEnumerable<Group> groupCollection = null;

            // ToArray inside the mutex makes a copy, so enumerating the result later does not
            // touch the collection that changes afterwards.
            _Mutex.WaitOnMutex(() => groupCollection = _GroupCollection.ToArray());

            return groupCollection;
        }

        public IGroup GetGroup(Guid groupId)
        {
            Group group = null;

            _Mutex.WaitOnMutex(() => _GroupCollection.TryGetValue(groupId, out group));

            return group;
        }

        public IEnumerable<Group> GetBoundaryGroups(Boolean exclusionGroup)
        {
            IEnumerable<Group> groupCollection = null;

            _Mutex.WaitOnMutex(() => groupCollection = _GroupCollection.Where(group => group.ExclusionGroup == exclusionGroup).ToArray());

            return groupCollection;
        }

        /// <summary>
        /// The id is excluded so a group may keep its own name on update; with Guid.Empty, as
        /// AddGroup passes, any group with that name counts unless its key is empty.
        /// </summary>
        private Boolean GroupNameExists(String name, Guid id)
        {
            return _GroupCollection.Any(group => group.Name == name && group.Key != id);
        }

        private Boolean GroupNameExists(IGroupInformation group, Guid id)
        {
            return GroupNameExists(group.Name, id);
        }

        public Guid AddGroup(GroupInformation groupInformation)
        {
            // Still Guid.Empty when the name check runs, so the check compares against every
            // group; it takes the factory-made key only after the group is added.
            Guid newId = Guid.Empty;

            ConfigurationChange(() =>
                {
                    if (GroupNameExists(groupInformation, newId))
                        throw new ElmerioEngineException(String.Format(GroupEngineResources.GroupNameExistsMessageTemplate, groupInformation.Name));

                    IGroup group = _GroupInformationToGroupFactory.CreateComponent(groupInformation);
                    _GroupCollection.Add(group as Group);
                    newId = group.Key;
                });

            return newId;
        }

        public void UpdateGroup(Group group)
        {
            ConfigurationChange(() =>
                {
                    // An unknown key changes nothing, yet ConfigurationChange still makes a new
                    // change id and sends the configuration.
                    if (_GroupCollection.ContainsKey(group.Key))
                    {
                        if (GroupNameExists(group, group.Key))
                            throw new ElmerioEngineException(String.Format(GroupEngineResources.GroupNameExistsMessageTemplate, group.Name));

                        // Remove then Add puts the caller's instance in place under the same key,
                        // so the stored object is the one passed in.
                        _GroupCollection.Remove(group.Key);
                        _GroupCollection.Add(group);
                    }
                });
        }

        public void RemoveGroup(Guid id)
        {
            ConfigurationChange(() =>
                {
                    _GroupCollection.Remove(id);
                    // The removal notice goes out while the mutex is held, before the new change
                    // id is made, and is sent whether or not the id was in the collection.
                    _MessageService.NotifyRegisteredSinksOfMessage(new GroupRemovedMessage(id));
                });
        }

        #endregion

        #region Private method(s)

        /// <summary>
        /// Order matters: the change runs under the mutex, then a new change id is made, then the
        /// full configuration is rebuilt, all still under the mutex, and then sent. If the action
        /// throws, none of the later steps run.
        /// </summary>
        private void ConfigurationChange(Action action)
        {
            XDocument changedConfiguration = null;
            _Mutex.WaitOnMutex(() =>
                {
                    action();
                    _ChangeId = Guid.NewGuid();
                    changedConfiguration = GenerateEngineConfiguration();
                });

            // The send runs after WaitOnMutex returns, so the executor works on the rebuilt
            // document without the lock held.
            _ConfigurationChangedExecutor.Send(changedConfiguration);
        }

        private XDocument GenerateEngineConfiguration()
        {
            // Each group becomes one child element through the adapter, in visit order; with no
            // groups the GroupConfigurations element is empty.
            var groupConfigurationElement = new XElement(GroupConfigurationElementName);
            _GroupCollection.Visit(group =>
                {
                    XElement groupConfigurationXml = _GroupAdapter.Transform(group);
                    groupConfigurationElement.Add(groupConfigurationXml);
                }
            );

            return new XDocument(
                        ExtensionMethods.GetXDeclaration(),
                        new XElement(EngineName,
                                     ExtensionMethods.CreateChangeIdAttribute(_ChangeId), groupConfigurationElement));
        }

        private void PopulateGroupCollection()
        {
            // Fetches this engine's configuration by its singleton plug-in key, the same key the
            // changed executor is given.
            XDocument engineConfiguration = _ConfigurationEngine.RetrieveConfiguration(SingletonBase<GroupEnginePlugInKey, GroupEnginePlugInKey>.Instance);
            XElement rootElement = engineConfiguration.Root;
            _ChangeId = rootElement.AttributeChangeId();

            IGroupConfigurationGenerator groupConfigurationGenerator = new GroupConfigurationGenerator(new GroupFactory());
            var groups = groupConfigurationGenerator.CreateComponent(rootElement.Element(GroupConfigurationElementName));
            
            // Each created group is cast to Group before being added to the collection, which is
            // empty here after construction or Stop.
            groups.Cast<Group>().Visit(_GroupCollection.Add);
        }

        #endregion
    }
}

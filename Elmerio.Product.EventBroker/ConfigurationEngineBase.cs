namespace Elmerio.Product.EventBroker
{
    using System;
    using System.IO;
    using System.Xml.Linq;
    using ZenmeDor;

    /// <summary>
    ///   Handles the loads and saving of Event Broker Configuration.
    /// </summary>
    public abstract partial class ConfigurationEngineBase :
        IConfigurationEngine
    {
        /// <summary>
        ///   The default name value of the directory in which backup configuration will be placed.
        /// </summary>
        private const string DefaultBackupDirectoryName = "Backup";

        /// <summary>
        ///   The name of the directory used by stored configuration.
        /// </summary>
        private const string ExtensibilityDirectory = "Extensibility";

        /// <summary>
        /// Names the attribute on the engine's own configuration root that holds the backup
        /// directory path; it is read once, during construction.
        /// </summary>
        private readonly XName _BackupLocationAttributeName = "backupLocation";

        /// <summary>
        /// Names the root attribute holding the backup interval, parsed as a TimeSpan during
        /// construction.
        /// </summary>
        private readonly XName _BackupTimeAttributeName = "backupTime";

        /// <summary>
        /// The template for the message to use for bad configuration errors.
        /// </summary>
        private const string BadConfigurationMessageTemplate = "Bad configuration error for {0}: {1}";

        /// <summary>
        /// Passed to GetBadConfigurationException when a strict retrieve finds no stored file.
        /// </summary>
        protected const string MissingConfigurationMessage = "missing configuration";

        protected const string MissingRootNodeMessage = "missing root node";

        /// <summary>
        /// Every read and write waits at most ten seconds for the per-engine lock; after that the
        /// lock acquisition throws instead of blocking.
        /// </summary>
        protected static readonly TimeSpan LockTime = new TimeSpan(0, 0, 10);

        private readonly INotificationMessageService _MessageService;
        private readonly IScheduleComposite _Scheduler;

        protected readonly DirectoryInfo BackupDirectory;

        /// <summary>
        ///   Attributes that allow us to configure the engine.
        /// </summary>
        private ConfigurationEngineConfigurationInformation _ConfigurationEngineConfiguration;

        /// <summary>
        /// Plug-in configuration files live in an "Extensibility" folder under the directory given
        /// at construction.
        /// </summary>
        protected readonly DirectoryInfo ExtensbilityDirectory;

        /// <summary>
        /// One lock per engine key, so readers and writers of different engines never block each
        /// other.
        /// </summary>
        protected readonly IEngineReaderWriterLock Lock;

        /// <summary>
        /// Subclasses must be ready to serve ReadConfiguration and ConfigurationExists when this
        /// constructor runs, because it calls LoadInternalConfiguration before the subclass
        /// constructor body executes.
        /// </summary>
        protected ConfigurationEngineBase(
            INotificationMessageService messageService,
            IScheduleComposite scheduler,
            FileSystemInfo executingAssemblyPath
            )
        {
            if (ReferenceEquals(messageService, null))
                throw new ArgumentNullException("messageService");

            if (ReferenceEquals(scheduler, null))
                throw new ArgumentNullException("scheduler");

            if (executingAssemblyPath == null)
                throw new ArgumentNullException("executingAssemblyPath");

            _MessageService = messageService;
            _Scheduler = scheduler;

            ExtensbilityDirectory = new DirectoryInfo(Path.Combine(executingAssemblyPath.FullName, ExtensibilityDirectory));
            BackupDirectory = new DirectoryInfo(Path.Combine(executingAssemblyPath.FullName, DefaultBackupDirectoryName));

            Lock = new EngineReaderWriterLock();
            // Subscribing before the internal configuration loads means a message could arrive
            // while this instance is still only partly built.
            _MessageService.Subscribe<IConfigurationChanged>(this);
            _MessageService.Subscribe<IBackupConfigurationNotificationMessage>(this);

            // Reads this engine's own settings; a missing file or missing root node makes the
            // constructor throw.
            LoadInternalConfiguration();
            BackupDirectory = _ConfigurationEngineConfiguration.BackupLocation;
        }

        /// <summary>
        /// Overload for callers that name the configuration file themselves; each subclass decides
        /// how it is found.
        /// </summary>
        public abstract XDocument RetrieveConfiguration(IElmerioEnginePlugInKey engine, FileInfo configurationFile, XDocument defaultConfiguration);

        /// <summary>
        /// Called by the backup notification handler; each subclass decides what gets copied and
        /// where.
        /// </summary>
        public abstract void BackupConfiguration();

        /// <inheritdoc />
        public void Initialize()
        {
            // The backup job runs on the configured backup interval.
            _Scheduler.Add(new Schedule(new BackupConfigurationJob(_MessageService),
                new ZenmeDor.Extension.RecurringTimespanTiming(Guid.NewGuid(), _ConfigurationEngineConfiguration.BackupTime)));
        }

        /// <inheritdoc />
        public void Start()
        {
            State = EngineState.Started;
        }

        /// <inheritdoc />
        public void Stop()
        {
            State = EngineState.Stopped;
        }

        /// <inheritdoc />
        public virtual void Dispose()
        {
            _MessageService.Unsubscribe<IConfigurationChanged>(this);
            _MessageService.Unsubscribe<IBackupConfigurationNotificationMessage>(this);
        }

        /// <inheritdoc />
        public XDocument RetrieveConfiguration(IElmerioEnginePlugInKey engine)
        {
            // Strict retrieve: unlike the overload that takes a default, a missing configuration
            // throws instead of falling back.
            if (ReferenceEquals(engine, null))
                throw new ArgumentNullException("engine");

            XDocument configuration = null;

            // The existence check and the read happen under the same reader lock, so no store for
            // this key can slip in between them.
            Lock.RunWithReaderLock(
                engine,
                LockTime,
                readerWriterLock =>
                    {
                        if (!ConfigurationExists(engine))
                            throw GetBadConfigurationException(engine, MissingConfigurationMessage);

                        configuration = ReadConfiguration(engine);
                    }
                );

            return configuration;
        }

        /// <summary>
        /// Returns the caller's default document itself, not a copy, when no file exists; the
        /// default is never written to disk.
        /// </summary>
        public XDocument RetrieveConfiguration(IElmerioEnginePlugInKey engine, XDocument defaultConfiguration)
        {
            if (ReferenceEquals(engine, null))
                throw new ArgumentNullException("engine");

            if (defaultConfiguration == null)
                throw new ArgumentNullException("defaultConfiguration");

            XDocument configuration = null;

            Lock.RunWithReaderLock(
                engine,
                LockTime,
                readerWriterLock =>
                    configuration = ConfigurationExists(engine)
                                    ? ReadConfiguration(engine)
                                    : defaultConfiguration
                );

            return configuration;
        }

        /// <inheritdoc />
        public void StoreConfiguration(IElmerioEnginePlugInKey engine, XDocument newConfiguration)
        {
            if (ReferenceEquals(engine, null))
                throw new ArgumentNullException("engine");

            if (ReferenceEquals(newConfiguration, null))
                throw new ArgumentNullException("newConfiguration");

            // The timestamp is taken once the writer lock is held, so it reflects when the save
            // actually ran.
            Lock.RunWithWriterLock(
                engine,
                LockTime,
                readerWriterLock => SaveConfiguration(newConfiguration, DateTime.UtcNow, engine)
                );
        }

        /// <summary>
        ///   Determines if the configuration for the specified engine store has been
        ///   configured.
        /// </summary>
        /// <param name="engine"> The engine the configuration will be verified for. </param>
        /// <returns> <c> true </c> if a configuration exists; <c> false </c> otherwise. </returns>
        protected abstract bool ConfigurationExists(IElmerioEnginePlugInKey engine);

        /// <summary>
        ///   Retrieves the configuration for the specified engine.
        /// </summary>
        /// <param name="engine"> The engine that the configuration will be returned for. </param>
        /// <returns> The configuration for the specified engine. </returns>
        protected abstract XDocument ReadConfiguration(IElmerioEnginePlugInKey engine);

        /// <summary>
        ///   Persists the specified configuration.
        /// </summary>
        /// <param name="configuration"> The configuration to persist. </param>
        /// <param name="time"> The datetime that will indicate when the configuration was persisted. </param>
        /// <param name="engineKey"> The key to the engine the configuration is for. </param>
        protected abstract void SaveConfiguration(XDocument configuration, DateTime time, IElmerioEnginePlugInKey engineKey);

        /// <summary>
        ///   Gets the name of the specified engine.
        /// </summary>
        /// <param name="engine"> The engine the name will be retrieved for. </param>
        /// <returns> </returns>
        protected static string GetEngineName(IElmerioEnginePlugInKey engine)
        {
            // The file name comes from the key's runtime type, so two key instances of the same
            // type share one configuration file.
            return engine.GetType().FullName;
        }

        /// <summary>
        /// A configuration-changed message is stored straight away, passing through the same null
        /// checks and writer lock as a direct store.
        /// </summary>
        public void Notify(IConfigurationChanged message)
        {
            if (message == null)
                throw new ArgumentNullException("message");

            StoreConfiguration(message.Engine, message.UpdatedConfiguration);
        }

        public void Notify(IBackupConfigurationNotificationMessage message)
        {
            if (message == null)
                throw new ArgumentNullException("message");

            BackupConfiguration();
        }

        protected static Exception GetBadConfigurationException(IElmerioEnginePlugInKey engineKey, string message)
        {
            // Uses the key's Name property in the message, while file names come from the type
            // name; the two can differ.
            return new ElmerioConfigurationException(string.Format(BadConfigurationMessageTemplate, engineKey.Name, message));
        }

        /// <inheritdoc />
        public EngineState State { get; private set; }

        /// <summary>
        /// Read from the engine's own configuration root during construction; after that it never
        /// changes.
        /// </summary>
        public Guid ChangeId { get; private set; }

        /// <summary>
        /// Fails if the engine's own configuration file is missing, since it uses the strict
        /// retrieve.
        /// </summary>
        private void LoadInternalConfiguration()
        {
            XDocument configurationEngineConfig = RetrieveConfiguration(ConfigurationEnginePlugInKey.Instance);
            XElement root = configurationEngineConfig.Root;

            if (root == null)
                throw new ElmerioConfigurationException();

            ChangeId = root.AttributeChangeId();

            // The backup location is taken from the service directory, as the default backup directory is.
            var location = new DirectoryInfo(Path.Combine(BackupDirectory.Parent.FullName, root.AttributeValue(_BackupLocationAttributeName)));
            TimeSpan backupInterval = root.AttributeTimeSpanValue(_BackupTimeAttributeName);

            _ConfigurationEngineConfiguration = new ConfigurationEngineConfigurationInformation(
                location,
                backupInterval
                );
        }
    }
}

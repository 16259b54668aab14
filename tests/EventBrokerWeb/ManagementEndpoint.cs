using System;
using System.IO;
using ZenmeDor;
using ZenmeDor.Extension;
using Elmerio.Product.EventBroker;

namespace Security.Tests.EventBrokerWeb
{
    /// <summary>
    /// The service's management endpoint, started from behind the licence check: the engines
    /// are wired as the engine host's plug-in factories wire them; the licensing engine's refused
    /// start leaves it unlicensed (<see cref="UnlicensedLicensingEngine"/>) instead of stopping the
    /// host. The WCF host is the service's own (EventBrokerEngine.Start), configured by this
    /// domain's configuration file.
    /// </summary>
    public sealed class ManagementEndpoint : MarshalByRefObject, IDisposable
    {
        private static readonly TimeSpan NotificationCacheTimingTimeSpan = TimeSpan.FromMilliseconds(100);

        private ScheduleComposite _Scheduler;
        private PollingScheduleDecorator _PollingScheduler;
        private IElmerioEnginePlugIn[] _Started;

        public void Start(string serviceDirectory)
        {
            var directory = new DirectoryInfo(serviceDirectory);
            _Scheduler = new ScheduleComposite();
            _PollingScheduler = new PollingScheduleDecorator(_Scheduler, new AsynchronousJobExecutor());
            var messageService = new ScheduledNotificationMessageServiceDecorator(
                new AsyncNotificationMessageServiceDecorator(new NotificationMessageService()),
                new RecurringTimespanTiming(Guid.NewGuid(), NotificationCacheTimingTimeSpan),
                _Scheduler);

            var configurationEngine = new AssemblyDirectoryConfigurationEngine(messageService, _Scheduler, directory);
            var storedValuesEngine = new StoredValuesEngine();
            var licensingEngine = new UnlicensedLicensingEngine(new LicensingEngine(messageService, _Scheduler));
            var alertEngine = new AlertEngine(messageService);
            var loggingEngine = new LoggingEngine(messageService, directory, configurationEngine);
            var groupEngine = new GroupEngine(configurationEngine, messageService);
            var agentEngine = new AgentEngine(configurationEngine, licensingEngine, messageService, storedValuesEngine, _Scheduler);
            var operationEngine = new OperationEngine(agentEngine, groupEngine, configurationEngine, licensingEngine, messageService, storedValuesEngine);
            var eventBrokerEngine = new EventBrokerEngine(loggingEngine, configurationEngine, operationEngine, agentEngine, groupEngine, licensingEngine, alertEngine, _Scheduler, messageService);

            var engines = new IElmerioEnginePlugIn[] { configurationEngine, storedValuesEngine, licensingEngine, alertEngine, loggingEngine, groupEngine, agentEngine, operationEngine, eventBrokerEngine };
            foreach (var engine in engines)
            {
                engine.Initialize();
            }

            _Started = engines;
            foreach (var engine in _Started)
            {
                engine.Start();
            }
            _PollingScheduler.Start();
        }

        public void Dispose()
        {
            if (_PollingScheduler != null)
            {
                _PollingScheduler.Stop();
            }
            if (_Started != null)
            {
                for (int i = _Started.Length - 1; i >= 0; i--)
                {
                    _Started[i].Stop();
                }
            }
        }
    }
}

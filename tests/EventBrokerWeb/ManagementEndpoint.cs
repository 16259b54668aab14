using System;
using System.IO;
using System.Linq;
using ZenmeDor;
using ZenmeDor.Extension;
using Elmerio.Product.EventBroker;

namespace Security.Tests.EventBrokerWeb
{
    /// <summary>
    /// The service's management endpoint, started from behind the licence check: the engines
    /// are made by the engine host's plug-in factories listed in the service folder; the licensing engine's refused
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

            var factories = new ElmerioEnginePlugInGenerator(directory)
                .Select(factory => factory.PlugInKey is LicensingEnginePlugInKey ? new UnlicensedLicensingEnginePlugInFactory(factory) : factory);
            var engines = new DependencyPlugInGenerator<IElmerioEnginePlugIn, IElmerioEnginePlugInFactory, IElmerioEnginePlugInFactoryInformation, IElmerioEnginePlugInKey>(
                factories, new ElmerioEnginePlugInFactoryInformationFactory(_Scheduler, messageService, directory)).PlugIns.Values.ToArray();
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

/*
 * Builds a throwaway Event Broker service directory in the temp folder and copies the shipped
 * Extensibility XML files into it. A test may edit those files, and then the engine plug-ins are
 * composed from that directory over one shared schedule composite and notification bus.
 * Construction only creates the plug-ins. Start must be called to initialize and start them and
 * the polling scheduler. Dispose stops them in reverse order, disposes them and deletes the
 * directory. Static helpers build operation-list XML, read files the service may be writing, read
 * its CSV logs and poll for a condition.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml.Linq;
using Elmerio.Product.EventBroker;
using Xunit;
using ZenmeDor;
using ZenmeDor.Extension;

namespace Security.Tests.EventBroker
{
    /// <summary>
    /// The Event Broker engines as ElmerioEngine composes them from the shipped engine list and configuration, begun
    /// behind the licence check: the licensing engine's refused start leaves it unlicensed (UnlicensedLicensingEngine).
    /// </summary>
    internal sealed class EventBrokerBehindLicence : IDisposable
    {
        /// <summary>
        /// Runs the shared ScheduleComposite on an asynchronous executor; nothing scheduled on the
        /// composite runs until Start starts this decorator, and Dispose stops it before any
        /// plug-in is stopped.
        /// </summary>
        private readonly PollingScheduleDecorator _PollingScheduler;

        public EventBrokerBehindLicence(bool hostEndpoint = false, Action<DirectoryInfo> editConfiguration = null, string shippedServiceDirectory = null)
        {
            // A GUID-named directory per instance, so repeated or concurrent runs do not share
            // configuration, logs or backups.
            ServiceDirectory = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "eb" + Guid.NewGuid().ToString("N")));
            var extensibility = ServiceDirectory.CreateSubdirectory("Extensibility");
            // With no override, FindShippedServiceDirectory throws if no service project folder is
            // found; the [0] below throws if the shipped folder has no Extensibility subfolder.
            var shipped = shippedServiceDirectory == null ? FindShippedServiceDirectory() : new DirectoryInfo(shippedServiceDirectory);
            foreach (var file in shipped.GetDirectories("Extensibility")[0].GetFiles("*.xml"))
            {
                file.CopyTo(Path.Combine(extensibility.FullName, file.Name));
            }

            // Runs after the copy and before composition, so whatever the callback writes is what
            // the engines read.
            editConfiguration?.Invoke(extensibility);

            var scheduler = new ScheduleComposite();
            _PollingScheduler = new PollingScheduleDecorator(scheduler, new AsynchronousJobExecutor());
            // Notifications are queued asynchronously and delivered on a 100 ms recurring timing
            // on the same composite, so delivery depends on the polling scheduler running.
            MessageService = new ScheduledNotificationMessageServiceDecorator(new AsyncNotificationMessageServiceDecorator(new NotificationMessageService()),
                new RecurringTimespanTiming(Guid.NewGuid(), TimeSpan.FromMilliseconds(100)), scheduler);

            // Leaves out the Event Broker endpoint plug-in unless hostEndpoint is set, and wraps
            // only the licensing plug-in's factory so that engine comes up unlicensed; other
            // factories pass through as they are.
            var factories = new ElmerioEnginePlugInGenerator(ServiceDirectory)
                .Where(factory => hostEndpoint || !(factory.PlugInKey is EventBrokerPlugInKey))
                .Select(factory => factory.PlugInKey is LicensingEnginePlugInKey ? new Security.Tests.EventBrokerWeb.UnlicensedLicensingEnginePlugInFactory(factory) : factory);
            // Each plug-in is built with the shared scheduler, bus and service directory; Start
            // walks this dictionary in enumeration order and Dispose walks it in reverse.
            PlugIns = new DependencyPlugInGenerator<IElmerioEnginePlugIn, IElmerioEnginePlugInFactory, IElmerioEnginePlugInFactoryInformation, IElmerioEnginePlugInKey>(
                factories, new ElmerioEnginePlugInFactoryInformationFactory(scheduler, MessageService, ServiceDirectory)).PlugIns;
        }

        public DirectoryInfo ServiceDirectory { get; }

        public IAsyncNotificationMessageService MessageService { get; }

        public IDictionary<IElmerioEnginePlugInKey, IElmerioEnginePlugIn> PlugIns { get; }

        public IOperationEngine Operations => Engine<IOperationEngine>();

        /// <summary>
        /// A new collector around the operation engine on every read.
        /// </summary>
        public OperationEngineCollector OperationCollector => new OperationEngineCollector(Operations);

        /// <summary>
        /// Single throws when no plug-in, or more than one, implements T, so a test fails at once
        /// on an unexpected composition.
        /// </summary>
        public T Engine<T>() => PlugIns.Values.OfType<T>().Single();

        public EventBrokerBehindLicence Start()
        {
            // Two passes: every Initialize completes before the first Start, each over a snapshot
            // of the values.
            PlugIns.Values.ToList().ForEach(plugIn => plugIn.Initialize());
            PlugIns.Values.ToList().ForEach(plugIn => plugIn.Start());
            // The scheduler starts last, after every plug-in has started; returning this allows
            // using (new ...().Start()).
            _PollingScheduler.Start();
            return this;
        }

        /// <summary>
        /// The messages of the log entries <paramref name="module"/> wrote to the CSV log files, read from the files.
        /// </summary>
        public string[] LogMessages(string module)
        {
            // A missing Logs folder gives an empty array. A line counts only if it splits on
            // commas into exactly seven columns with column 3 equal to module, and column 5 is
            // returned; for example a,b,c,TestPlugIn,d,Started,e yields Started, while a message
            // containing a comma gives more columns and is skipped.
            var logs = new DirectoryInfo(Path.Combine(ServiceDirectory.FullName, "Logs"));
            return (logs.Exists ? logs.GetFiles("*.csv") : new FileInfo[0]).SelectMany(file =>
                    ReadShared(file.FullName).Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries))
                .Select(line => line.TrimEnd('\r').Split(','))
                .Where(columns => columns.Length == 7 && columns[3] == module).Select(columns => columns[5]).ToArray();
        }

        /// <summary>
        /// Reads a file that the service may write meanwhile, sharing it for writing, so that a save (FileMode.Create) is not refused while it is read.
        /// </summary>
        public static string ReadShared(string path)
        {
            using (var reader = new StreamReader(new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
            {
                // Disposing the reader also closes the FileStream it wraps.
                return reader.ReadToEnd();
            }
        }

        public void Dispose()
        {
            // Stopping the scheduler first keeps scheduled work from running against plug-ins
            // being stopped.
            _PollingScheduler.Stop();
            // Reverse of start order; a throwing Stop is swallowed so the remaining plug-ins still
            // stop and all are disposed below.
            foreach (var plugIn in PlugIns.Values.Reverse())
            {
                try
                {
                    plugIn.Stop();
                }
                catch (Exception)
                {
                }
            }

            DisposeVisit.DisposeAll(PlugIns.Values);
            _PollingScheduler.Dispose();
            // An IOException, for example from a file still held open, leaves the temp directory
            // behind rather than failing the test.
            try
            {
                ServiceDirectory.Delete(true);
            }
            catch (IOException)
            {
            }
        }

        /// <summary>Waits up to a minute for <paramref name="condition"/>: the first run of a test process scans every assembly beside it for plug-ins.</summary>
        public static bool Eventually(Func<bool> condition)
        {
            // Checks every 100 ms until the 60-second deadline; the final call after the loop
            // gives the condition one last try at the deadline.
            for (var end = DateTime.UtcNow.AddSeconds(60); DateTime.UtcNow < end; Thread.Sleep(100))
            {
                if (condition())
                {
                    return true;
                }
            }

            return condition();
        }

        /// <summary>An operation list as the management endpoint takes it: Test plug-in operations, no timings.</summary>
        public static XElement OperationList(Guid id, bool queueMissed, params XElement[] operations)
        {
            // queueMissed is written as given; enabled is always true, runOnStartup false and
            // Schedules empty, so the list does not run by itself, only when a test runs it.
            return new XElement("OperationList", new XAttribute("id", id), new XAttribute("name", "List " + id),
                new XAttribute("enabled", true), new XAttribute("queueMissed", queueMissed), new XAttribute("runOnStartup", false),
                new XElement("Schedules"), new XElement("Operations", operations), new XElement("Groups"), new XElement("TriggerGroups"));
        }

        /// <summary>A Test plug-in operation (or one of <paramref name="plugIn"/>) with its retries, actions and children.</summary>
        public static XElement Operation(Guid id, int retries = 0, string successAction = "RunNext", string failureAction = "Stop",
            bool throwException = false, string sleep = "PT0S", string plugIn = "Elmerio.EventBroker.PlugIn.Test", params XElement[] children)
        {
            // Retries wait PT0S between attempts; sleep is an ISO 8601 duration written as the
            // TestPlugIn's executeTimeSpan, and children nest under Operations as sub-operations.
            return new XElement("Operation", new XAttribute("id", id), new XAttribute("plugIn", plugIn),
                new XElement("Failure", new XAttribute("retryCount", retries), new XAttribute("retryWaitPeriod", "PT0S"),
                    new XAttribute("successAction", successAction), new XAttribute("failureAction", failureAction)),
                new XElement("Agents"),
                new XElement("Extended", new XElement("TestPlugIn", new XAttribute("executeTimeSpan", sleep), new XAttribute("throwException", throwException))),
                new XElement("Operations", children));
        }

        /// <summary>The service project folder, found from the test's folder upwards.</summary>
        public static DirectoryInfo FindShippedServiceDirectory()
        {
            // Climbs from the test's base directory through each parent to the root; the first
            // ancestor holding an Elmerio.EventBroker.Service folder is returned.
            for (var directory = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory); directory != null; directory = directory.Parent)
            {
                var shipped = new DirectoryInfo(Path.Combine(directory.FullName, "Elmerio.EventBroker.Service"));
                if (shipped.Exists)
                {
                    return shipped;
                }
            }

            throw new DirectoryNotFoundException("Elmerio.EventBroker.Service");
        }
    }
}

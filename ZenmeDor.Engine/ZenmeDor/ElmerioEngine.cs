/*
 * Builds the engine's shared services, discovers plug-ins and then drives them through initialize,
 * start, stop and dispose. One scheduler is created and wrapped by a polling decorator with an
 * asynchronous job executor. The same scheduler also goes to a notification message service that
 * is decorated to be asynchronous and scheduled, and to the factory information handed to plug-in
 * factories. Plug-in factories come from the Extensibility folder plus any extra ones the caller
 * passes. DependencyPlugInGenerator turns them into the keyed plug-in dictionary that every
 * lifecycle method iterates.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ZenmeDor.Extension;

namespace ZenmeDor
{
    /// <inheritdoc />
    /// <summary>
    /// </summary>
    public class ElmerioEngine : IElmerioEnginePlugIn
    {
        #region Private Constants
        /// <summary>
        /// </summary>
        private static readonly TimeSpan NotificationCacheTimingTimeSpan = new TimeSpan(0, 0, 0, 0, 100);
        #endregion Private Constants

        #region Private Fields
        /// <summary>
        /// </summary>
        private readonly IAsyncNotificationMessageService _messageService;
        /// <summary>
        /// </summary>
        private readonly IDictionary<IElmerioEnginePlugInKey, IElmerioEnginePlugIn> _plugIns;
        /// <summary>
        /// </summary>
        private readonly IPollingScheduleDecorator _pollingScheduler;
        /// <summary>
        /// </summary>
        private readonly IScheduleComposite _scheduler;
        #endregion Private Fields

        #region Public Constructors
        /// <summary>
        /// </summary>
        /// <param name="executingAssemblyLocation"></param>
        public ElmerioEngine(DirectoryInfo executingAssemblyLocation)
            : this(null, executingAssemblyLocation)
        {
        }
        /// <summary>
        /// </summary>
        /// <param name="additionalPlugInFactories"></param>
        /// <param name="executingAssemblyLocation"></param>
        public ElmerioEngine(IEnumerable<IElmerioEnginePlugInFactory> additionalPlugInFactories, DirectoryInfo executingAssemblyLocation)
        {
            // This single scheduler instance is shared: the polling decorator wraps it, the
            // message service decorator receives it, and so does the information factory given to
            // plug-in factories.
            _scheduler = new ScheduleComposite();
            _pollingScheduler = new PollingScheduleDecorator(_scheduler, new AsynchronousJobExecutor());
            // The notification timing gets a new Guid on every engine construction and recurs
            // every 100 milliseconds, taken from NotificationCacheTimingTimeSpan.
            _messageService = new ScheduledNotificationMessageServiceDecorator(new AsyncNotificationMessageServiceDecorator(new NotificationMessageService()), new RecurringTimespanTiming(Guid.NewGuid(), NotificationCacheTimingTimeSpan), _scheduler);

            // The generator throws ArgumentNullException when executingAssemblyLocation is null,
            // so both constructors fail before any plug-in is built.
            IElmerioEnginePlugInFactoryComposite plugInFactories = new ElmerioEnginePlugInGenerator(executingAssemblyLocation);

            // A null collection, as passed by the single-argument constructor, leaves only the
            // factories found in the Extensibility folder.
            if (null != additionalPlugInFactories)
            {
                foreach (IElmerioEnginePlugInFactory plugInFactory in additionalPlugInFactories)
                {
                    plugInFactories.Add(plugInFactory);
                }
            }

            // The information factory pairs the scheduler, message service and directory with a
            // plug-in dictionary whenever the generator asks for factory information.
            var savedResults = new DependencyPlugInGenerator<IElmerioEnginePlugIn, IElmerioEnginePlugInFactory, IElmerioEnginePlugInFactoryInformation, IElmerioEnginePlugInKey>(plugInFactories, new ElmerioEnginePlugInFactoryInformationFactory(_scheduler, _messageService, executingAssemblyLocation));

            // Only the resulting plug-in dictionary is kept; the generator object itself is not
            // stored.
            _plugIns = savedResults.PlugIns;
        }
        #endregion Public Constructors

        #region Public Methods
        /// <summary>
        /// </summary>
        public void Dispose()
        {
            // Plug-ins are disposed first and the polling scheduler last.
            DisposeVisit.DisposeAll(_plugIns.Values);
            _pollingScheduler.Dispose();
        }
        /// <summary>
        /// </summary>
        public void Start()
        {
            foreach (KeyValuePair<IElmerioEnginePlugInKey, IElmerioEnginePlugIn> kvp in _plugIns)
            {
                try
                {
                    kvp.Value.Start();
                }
                catch (Exception e)
                {
                    // The first plug-in that fails ends the loop, so later plug-ins are not
                    // started; the wrapper records which key failed.
                    throw new ElmerioServerStartException(kvp.Key, e);
                }
            }

            // Polling starts only after every plug-in has started, so a start failure leaves the
            // scheduler stopped.
            _pollingScheduler.Start();
        }
        /// <summary>
        /// </summary>
        public void Stop()
        {
            // Polling stops before any plug-in; if one plug-in's Stop throws, the remaining
            // plug-ins are not stopped.
            _pollingScheduler.Stop();
            foreach (KeyValuePair<IElmerioEnginePlugInKey, IElmerioEnginePlugIn> kvp in _plugIns)
            {
                try
                {
                    kvp.Value.Stop();
                }
                catch (Exception e)
                {
                    throw new ElmerioServerStopException(kvp.Key, e);
                }
            }
        }
        /// <summary>
        /// </summary>
        public void Initialize()
        {
            // Initialize does not touch the scheduler, and the first failing plug-in ends the
            // loop.
            foreach (KeyValuePair<IElmerioEnginePlugInKey, IElmerioEnginePlugIn> kvp in _plugIns)
            {
                try
                {
                    kvp.Value.Initialize();
                }
                catch (Exception e)
                {
                    throw new ElmerioServerInitializeException(kvp.Key, e);
                }
            }
        }
        #endregion Public Methods
    }
}

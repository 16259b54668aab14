/*
 * Tracks the alerts that are currently active. Once started, the engine subscribes itself to alert
 * notifications and lets each message update a private AlertRepository, which CurrentAlerts
 * exposes. Start and Stop form a two-state switch that subscribes and unsubscribes once per
 * transition.
 */
using System;
using System.Collections.Generic;
using ZenmeDor;

namespace Elmerio.Product.EventBroker
{
    public class AlertEngine : IAlertEngine
    {
        private readonly INotificationMessageService _MessageService;
        private Guid _ChangeId;
        private readonly IAlertRepository _AlertRepository;

        public AlertEngine(INotificationMessageService messageService)
        {
            if (messageService == null)
            {
                throw new ArgumentNullException("messageService");
            }
            _MessageService = messageService;

            State = EngineState.Stopped;
            _AlertRepository = new AlertRepository();
            _ChangeId = Guid.Empty;
        }

        #region IEngineState Members

        public EngineState State { get; private set; }

        #endregion

        #region IDisposable Members

        public void Dispose()
        {
        }

        #endregion

        #region IElmerioEnginePlugIn Members

        public void Initialize()
        {
        }

        public void Start()
        {
            // Only a stopped engine can start, so repeated Start calls never subscribe twice.
            if (State == EngineState.Stopped)
            {
                State = EngineState.Started;
                // The inner engine, not any wrapper around it, is the registered sink.
                _MessageService.Subscribe<IAlertNotification>(this);
            }
        }

        public void Stop()
        {
            if (State == EngineState.Started)
            {
                State = EngineState.Stopped;
                _MessageService.Unsubscribe<IAlertNotification>(this);
            }
        }

        #endregion

        #region INotificationSink<IAlertNotification> Members

        public void Notify(IAlertNotification message)
        {
            // The message decides what to add or remove, and the engine only supplies the
            // repository.
            message.EvaluateAlert(_AlertRepository);
        }

        #endregion

        #region IEngineStatus Members

        public Guid ChangeId { get { return _ChangeId; } }

        public IEnumerable<AlertInformation> CurrentAlerts
        {
            get
            {
                // Hands out the live repository rather than a copy, so callers see later changes.
                return _AlertRepository;
            }
        }


        #endregion
    }
}

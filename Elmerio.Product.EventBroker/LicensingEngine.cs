/*
 * Keeps a cached license summary for the application and turns it into alert notifications. The
 * constructor subscribes the engine to refresh notifications, and Start runs one refresh at once
 * and then schedules a job that sends a refresh message every five minutes, which comes back
 * through Notify. Each refresh creates a new provider, loads and validates the license, works out
 * a status, replaces the cached summary and sends a trial, valid or expired alert to match.
 * SubmitNewLicense imports new license bytes and then refreshes in the same way.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using ZenmeDor;
using ZenmeDor.Extension;

namespace Elmerio.Product.EventBroker
{
    /// <summary>
    /// The Licensing Engine that interacts with the Event Broker plugin to refresh the license summary.
    /// </summary>
    public class LicensingEngine : ILicensingEngine
    {
        private readonly INotificationMessageService _MessageService;
        private readonly IScheduleComposite _Scheduler;
        /// <summary>
        /// Stays null until the first refresh from Start, Notify or SubmitNewLicense, so
        /// LicenseSummary returns null before then.
        /// </summary>
        private EventBrokerLicenseSummary _LicenseSummary;
        /// <summary>
        /// Set to Guid.Empty in the constructor and never changed by this class.
        /// </summary>
        private Guid _ChangeId;
        private EngineState _State;

        public LicensingEngine(INotificationMessageService messageService, IScheduleComposite scheduler)
        {
            if (messageService == null)
            {
                throw new ArgumentNullException("messageService");
            }

            if (scheduler == null)
            {
                throw new ArgumentNullException("scheduler");
            }

            _MessageService = messageService;
            _Scheduler = scheduler;

            _State = EngineState.Stopped;

            _ChangeId = Guid.Empty;

            // The scheduled refresh requests reach Notify through this subscription.
            _MessageService.Subscribe<IRefreshLicenseNotification>(this);
        }

        public EngineState State
        {
            get { return _State; }
        }

        public Guid ChangeId
        {
            get { return _ChangeId; }
        }

        public void Dispose()
        {
            _MessageService.Unsubscribe<IRefreshLicenseNotification>(this);
        }

        public void Initialize()
        {
        }

        public void Start()
        {
            // Only a stopped engine starts, so calling Start again while started adds no second
            // schedule.
            if (State == EngineState.Stopped)
            {
                _State = EngineState.Started;

                // Refreshing before the schedule is added makes a summary available straight away
                // instead of after the first five-minute interval.
                Notify(new RefreshLicenseNotification());

                // Add schedule to send refresh license notification message
                RequestLicenseRefreshJob job = new RequestLicenseRefreshJob(_MessageService);
                // The TimeSpan(0, 5, 0) is 0 hours, 5 minutes and 0 seconds, so the refresh job
                // runs every five minutes under a freshly generated timing identifier.
                _Scheduler.Add(new ZenmeDor.Schedule(job, new RecurringTimespanTiming(Guid.NewGuid(), new TimeSpan(0, 5, 0))));
            }
        }

        public void Stop()
        {
            if (State == EngineState.Started)
            {
                _State = EngineState.Stopped;
            }
        }

        public EventBrokerLicenseSummary LicenseSummary
        {
            get { return _LicenseSummary; }
        }

        public void SubmitNewLicense(byte[] licenseFileStream)
        {
            EventBrokerLicenseProvider licenseProvider = new EventBrokerLicenseProvider();

            // An exception thrown by ImportLicense propagates from here and leaves the cached
            // summary and alerts unchanged.
            using (MemoryStream steam = new MemoryStream(licenseFileStream))
            {
                licenseProvider.ImportLicense(steam);
            }

            _LicenseSummary = RetrieveLicenseSummary();

            // Notify builds the summary once more and sends the alert that matches the new status.
            Notify(new RefreshLicenseNotification());
        }

        private EventBrokerLicenseSummary RetrieveLicenseSummary()
        {
            EventBrokerLicenseProvider licenseProvider = new EventBrokerLicenseProvider();
            LicenseContext licenseContext = new LicenseContext();

            // Passing false for the last argument asks the provider not to throw when no license
            // can be granted; a null result is handled below and leaves the defaults in place.
            EventBrokerLicense eventBrokerLicense = (EventBrokerLicense)licenseProvider.GetLicense(licenseContext, typeof(LicensingEngine), licenseContext, false);

            // These defaults describe an invalid license with no details, and they stay in force
            // when no license is found or validation throws.
            LicenseStatus licenseStatus = LicenseStatus.InvalidLicense;

            string companyName = null;
            string contactName = null;
            string contactEmailAddress = null;
            int daysRemainingInTrail = 0;

            Version versionRestriction = null;
            int? totalAgentsLimit = null;
            IDictionary<string, int> restrictedAgents = new Dictionary<string, int>();
            IEnumerable<string> pluginsWhitelist = new List<string>();
            IEnumerable<string> pluginsBlacklist = new List<string>();

            try
            {
                if (eventBrokerLicense != null)
                {
                    // A validation failure that throws ElmerioLicenseException is caught below and
                    // marks the licence invalid.
                    eventBrokerLicense.LicenseValidator.ValidateLicense(eventBrokerLicense, typeof(LicensingEngine), licenseContext);

                    // The license is valid
                    licenseStatus = LicenseStatus.ValidLicense;

                    // The order matters: the preregistration status replaces the valid status, and
                    // the version check below can replace either with the invalid status.
                    if (eventBrokerLicense.PreRegistration)
                    {
                        licenseStatus = LicenseStatus.PreregistrationLicense;
                    }

                    Version currentVersion = Assembly.GetExecutingAssembly().GetName().Version;
                    if (eventBrokerLicense.VersionRestriction != null && currentVersion >= eventBrokerLicense.VersionRestriction)
                    {
                        licenseStatus = LicenseStatus.InvalidLicense;
                    }

                    companyName = eventBrokerLicense.CompanyName;
                    contactName = eventBrokerLicense.ContactName;
                    contactEmailAddress = eventBrokerLicense.ContactEmailAddress;
                    daysRemainingInTrail = GetNumberDaysRemainingInTrial(eventBrokerLicense);
                    versionRestriction = eventBrokerLicense.VersionRestriction;
                    totalAgentsLimit = eventBrokerLicense.TotalAgentsLimit;
                    restrictedAgents = eventBrokerLicense.RestrictedAgents;
                    pluginsWhitelist = eventBrokerLicense.PluginsWhitelist;
                    pluginsBlacklist = eventBrokerLicense.PluginsBlacklist;
                }
            }
            catch (ElmerioLicenseException)
            {
                licenseStatus = LicenseStatus.InvalidLicense;
            }

            // This lookup is outside the try block, so an exception from it is not turned into an
            // invalid status.
            string activeNetworkCardMacAddress = new HardwareInformation().Nics[0];

            EventBrokerLicenseSummary licenseSummary = new EventBrokerLicenseSummary(
                licenseStatus,
                companyName,
                contactName,
                contactEmailAddress,
                activeNetworkCardMacAddress,
                daysRemainingInTrail,
                versionRestriction,
                totalAgentsLimit,
                restrictedAgents,
                pluginsWhitelist,
                pluginsBlacklist);

            return licenseSummary;
        }

        /// <summary>
        /// A validator that is not a BooleanAndLicenseValidator makes the cast throw
        /// InvalidCastException, which yields 0 days.
        /// </summary>
        private int GetNumberDaysRemainingInTrial(ElmerioLicenseBase<EventBrokerLicense> license)
        {
            if (license == null)
            {
                throw new ArgumentNullException("license");
            }

            int daysRemainingInTrail = 0;

            try
            {
                var rootLicenseValidator = (BooleanAndLicenseValidator<EventBrokerLicense>)license.LicenseValidator;

                // Only the first PreregisterLicenseValidator among the child validators is used,
                // and its remaining period's Days value is the result. A validator without such a
                // child leaves the count at 0.
                foreach (var preregisterLicenseValidator in rootLicenseValidator.LicenseValidators.OfType<PreregisterLicenseValidator<EventBrokerLicense>>())
                {
                    daysRemainingInTrail = preregisterLicenseValidator.RemainingPeriod.Days;
                    break;
                }
            }
            catch (InvalidCastException)
            {
                daysRemainingInTrail = 0;
            }

            return daysRemainingInTrail;
        }

        /// <summary>
        /// Each of the three statuses maps to exactly one alert type. A status that matches none of
        /// them sends no alert, but the cached summary is still replaced.
        /// </summary>
        public void Notify(IRefreshLicenseNotification message)
        {
            _LicenseSummary = RetrieveLicenseSummary();

            if (_LicenseSummary.Status == LicenseStatus.PreregistrationLicense)
            {
                _MessageService.NotifyRegisteredSinksOfMessage<IAlertNotification>(
                    new LicenseTrialAlert(_LicenseSummary));
            }
            else if (_LicenseSummary.Status == LicenseStatus.ValidLicense)
            {
                _MessageService.NotifyRegisteredSinksOfMessage<IAlertNotification>(
                    new LicenseValidAlert());
            }
            else if (_LicenseSummary.Status == LicenseStatus.InvalidLicense)
            {
                _MessageService.NotifyRegisteredSinksOfMessage<IAlertNotification>(
                    new LicenseExpiredAlert());
            }
        }
    }
}

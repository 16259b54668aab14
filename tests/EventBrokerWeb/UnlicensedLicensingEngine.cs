using System;
using System.Collections.Generic;
using ZenmeDor;
using Elmerio.Product.EventBroker;

namespace Security.Tests.EventBrokerWeb
{
    /// <summary>
    /// The service's licensing engine as it stands on a machine without a licence: its start is
    /// refused (no licence public key here), so it reports what the engine reports when no licence
    /// is found, an invalid licence with no details. Licence uploads still go to the real engine,
    /// which refuses them. Nothing here makes a licence valid.
    /// </summary>
    internal sealed class UnlicensedLicensingEngine : ILicensingEngine
    {
        private static readonly EventBrokerLicenseSummary NoLicenseSummary = new EventBrokerLicenseSummary(
            LicenseStatus.InvalidLicense, null, null, null, null, 0, null, null,
            new Dictionary<string, int>(), new List<string>(), new List<string>());

        private readonly ILicensingEngine _LicensingEngine;
        private bool _Refused;

        public UnlicensedLicensingEngine(ILicensingEngine licensingEngine)
        {
            if (licensingEngine == null)
            {
                throw new ArgumentNullException("licensingEngine");
            }
            _LicensingEngine = licensingEngine;
        }

        public EngineState State { get { return _LicensingEngine.State; } }

        public Guid ChangeId { get { return _LicensingEngine.ChangeId; } }

        public EventBrokerLicenseSummary LicenseSummary
        {
            get { return _Refused ? NoLicenseSummary : _LicensingEngine.LicenseSummary; }
        }

        public void Dispose()
        {
            _LicensingEngine.Dispose();
        }

        public void Initialize()
        {
            _LicensingEngine.Initialize();
        }

        /// <summary>
        /// Starts the real engine; its licence refusal is kept and the start goes on unlicensed.
        /// </summary>
        public void Start()
        {
            try
            {
                _LicensingEngine.Start();
            }
            catch (ElmerioLicenseException)
            {
                _Refused = true;
            }
        }

        public void Stop()
        {
            _LicensingEngine.Stop();
        }

        public void Notify(IRefreshLicenseNotification message)
        {
            _LicensingEngine.Notify(message);
        }

        public void SubmitNewLicense(byte[] licenseFileStream)
        {
            _LicensingEngine.SubmitNewLicense(licenseFileStream);
        }
    }

    /// <summary>
    /// The licensing engine's plug-in factory whose engine is left unlicensed when its start is refused.
    /// </summary>
    internal sealed class UnlicensedLicensingEnginePlugInFactory : IElmerioEnginePlugInFactory
    {
        private readonly IElmerioEnginePlugInFactory _Factory;

        public UnlicensedLicensingEnginePlugInFactory(IElmerioEnginePlugInFactory factory)
        {
            _Factory = factory;
        }

        public IEnumerable<IElmerioEnginePlugInKey> Dependencies { get { return _Factory.Dependencies; } }

        public IElmerioEnginePlugInKey PlugInKey { get { return _Factory.PlugInKey; } }

        public IElmerioEnginePlugIn CreateComponent(IElmerioEnginePlugInFactoryInformation factoryInformation)
        {
            return new UnlicensedLicensingEngine((ILicensingEngine)_Factory.CreateComponent(factoryInformation));
        }
    }
}

/*
 * Exposes the licensing engine through a thin wrapper. The constructor passes the plug-in
 * dictionary to the base accessor, and every property and method here forwards to the base class's
 * PlugIn, keeping no state of its own.
 */
using System;
using System.Collections.Generic;
using ZenmeDor;
using Elmerio.Product.EventBroker;

namespace Elmerio.Product.EventBroker
{
  public class LicensingEngineAccessor : ElmerioEngineAccessor<LicensingEnginePlugInKey, ILicensingEngine>, ILicensingEngine
                                          , IDisposable
  {
    public LicensingEngineAccessor(IDictionary<IElmerioEnginePlugInKey, IElmerioEnginePlugIn> plugInsDictionary)
      : base(plugInsDictionary) {}

    protected override LicensingEnginePlugInKey Key
    {
      // Returns the one shared key instance instead of creating a new key on each call.
      get { return global::ZenmeDor.SingletonBase<LicensingEnginePlugInKey, LicensingEnginePlugInKey>.Instance; }
    }

    /// <summary>
    /// Gets the state of the licensing engine.
    /// </summary>
    public EngineState State
    {
      get { return PlugIn.State; }
    }

    /// <summary>
    /// Gets the change id of the licensing engine.
    /// </summary>
    public Guid ChangeId
    {
      get { return PlugIn.ChangeId; }
    }

    #region Accessors to boss interface
    #region ILicensingEngine members
    public EventBrokerLicenseSummary LicenseSummary
    {
      get { return PlugIn.LicenseSummary; }
    }

    public void SubmitNewLicense(byte[] licenseFileStream)
    {
      PlugIn.SubmitNewLicense(licenseFileStream);
    }
    #endregion
    #region Notification members
    public void Notify(IRefreshLicenseNotification message)
    {
      ((INotificationSink<IRefreshLicenseNotification>) PlugIn).Notify(message);
    }
    #endregion
    #endregion
  }
}

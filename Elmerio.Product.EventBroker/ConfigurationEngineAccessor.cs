/*
 * Exposes the configuration engine through one accessor object that keeps no fields of its own.
 * Every retrieval, storage, backup, notification, state and status member passes its arguments
 * straight to the PlugIn supplied by the ElmerioEngineAccessor base and returns its result
 * unchanged. The base is told which plug-in is meant only through the Key this class overrides.
 */
namespace Elmerio.Product.EventBroker
{
  using System;
  using System.Collections.Generic;
  using System.IO;
  using System.Xml.Linq;
  using ZenmeDor;

  public class ConfigurationEngineAccessor : ElmerioEngineAccessor<ConfigurationEnginePlugInKey, IConfigurationEngine>, IConfigurationEngine, IEngine, IEngineState, IEngineStatus, INotificationSink<IConfigurationChanged>, INotificationSink<IBackupConfigurationNotificationMessage>
  {
    /// <summary>
    /// The dictionary goes to the base unchanged; this class does no lookup of its own.
    /// </summary>
    public ConfigurationEngineAccessor(IDictionary<IElmerioEnginePlugInKey, IElmerioEnginePlugIn> plugInsDictionary) : base(plugInsDictionary) { }
    protected override ConfigurationEnginePlugInKey Key
    {
      // Returns the shared Instance rather than creating a new key each time.
      get { return ConfigurationEnginePlugInKey.Instance; }
    }
    public XDocument RetrieveConfiguration(IElmerioEnginePlugInKey engine)
    {
      return PlugIn.RetrieveConfiguration(engine);
    }
    public XDocument RetrieveConfiguration(IElmerioEnginePlugInKey engine, FileInfo configurationFile)
    {
      return PlugIn.RetrieveConfiguration(engine, configurationFile);
    }
    public XDocument RetrieveConfiguration(IElmerioEnginePlugInKey engine, XDocument defaultConfiguration)
    {
      return PlugIn.RetrieveConfiguration(engine, defaultConfiguration);
    }
    /// <summary>
    /// Which of the file and the default document takes precedence is decided by the plug-in, not
    /// here.
    /// </summary>
    public XDocument RetrieveConfiguration(IElmerioEnginePlugInKey engine, FileInfo configurationFile, XDocument defaultConfiguration)
    {
      return PlugIn.RetrieveConfiguration(engine, configurationFile, defaultConfiguration);
    }
    public void StoreConfiguration(IElmerioEnginePlugInKey engine, XDocument newConfiguration)
    {
      PlugIn.StoreConfiguration(engine, newConfiguration);
    }
    public void BackupConfiguration()
    {
      PlugIn.BackupConfiguration();
    }
    /// <summary>
    /// The explicit cast throws InvalidCastException if the plug-in does not implement this sink
    /// interface.
    /// </summary>
    public void Notify(IConfigurationChanged message)
    {
      ((INotificationSink<IConfigurationChanged>)PlugIn).Notify(message);
    }
    public void Notify(IBackupConfigurationNotificationMessage message)
    {
      ((INotificationSink<IBackupConfigurationNotificationMessage>)PlugIn).Notify(message);
    }
    #region IEngineState Members
    /// <summary>
    /// As with the notification sinks, a plug-in lacking IEngineState makes this getter throw
    /// InvalidCastException instead of returning a value.
    /// </summary>
    public EngineState State
    {
      get { return ((IEngineState)PlugIn).State; }
    }
    #endregion
    #region IEngineStatus Members
    public Guid ChangeId
    {
      get { return ((IEngineStatus)PlugIn).ChangeId; }
    }
    #endregion
  }
}

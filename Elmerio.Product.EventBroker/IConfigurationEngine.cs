/*
 * Declares the contract for an engine that returns and stores configuration as XML documents for a
 * plug-in key and can run a backup. It also takes on the notification sink contracts for
 * configuration-change and backup messages.
 */
namespace Elmerio.Product.EventBroker
{
  using System.IO;
  using System.ServiceModel;
  using System.Xml.Linq;
  using ZenmeDor;


  public interface IConfigurationEngine : IEngine, IEngineState, IEngineStatus, IElmerioEnginePlugIn, INotificationSink<IConfigurationChanged>, INotificationSink<IBackupConfigurationNotificationMessage>
  {
    /// <summary>
    /// The overloads differ only in whether a configuration file, a default document, or both are
    /// passed.
    /// </summary>
    XDocument RetrieveConfiguration(IElmerioEnginePlugInKey engine);

    XDocument RetrieveConfiguration(IElmerioEnginePlugInKey engine, FileInfo configurationFile);

    XDocument RetrieveConfiguration(IElmerioEnginePlugInKey engine, XDocument defaultConfiguration);

    XDocument RetrieveConfiguration(IElmerioEnginePlugInKey engine, FileInfo configurationFile, XDocument defaultConfiguration);

    void StoreConfiguration(IElmerioEnginePlugInKey engine, XDocument newConfiguration);

    void BackupConfiguration();
  }
}

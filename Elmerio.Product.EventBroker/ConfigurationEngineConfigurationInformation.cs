namespace Elmerio.Product.EventBroker
{
  using System;
  using System.IO;
  using System.Runtime.Serialization;
  using System.ServiceModel;


  /// <summary>
  /// Transferred over WCF as a data contract. Only members marked with DataMember travel; the
  /// private setters still let the serializer fill them.
  /// </summary>
  [DataContract]
  public class ConfigurationEngineConfigurationInformation
  {
    /// <summary>
    /// DaysToKeepBackups is never set here, so instances built by this constructor always report
    /// zero days.
    /// </summary>
    public ConfigurationEngineConfigurationInformation(DirectoryInfo backupLocation, TimeSpan backupTime)
    {
      // A null backup folder is rejected at construction; BackupTime is a TimeSpan and is taken as
      // given.
      if (backupLocation == null)
      {
        throw new ArgumentNullException(nameof(backupLocation));
      }

      BackupLocation = backupLocation;
      BackupTime = backupTime;
    }

    /// <summary>
    /// Gets or sets the path to the back up location.
    /// </summary>
    /// <value>The back up location path.</value>
    [DataMember]
    public DirectoryInfo BackupLocation { get; private set; }

    /// <summary>
    /// Gets or sets the back up time.
    /// </summary>
    /// <value>The back up time.</value>
    [DataMember]
    public TimeSpan BackupTime { get; private set; }

    /// <summary>
    /// Gets or sets the days to keep.
    /// </summary>
    /// <value>The days to keep.</value>
    [DataMember]
    public int DaysToKeepBackups { get; private set; }

  }
}
